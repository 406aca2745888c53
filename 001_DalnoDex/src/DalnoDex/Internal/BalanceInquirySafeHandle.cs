/*
 * Owns one native balance-inquiry object: Create turns a zero pointer into an exception,
 * base(true) marks the pointer as owned, and ReleaseHandle destroys the object when the handle is
 * disposed or finalized.
 */
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal;

internal sealed class BalanceInquirySafeHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    private BalanceInquirySafeHandle() : base(true) { }

    internal static BalanceInquirySafeHandle Create()
    {
        var ptr = BalanceInquiryNativeMethods.Create();
        if (ptr == nint.Zero)
            throw new System.InvalidOperationException("Failed to create native BalanceInquiry object.");
        var handle = new BalanceInquirySafeHandle();
        handle.SetHandle(ptr);
        return handle;
    }

    protected override bool ReleaseHandle()
    {
        BalanceInquiryNativeMethods.Destroy(handle);
        return true;
    }
}
