/*
 * Native-layout record for one terminal reported by discovery. It holds an int code followed by
 * fixed Ansi text buffers of 8, 16, 32 or 64 bytes, whose order and sizes must match the native
 * struct byte for byte.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct RetailerSettingNativeDiscoveredTerminalInfo
    {
        /// <summary>
        /// A plain four-byte int with no MarshalAs, placed first so the text buffers start at
        /// offset four.
        /// </summary>
        public int commtype;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sn;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string serialport;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string address;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string model;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string parameter;

        /// <summary>
        /// Eight-byte buffers hold at most seven characters; isPeripheral and the other is-named
        /// fields are strings, not bools, so they arrive as text.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string isPeripheral;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string isP2p;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string msgType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string authType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string code;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string message;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string authStatus;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string time;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string signature;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string aliasName;

        /// <summary>
        /// Only order and size matter for marshaling, so renaming this field alone leaves the
        /// layout unchanged.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string isCommuincationDevice;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string requireResponse;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string contentType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string protocolVersion;
    }
}
