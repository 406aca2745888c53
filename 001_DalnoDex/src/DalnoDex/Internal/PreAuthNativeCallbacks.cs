/*
 * Declares a cdecl error callback taking a code and message, and a struct pairing it with a result
 * callback.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void PreAuthNativeErrorCallback(int code, string msg);

    internal struct PreAuthNativeCallbacks
    {
        public PreAuthNativeErrorCallback onError;
        public PreAuthNativeResultCallback onResult;
    }
}
