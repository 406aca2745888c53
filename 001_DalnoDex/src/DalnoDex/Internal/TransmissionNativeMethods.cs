/*
 * Declares the native entry points of one transmission object in DalnoDex.dll, for use inside this
 * assembly only. Create hands back a raw pointer. The setters and StartAsyncExchange take the
 * object wrapped as a TransmissionSafeHandle, and Destroy takes a raw pointer again, so the
 * managed parameter type decides which calls get SafeHandle reference counting. Every binding is
 * Cdecl and reads the native result as a one-byte boolean. No managed code runs between a caller
 * and the library: each method calls straight into the export its EntryPoint names.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    /// <summary>
    /// DLLProgram in the VeldaTec namespace binds the same exports again, under their export names
    /// and with raw IntPtr objects.
    /// </summary>
    internal static class TransmissionNativeMethods
    {
        /// <summary>
        /// Has to name the same library as DLLProgram.DllName, because both classes bind exports
        /// such as CreateTransmission and Transmission_startAsyncExchange.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        /// <summary>
        /// The result is a raw pointer, not a TransmissionSafeHandle, so it must be wrapped before
        /// it goes to the entries below that expect the handle type.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateTransmission")]
        internal static extern IntPtr Create();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyTransmission")]
        internal static extern void Destroy(IntPtr transmission);

        /// <summary>
        /// The library fills this StringBuilder without being told its size, so Capacity must
        /// already cover the longest identification plus its terminating NUL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Transmission_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(TransmissionSafeHandle transmission, StringBuilder exchangeIdentification);

        /// <summary>
        /// Both overloads are named ServiceDestination. The compiler picks the export by argument
        /// count: one string binds here, two strings bind Transmission_serviceIdSNDestination.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Transmission_serviceDestination")]
        internal static extern Boolean ServiceDestination(TransmissionSafeHandle transmission, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Transmission_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(TransmissionSafeHandle transmission, string serviceId, string serialNumber);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Transmission_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(TransmissionSafeHandle transmission, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Transmission_destinationAddress")]
        internal static extern Boolean SetDestinationAddress(TransmissionSafeHandle transmission, string value);

        /// <summary>
        /// C# long is 64 bits on every platform, so the export must take a 64-bit integer; the same
        /// holds for SetMaximumWaitingTime below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Transmission_maximumTransmissionTime")]
        internal static extern Boolean SetMaximumTransmissionTime(TransmissionSafeHandle transmission, long value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Transmission_maximumWaitingTime")]
        internal static extern Boolean SetMaximumWaitingTime(TransmissionSafeHandle transmission, long value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Transmission_messageToSend")]
        internal static extern Boolean SetMessageToSend(TransmissionSafeHandle transmission, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Transmission_runInBackground")]
        internal static extern Boolean SetRunInBackground(TransmissionSafeHandle transmission, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// DLLProgram binds this same export with ST_Transmission_Callback_Func, so that type and
        /// TransmissionNativeCallbacks must describe the same native layout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Transmission_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(TransmissionSafeHandle transmission, TransmissionNativeCallbacks callbacks);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Transmission_terminal")]
        internal static extern Boolean Terminal(TransmissionSafeHandle transmission, string value);

        /// <summary>
        /// The port goes as text, like the address; nothing here parses or range-checks it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Transmission_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(TransmissionSafeHandle transmission, string ip, string port);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Transmission_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(TransmissionSafeHandle transmission, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Transmission_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(TransmissionSafeHandle transmission, string value);
    }
}
