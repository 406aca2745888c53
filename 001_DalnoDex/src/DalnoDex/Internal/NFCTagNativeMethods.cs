/*
 * Declares the P/Invoke bindings for the native NFC tag object in DalnoDex.dll. Create returns a
 * raw pointer that Destroy takes back. The other calls go through an NFCTagSafeHandle to set the
 * terminal route, service destination, cashier, detect count, maximum waiting time, message
 * content and background flag, to read the exchange identification, or to start the exchange with
 * NfcTagNativeCallbacks.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    internal static class NFCTagNativeMethods
    {
        /// <summary>
        /// The library named here is not loaded until one of the methods below is first called.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateNFCTag")]
        internal static extern IntPtr Create();

        /// <summary>
        /// Takes the raw IntPtr rather than NFCTagSafeHandle, so it can be called with only the
        /// pointer value.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyNFCTag")]
        internal static extern void Destroy(IntPtr nFCTag);

        /// <summary>
        /// The caller must give the StringBuilder enough Capacity beforehand, because the buffer
        /// size is not passed and the native side writes into that buffer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "NFCTag_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(NFCTagSafeHandle nFCTag, StringBuilder exchangeIdentification);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "NFCTag_serviceDestination")]
        internal static extern Boolean ServiceDestination(NFCTagSafeHandle nFCTag, string value);

        /// <summary>
        /// Bound to a separate export from the one-string overload; C# picks between them by
        /// argument count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "NFCTag_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(NFCTagSafeHandle nFCTag, string serviceId, string serialNumber);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "NFCTag_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(NFCTagSafeHandle nFCTag, string value);

        /// <summary>
        /// The count is passed by value as a 32-bit int and is not range-checked on this side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "NFCTag_detectCount")]
        internal static extern Boolean SetDetectCount(NFCTagSafeHandle nFCTag, int count);

        /// <summary>
        /// Despite the parameter name, this binds to the maximumWaitingTime export. The int goes
        /// across unchanged, with no unit conversion here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "NFCTag_maximumWaitingTime")]
        internal static extern Boolean SetMaximumWaitingTime(NFCTagSafeHandle nFCTag, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "NFCTag_messageContent")]
        internal static extern Boolean SetMessageContent(NFCTagSafeHandle nFCTag, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "NFCTag_runInBackground")]
        internal static extern Boolean SetRunInBackground(NFCTagSafeHandle nFCTag, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// Any delegates reachable through NfcTagNativeCallbacks are kept alive by the marshaler
        /// only during this call. Delegates the native side invokes later must be held by the
        /// caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "NFCTag_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(NFCTagSafeHandle nFCTag, NfcTagNativeCallbacks callbacks);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "NFCTag_terminal")]
        internal static extern Boolean Terminal(NFCTagSafeHandle nFCTag, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "NFCTag_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(NFCTagSafeHandle nFCTag, string ip, string port);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "NFCTag_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(NFCTagSafeHandle nFCTag, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "NFCTag_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(NFCTagSafeHandle nFCTag, string value);
    }
}
