/*
 * Owns a native reversal object through a SafeHandle; Create rejects a zero pointer, and
 * ReleaseHandle destroys the object once.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal;

internal sealed class ReversalSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    private ReversalSafeHandle()
        : base(ownsHandle: true)
    {
    }

    internal static ReversalSafeHandle Create()
    {
        var raw = ReversalNativeMethods.Create();
        if (raw == IntPtr.Zero)
        {
            throw new InvalidOperationException("Failed to create native Reversal object.");
        }

        var handle = new ReversalSafeHandle();
        handle.SetHandle(raw);
        return handle;
    }

    /// <summary>
    /// Always reports success to the runtime after calling Destroy.
    /// </summary>
    protected override bool ReleaseHandle()
    {
        ReversalNativeMethods.Destroy(handle);
        return true;
    }
}
