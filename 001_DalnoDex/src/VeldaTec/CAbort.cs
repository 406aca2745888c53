/*
 * Wraps a native abort-request object. The constructor creates it, and the string and flag setters
 * copy values into it through DLLProgram. startAsyncExchange sends it with a callback, and
 * exchangeIdentification and targetSN read results back into caller buffers. Every call passes the
 * same handle, so none should run after Dispose or the finalizer has released it.
 */
using System;
using System.Text;

namespace VeldaTec
{
   public class CAbort : IDisposable
    {
        /// <summary>
        /// Native handle shared by every method; Dispose sets it to IntPtr.Zero after releasing it.
        /// </summary>
        public IntPtr intPtrAbort;
        public CAbort()
        {
            intPtrAbort = DLLProgram.CreateAbort();
        }
        private bool disposed = false;
        public void Dispose()
        {
            // 调用实际的资源释放方法  
            Dispose(true);
            // 通知垃圾回收器不再调用终结器，因为资源已经被释放  
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // The flag turns repeated Dispose calls, and the finalizer after an explicit Dispose,
            // into no-ops.
            if (!disposed)
            {
                if (intPtrAbort != IntPtr.Zero)
                {
                    DLLProgram.DestroyAbort(intPtrAbort);
                    intPtrAbort = IntPtr.Zero;
                }
                disposed = true;
            }
        }
        ~CAbort()
        {
            Dispose(false);
        }
        public void DestroyAbort()
        {
            if (intPtrAbort != IntPtr.Zero)
            {
                DLLProgram.DestroyAbort(intPtrAbort);
                intPtrAbort = IntPtr.Zero;
            }
            disposed = true;
        }
        public bool orgExchangeIdentification(string strIn)
        {
            return DLLProgram.Abort_orgExchangeIdentification(intPtrAbort, strIn);
        }
        public bool abortReason(string strIn)
        {
            return DLLProgram.Abort_abortReason(intPtrAbort, strIn);
        }
        public bool cashierIdentification(string strIn)
        {
            return DLLProgram.Abort_cashierIdentification(intPtrAbort, strIn);
        }
        public bool runInBackground(bool bInFlag)
        {
            return DLLProgram.Abort_runInBackground(intPtrAbort, bInFlag);
        }
        public bool orgTransactionReference(string strIn)
        {
            return DLLProgram.Abort_orgTransactionReference(intPtrAbort, strIn);
        }
        public bool transactionSuccess(bool bInFlag)
        {
            return DLLProgram.Abort_transactionSuccess(intPtrAbort, bInFlag);
        }
        /// <summary>
        /// The native side keeps the delegate to call back later, so the caller must hold a
        /// reference to func until the callback has run, or the garbage collector may reclaim it.
        /// </summary>
        public bool startAsyncExchange(ST_Abort_Callback_Func func)
        {
            return DLLProgram.Abort_startAsyncExchange(intPtrAbort, func);
        }
        /// <summary>
        /// Native code writes into the builder's buffer, so it needs enough capacity for the
        /// returned value.
        /// </summary>
        public bool exchangeIdentification(StringBuilder strOut)
        {
            return DLLProgram.Abort_exchangeIdentification(intPtrAbort, strOut);
        }
        public bool targetSN(StringBuilder strOut)
        {
            return DLLProgram.Abort_targetSN(intPtrAbort, strOut);
        }
    };
}
