/*
 * Binds the native abort object in DalnoDex.dll through P/Invoke with the Cdecl convention. Create
 * hands back a raw IntPtr and Destroy takes one. Every other call takes an AbortSafeHandle, so the
 * marshaller passes the wrapped pointer and keeps the handle from being released mid-call. Setters
 * and terminal selectors each pass one or two values to the native object, and StartAsyncExchange
 * passes it a callbacks argument. Each of those calls returns a Boolean marshalled as one byte.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    internal static class AbortNativeMethods
    {
        /// <summary>
        /// Every import in the class names this file; if it is missing or lacks an entry point, the
        /// runtime throws DllNotFoundException or EntryPointNotFoundException at the first call,
        /// not at load.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateAbort")]
        internal static extern IntPtr Create();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyAbort")]
        internal static extern void Destroy(IntPtr abort);

        /// <summary>
        /// I1 makes the return a single byte, matching a native one-byte bool; without it the
        /// marshaller would expect a four-byte Win32 BOOL. The StringBuilder is an output buffer
        /// sized by its Capacity, so the caller must reserve room for the identifier before
        /// calling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Abort_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(AbortSafeHandle abort, StringBuilder exchangeIdentification);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Abort_serviceDestination")]
        internal static extern Boolean ServiceDestination(AbortSafeHandle abort, string value);

        /// <summary>
        /// Same C# name as the one-string overload but a separate entry point, picked by passing
        /// two strings: a service id and a serial number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Abort_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(AbortSafeHandle abort, string serviceId, string serialNumber);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Abort_abortReason")]
        internal static extern Boolean SetAbortReason(AbortSafeHandle abort, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Abort_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(AbortSafeHandle abort, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Abort_orgExchangeIdentification")]
        internal static extern Boolean SetOriginalExchangeIdentification(AbortSafeHandle abort, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Abort_orgTransactionReference")]
        internal static extern Boolean SetOriginalTransactionReference(AbortSafeHandle abort, string value);

        /// <summary>
        /// The Boolean argument carries I1 too, so it crosses as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Abort_runInBackground")]
        internal static extern Boolean SetRunInBackground(AbortSafeHandle abort, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Abort_transactionSuccess")]
        internal static extern Boolean SetTransactionSuccess(AbortSafeHandle abort, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// The marshaller keeps delegates reachable through callbacks alive only for this call; if
        /// native code calls back later, the caller must hold references to them until then.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Abort_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(AbortSafeHandle abort, AbortNativeCallbacks callbacks);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Abort_terminal")]
        internal static extern Boolean Terminal(AbortSafeHandle abort, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Abort_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(AbortSafeHandle abort, string ip, string port);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Abort_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(AbortSafeHandle abort, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Abort_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(AbortSafeHandle abort, string value);
    }
}
