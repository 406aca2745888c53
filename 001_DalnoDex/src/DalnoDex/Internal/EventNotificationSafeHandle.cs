/*
 * Owns a native event-notification object: Create throws when native creation returns a zero
 * pointer, and ReleaseHandle destroys the object once on disposal or finalization.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal
{
	internal sealed class EventNotificationSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		private EventNotificationSafeHandle() : base(true)
		{
		}

		internal static EventNotificationSafeHandle Create()
		{
			var pointer = EventNotificationNativeMethods.Create();
			if (pointer == IntPtr.Zero) throw new InvalidOperationException("Failed to create native event-notification object.");
			var handle = new EventNotificationSafeHandle();
			handle.SetHandle(pointer);
			return handle;
		}

		protected override bool ReleaseHandle()
		{
			EventNotificationNativeMethods.Destroy(handle);
			return true;
		}
	}
}
