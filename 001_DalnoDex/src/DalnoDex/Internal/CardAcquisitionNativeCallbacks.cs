/*
 * Bundles the card acquisition error and result delegates into one struct, which native code
 * receives as function pointers with the error pointer first.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    internal struct CardAcquisitionNativeCallbacks
    {
        public CardAcquisitionNativeErrorCallback onError;
        public CardAcquisitionNativeResultCallback onResult;
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void CardAcquisitionNativeErrorCallback(int code, [MarshalAs(UnmanagedType.LPStr)] string msg);
}
