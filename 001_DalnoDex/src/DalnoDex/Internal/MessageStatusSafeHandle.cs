/*
 * Owns a native message-status object: Create throws on a zero pointer from native creation, and
 * ReleaseHandle destroys the object once on disposal or finalization.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal
{
	internal sealed class MessageStatusSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		private MessageStatusSafeHandle() : base(true)
		{
		}

		internal static MessageStatusSafeHandle Create()
		{
			var pointer = MessageStatusNativeMethods.Create();
			if (pointer == IntPtr.Zero) throw new InvalidOperationException("Failed to create native message-status object.");
			var handle = new MessageStatusSafeHandle();
			handle.SetHandle(pointer);
			return handle;
		}

		protected override bool ReleaseHandle()
		{
			MessageStatusNativeMethods.Destroy(handle);
			return true;
		}
	}
}
