/*
 * Wraps a native event-subscription handle. It keeps the managed callback registered through
 * startAsyncExchange reachable, holding it in a field and a GCHandle until it is replaced or the
 * object is disposed.
 */
using System;
using System.Runtime.InteropServices;

namespace VeldaTec
{
    public class CEventToNotify
    {

        public IntPtr intPtrEventToNotify;
        private bool disposed = false;
        private Func_onEventToNotifyResult _callbackDelegate;
        /// <summary>
        /// A normal GCHandle that keeps _callbackDelegate from being collected while native code
        /// may still call it.
        /// </summary>
        private GCHandle _callbackGCHandle;


        public CEventToNotify()
        {
            intPtrEventToNotify = DLLProgram.CreateEventToNotify();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The callback handle is freed only on explicit Dispose, not from the finalizer
                // path.
                if (disposing)
                {
                    UnregisterCallback();
                }
                if (intPtrEventToNotify != IntPtr.Zero)
                {
                    DLLProgram.DestroyEventToNotify(intPtrEventToNotify);
                    intPtrEventToNotify = IntPtr.Zero;
                }
                disposed = true;
            }
        }

        ~CEventToNotify()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases only the native handle; the callback GCHandle stays allocated until Dispose or
        /// the next startAsyncExchange.
        /// </summary>
        public void DestroyEventToNotify()
        {
            if (intPtrEventToNotify != IntPtr.Zero)
            {
                DLLProgram.DestroyEventToNotify(intPtrEventToNotify);
                intPtrEventToNotify = IntPtr.Zero;
            }
        }

        public bool startAsyncExchange(Func_onEventToNotifyResult onResult)
        {
            // Frees any earlier registration first, so a second call does not keep the previous
            // delegate alive.
            UnregisterCallback();

            _callbackDelegate = onResult;
            _callbackGCHandle = GCHandle.Alloc(_callbackDelegate);
            return DLLProgram.EventToNotify_startAsyncExchange(intPtrEventToNotify, onResult);
        }

        private void UnregisterCallback()
        {
            if (_callbackGCHandle.IsAllocated)
            {
                _callbackGCHandle.Free();
            }

            _callbackDelegate = null;
        }
    }
}
