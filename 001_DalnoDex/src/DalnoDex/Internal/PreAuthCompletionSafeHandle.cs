/*
 * Owns a native pre-auth completion object pointer. Create obtains the pointer and ReleaseHandle
 * destroys it once, when the handle is disposed or finalized.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal
{
    internal sealed class PreAuthCompletionSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// The constructor is private, so every instance passes through Create's zero-pointer
        /// check.
        /// </summary>
        private PreAuthCompletionSafeHandle() : base(ownsHandle: true)
        {
        }

        internal static PreAuthCompletionSafeHandle Create()
        {
            // A zero return means the native object could not be created, and
            // InvalidOperationException is thrown.
            IntPtr pointer = PreAuthCompletionNativeMethods.Create();
            if (pointer == IntPtr.Zero)
            {
                throw new InvalidOperationException("Failed to create native PreAuthCompletion object.");
            }
            var handle = new PreAuthCompletionSafeHandle();
            handle.SetHandle(pointer);
            return handle;
        }

        protected override bool ReleaseHandle()
        {
            // The SafeHandle base invokes this a single time; returning true reports the release
            // as successful.
            PreAuthCompletionNativeMethods.Destroy(handle);
            return true;
        }
    }
}
