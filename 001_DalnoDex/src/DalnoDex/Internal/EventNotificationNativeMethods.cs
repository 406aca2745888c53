/*
 * Imports the cdecl exports of DalnoDex.dll that create, destroy and start an asynchronous
 * exchange on a native event notification object.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    internal static class EventNotificationNativeMethods
    {
        const string DllName = "DalnoDex.dll";

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateEventToNotify")]
        internal static extern IntPtr Create();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyEventToNotify")]
        internal static extern void Destroy(IntPtr eventNotification);

        /// <summary>
        /// The one-byte return matches a native bool rather than a four-byte BOOL, and the callback
        /// delegate must stay referenced for as long as native code can still call it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "EventToNotify_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(EventNotificationSafeHandle eventNotification, EventNotificationNativeCallback resultCallback);
    }
}
