/*
 * Owns a native card-authentication object so it is destroyed at most once, on Dispose or
 * finalization.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal
{
	internal sealed class CardAuthenticationSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		private CardAuthenticationSafeHandle() : base(true)
		{
		}

		internal static CardAuthenticationSafeHandle Create()
		{
			var pointer = CardAuthenticationNativeMethods.Create();
			// A zero pointer means native creation failed, so no handle is built and the caller
			// gets an exception.
			if (pointer == IntPtr.Zero) throw new InvalidOperationException("Failed to create native CardAuthentication object.");
			var handle = new CardAuthenticationSafeHandle();
			handle.SetHandle(pointer);
			return handle;
		}

		protected override bool ReleaseHandle()
		{
			CardAuthenticationNativeMethods.Destroy(handle);
			return true;
		}
	}
}
