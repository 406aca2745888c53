/*
 * Declares the cdecl reconciliation error delegate and pairs it with a result delegate in one
 * struct.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void ReconciliationNativeErrorCallback(int code, string msg);

    internal struct ReconciliationNativeCallbacks
    {
        public ReconciliationNativeErrorCallback onError;
        public ReconciliationNativeResultCallback onResult;
    }
}
