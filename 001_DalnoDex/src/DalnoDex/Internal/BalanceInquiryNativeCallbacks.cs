/*
 * Pairs the balance inquiry error and result delegates into one struct, which native code receives
 * as two function pointers with the error pointer first.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    internal struct BalanceInquiryNativeCallbacks
    {
        public BalanceInquiryNativeErrorCallback onError;
        public BalanceInquiryNativeResultCallback onResult;
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void BalanceInquiryNativeErrorCallback(int code, [MarshalAs(UnmanagedType.LPStr)] string msg);
}
