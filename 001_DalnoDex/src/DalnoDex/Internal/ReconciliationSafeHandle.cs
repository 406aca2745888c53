/*
 * Owns a native reconciliation object: Create allocates it and throws on a zero pointer before any
 * wrapper exists, and ReleaseHandle hands the pointer back to the native destroy call.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal
{
    internal sealed class ReconciliationSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private ReconciliationSafeHandle()
            : base(true)
        {
        }

        internal static ReconciliationSafeHandle Create()
        {
            var value = ReconciliationNativeMethods.Create();
            if (value == IntPtr.Zero) { throw new InvalidOperationException("Failed to create native Reconciliation object."); }
            var handle = new ReconciliationSafeHandle();
            handle.SetHandle(value);
            return handle;
        }

        /// <summary>
        /// Reports success unconditionally, whatever the native destroy does.
        /// </summary>
        protected override bool ReleaseHandle()
        {
            ReconciliationNativeMethods.Destroy(handle);
            return true;
        }
    }
}
