/*
 * Owns a native payment object pointer and destroys it through the native Destroy call when the
 * handle is disposed or finalized.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal
{
    internal sealed class PaymentSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// The private constructor forces creation through Create, which rejects a zero pointer.
        /// </summary>
        private PaymentSafeHandle() : base(ownsHandle: true)
        {
        }

        internal static PaymentSafeHandle Create()
        {
            // A zero pointer from the native Create throws InvalidOperationException instead of
            // producing a handle.
            IntPtr pointer = PaymentNativeMethods.Create();
            if (pointer == IntPtr.Zero)
            {
                throw new InvalidOperationException("Failed to create native payment object.");
            }
            var handle = new PaymentSafeHandle();
            handle.SetHandle(pointer);
            return handle;
        }

        protected override bool ReleaseHandle()
        {
            // Reporting true tells the SafeHandle base that the release succeeded.
            PaymentNativeMethods.Destroy(handle);
            return true;
        }
    }
}
