/*
 * Wraps the pointer from RefundNativeMethods.Create in a SafeHandle that owns it, so disposal or
 * finalization calls Destroy once.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal;

internal sealed class RefundSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    private RefundSafeHandle()
        : base(ownsHandle: true)
    {
    }

    internal static RefundSafeHandle Create()
    {
        var raw = RefundNativeMethods.Create();
        if (raw == IntPtr.Zero)
        {
            throw new InvalidOperationException("Failed to create native Refund object.");
        }

        var handle = new RefundSafeHandle();
        handle.SetHandle(raw);
        return handle;
    }

    /// <summary>
    /// Returns true unconditionally, so the runtime counts every release as successful.
    /// </summary>
    protected override bool ReleaseHandle()
    {
        RefundNativeMethods.Destroy(handle);
        return true;
    }
}
