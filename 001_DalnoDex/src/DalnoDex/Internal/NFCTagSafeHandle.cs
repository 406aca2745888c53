/*
 * Owns a native NFC-tag object pointer and destroys it exactly once when the handle is disposed or
 * finalized.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal
{
    internal sealed class NFCTagSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// The private constructor means instances come only from Create, which guarantees a
        /// non-zero pointer.
        /// </summary>
        private NFCTagSafeHandle() : base(ownsHandle: true)
        {
        }

        internal static NFCTagSafeHandle Create()
        {
            IntPtr pointer = NFCTagNativeMethods.Create();
            // A zero pointer throws here rather than producing an invalid handle.
            if (pointer == IntPtr.Zero)
            {
                throw new InvalidOperationException("Failed to create native NFC-tag object.");
            }
            var handle = new NFCTagSafeHandle();
            handle.SetHandle(pointer);
            return handle;
        }

        protected override bool ReleaseHandle()
        {
            // The SafeHandle base calls this once, when the handle is released.
            NFCTagNativeMethods.Destroy(handle);
            return true;
        }
    }
}
