/*
 * Owns a native print object: Create allocates it and throws if the native call returns zero, and
 * the SafeHandle base calls ReleaseHandle to destroy it.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal
{
    internal sealed class PrintSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// Passing true to the base marks the handle as owned, so ReleaseHandle runs when it is
        /// disposed or finalized.
        /// </summary>
        private PrintSafeHandle()
            : base(true)
        {
        }

        internal static PrintSafeHandle Create()
        {
            var value = PrintNativeMethods.CreatePrint();
            if (value == IntPtr.Zero) { throw new InvalidOperationException("Failed to create native print object."); }
            var handle = new PrintSafeHandle();
            handle.SetHandle(value);
            return handle;
        }

        protected override bool ReleaseHandle()
        {
            PrintNativeMethods.DestroyPrint(handle);
            return true;
        }
    }
}
