/*
 * Declares the P/Invoke bindings for the native display object exported by DalnoDex.dll, all using
 * the Cdecl calling convention. CreateDisplay returns a raw pointer and DestroyDisplay releases
 * it. Every other call takes a DisplaySafeHandle and either sets one property of the display,
 * reads its exchange identification, or starts the exchange with a DisplayCallbacks value. Each of
 * those calls reports back through a one-byte bool.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    internal static class DisplayNativeMethods
    {
        /// <summary>
        /// The DLL loads on the first call to any method here, and that call throws
        /// DllNotFoundException if the DLL is missing. An export absent from it throws
        /// EntryPointNotFoundException on the first call of that method.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateDisplay")]
        internal static extern IntPtr CreateDisplay();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyDisplay")]
        internal static extern void DestroyDisplay(IntPtr display);

        /// <summary>
        /// MarshalAs(UnmanagedType.I1) reads the result as a one-byte bool instead of the default
        /// four-byte BOOL. The StringBuilder goes out as a writable buffer sized from its Capacity
        /// and is copied back after the call. No size is passed, so the capacity must cover
        /// whatever the native side writes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Display_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(DisplaySafeHandle display, StringBuilder exchangeIdentification);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Display_serviceDestination")]
        internal static extern Boolean ServiceDestination(DisplaySafeHandle display, string value);

        /// <summary>
        /// Shares its managed name with the one-string overload but binds to a different export,
        /// picked by argument count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Display_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(DisplaySafeHandle display, string serviceId, string serialNumber);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Display_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(DisplaySafeHandle display, string value);

        /// <summary>
        /// The native side gets only a pointer to the first element, so count is the sole length it
        /// sees; pass items.Length.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Display_displayContents")]
        internal static extern Boolean SetDisplayContents(DisplaySafeHandle display, DisplayNativeActionMessage[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Display_runInBackground")]
        internal static extern Boolean SetRunInBackground(DisplaySafeHandle display, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Display_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(DisplaySafeHandle display, DisplayCallbacks callbacks);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Display_terminal")]
        internal static extern Boolean Terminal(DisplaySafeHandle display, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Display_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(DisplaySafeHandle display, string ip, string port);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Display_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(DisplaySafeHandle display, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Display_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(DisplaySafeHandle display, string value);
    }
}
