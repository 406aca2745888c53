/*
 * Owns a native PreAuth object, treats zero or minus one as invalid, and destroys the object when
 * the handle is released.
 */
using Microsoft.Win32.SafeHandles;
using System;
namespace DalnoDex.Internal
{
    internal sealed class PreAuthSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private PreAuthSafeHandle() : base(true)
        {
        }
        internal static PreAuthSafeHandle Create()
        {
            IntPtr rawHandle = PreAuthNativeMethods.Create();
            // A zero pointer means native creation failed, so no handle is built and the caller
            // gets an exception.
            if (rawHandle == IntPtr.Zero)
            {
                throw new InvalidOperationException("Failed to create native PreAuth object.");
            }
            var handle = new PreAuthSafeHandle();
            handle.SetHandle(rawHandle);
            return handle;
        }
        protected override bool ReleaseHandle()
        {
            PreAuthNativeMethods.Destroy(handle);
            return true;
        }
    }
}
