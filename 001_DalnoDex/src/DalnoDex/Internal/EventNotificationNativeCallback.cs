/*
 * Cdecl function-pointer type through which native code hands over an event notification struct by
 * value.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate void EventNotificationNativeCallback(EventNotificationNativeParam result);
}
