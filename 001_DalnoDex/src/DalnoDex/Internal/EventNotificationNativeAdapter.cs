/*
 * Creates a native event-notification object and registers the callback on it at once; a false
 * return or any exception disposes the object before propagating.
 */
using System;

namespace DalnoDex.Internal
{
	internal sealed class EventNotificationNativeAdapter : IDisposable
	{
		/// <summary>
		/// Held in a field so the delegate stays reachable for as long as the adapter is, while
		/// native code may call it.
		/// </summary>
		private readonly EventNotificationNativeCallback _nativeCallback;
		private readonly EventNotificationSafeHandle _handle;

		internal EventNotificationNativeAdapter(EventNotificationNativeCallback callback)
		{
			if (callback == null) throw new ArgumentNullException(nameof(callback));
			_nativeCallback = callback;
			_handle = EventNotificationSafeHandle.Create();
			try
			{
				if (!EventNotificationNativeMethods.StartAsyncExchange(_handle, _nativeCallback))
					throw new InvalidOperationException("Failed to register the event notification callback.");
			}
			catch
			{
				_handle.Dispose();
				throw;
			}
		}

		public void Dispose()
		{
			_handle.Dispose();
		}
	}
}
