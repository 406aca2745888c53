/*
 * Native-layout record for one terminal service: six fixed Ansi buffers of 64, 32, 32, 64, 64 and
 * 64 bytes, so each element takes 320 bytes.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct RetailerSettingNativeServiceInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sn;

        /// <summary>
        /// serviceType is text here, not RetailerSettingNativeServiceType, so it arrives as at most
        /// 31 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string serviceType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string serviceTypeName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string packageName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string serviceId;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string serviceName;
    }
}
