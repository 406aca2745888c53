/*
 * Holds the native retailer setting manager in an owning SafeHandle, created by Create and
 * destroyed through RetailerSettingNativeMethods.Destroy when disposed or finalized.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal;

internal sealed class RetailerSettingSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    private RetailerSettingSafeHandle()
        : base(ownsHandle: true)
    {
    }

    internal static RetailerSettingSafeHandle Create()
    {
        var raw = RetailerSettingNativeMethods.Create();
        // A zero pointer throws before any handle object exists, so nothing needs releasing.
        if (raw == IntPtr.Zero)
        {
            throw new InvalidOperationException("Failed to create the native retailer setting manager.");
        }

        var handle = new RetailerSettingSafeHandle();
        handle.SetHandle(raw);
        return handle;
    }

    protected override bool ReleaseHandle()
    {
        RetailerSettingNativeMethods.Destroy(handle);
        return true;
    }
}
