/*
 * Binds a print object in the native DalnoDex.dll: CreatePrint returns a raw pointer, and
 * DestroyPrint takes it back. The remaining calls take a PrintSafeHandle. They set the cashier, an
 * ESC command or HTML content, and run-in-background, set the terminal connection and destination,
 * start an exchange with PrintCallbacks, and read its identifier into a StringBuilder whose
 * capacity must be set beforehand.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    internal static class PrintNativeMethods
    {
        const string DllName = "DalnoDex.dll";

        /// <summary>
        /// Unlike in the other binding classes, the create and destroy members keep the Print
        /// suffix in their managed names; only the EntryPoint strings link them to the DLL.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreatePrint")]
        internal static extern IntPtr CreatePrint();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyPrint")]
        internal static extern void DestroyPrint(IntPtr print);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Print_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(PrintSafeHandle print, StringBuilder exchangeIdentification);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Print_serviceDestination")]
        internal static extern Boolean ServiceDestination(PrintSafeHandle print, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Print_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(PrintSafeHandle print, string serviceId, string serialNumber);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Print_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(PrintSafeHandle print, string value);

        /// <summary>
        /// The command travels as a null-terminated string, so a zero character inside it ends the
        /// value there, and anything after it does not reach the native side. The text also goes
        /// through the default Ansi conversion, so characters outside that code page may change.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Print_escCommand")]
        internal static extern Boolean SetEscCommand(PrintSafeHandle print, string value);

        /// <summary>
        /// HTML content is passed as one string in the same way, with no size limit or check
        /// applied here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Print_html")]
        internal static extern Boolean SetHtml(PrintSafeHandle print, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Print_runInBackground")]
        internal static extern Boolean SetRunInBackground(PrintSafeHandle print, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// The callbacks type here is PrintCallbacks rather than a Native-suffixed type. The handle
        /// reference is held only while this call runs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Print_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(PrintSafeHandle print, PrintCallbacks callbacks);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Print_terminal")]
        internal static extern Boolean Terminal(PrintSafeHandle print, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Print_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(PrintSafeHandle print, string ip, string port);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Print_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(PrintSafeHandle print, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Print_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(PrintSafeHandle print, string value);
    }
}
