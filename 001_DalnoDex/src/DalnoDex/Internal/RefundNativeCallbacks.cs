using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    /// <summary>
    /// Callback for OnError event.
    /// </summary>
    /// <param name="code">Error code</param>
    /// <param name="msg">Error message</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void RefundNativeErrorCallback(int code, string msg);

    /// <summary>
    /// Native struct for passing callbacks to plugin.
    /// </summary>
    internal struct RefundNativeCallbacks
    {
        public RefundNativeErrorCallback onError;
        public RefundNativeResultCallback onResult;
    }
}
