/*
 * Owns a native display object: Create rejects a zero pointer with an exception, and ReleaseHandle
 * destroys the object when the handle is disposed or finalized.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal
{
	internal sealed class DisplaySafeHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		private DisplaySafeHandle() : base(true)
		{
		}

		internal static DisplaySafeHandle Create()
		{
			var pointer = DisplayNativeMethods.CreateDisplay();
			if (pointer == IntPtr.Zero) throw new InvalidOperationException("Failed to create native display object.");
			var handle = new DisplaySafeHandle();
			handle.SetHandle(pointer);
			return handle;
		}

		protected override bool ReleaseHandle()
		{
			DisplayNativeMethods.DestroyDisplay(handle);
			return true;
		}
	}
}
