/*
 * Declares the Cdecl error callback, taking an int code and an LPStr message copied into a managed
 * string, and the struct pairing it with the result callback.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void ReversalNativeErrorCallback(int code, [MarshalAs(UnmanagedType.LPStr)] string msg);

    internal struct ReversalNativeCallbacks
    {
        public ReversalNativeErrorCallback onError;
        public ReversalNativeResultCallback onResult;
    }
}
