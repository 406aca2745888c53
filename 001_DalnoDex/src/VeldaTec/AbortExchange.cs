/*
 * Wraps a native request that cancels a payment exchange already in progress, so managed code can
 * build it, start it and release it. The constructor creates the native request and copies the
 * abort parameters onto it. StartAsyncExchange then sends the request and reads back its exchange
 * identifier. The native handle stays owned by the instance until Dispose, DestroyAbort or the
 * finalizer frees it, and it must not be used after that.
 */
using System;
using System.Text;

namespace VeldaTec
{
    public class AbortExchange
    {
        private readonly AbortParam _param;
        /// <summary>
        /// Native request handle created in the constructor; it is reset to IntPtr.Zero once freed,
        /// and the release paths check for that before freeing.
        /// </summary>
        public IntPtr intPtrAbort;
        private bool disposed;

        /// <summary>
        /// Null or empty strings are never sent, so those fields keep whatever the native request
        /// holds by default. The two flags are always sent, so false is passed explicitly.
        /// </summary>
        public AbortExchange(AbortParam param)
        {
            _param = param;
            intPtrAbort = DLLProgram.CreateAbort();
            if (_param.orgExchangeIdentification != null && _param.orgExchangeIdentification.Length > 0)
            {
                DLLProgram.Abort_orgExchangeIdentification(intPtrAbort, _param.orgExchangeIdentification);
            }
            if (_param.abortReason != null && _param.abortReason.Length > 0)
            {
                DLLProgram.Abort_abortReason(intPtrAbort, _param.abortReason);
            }
            if (_param.cashierIdentification != null && _param.cashierIdentification.Length > 0)
            {
                DLLProgram.Abort_cashierIdentification(intPtrAbort, _param.cashierIdentification);
            }
            DLLProgram.Abort_runInBackground(intPtrAbort, _param.runInBackground);
            if (_param.orgTransactionReference != null && _param.orgTransactionReference.Length > 0)
            {
                DLLProgram.Abort_orgTransactionReference(intPtrAbort, _param.orgTransactionReference);
            }
            DLLProgram.Abort_transactionSuccess(intPtrAbort, _param.transactionSuccess);
            if (_param.destSN != null && _param.destSN.Length > 0)
            {
                DLLProgram.Abort_terminal(intPtrAbort, _param.destSN);
            }
            if (_param.destSN != null && _param.destSN.Length > 0 && _param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.Abort_serviceIdSNDestination(intPtrAbort, _param.destServiceId, _param.destSN);
            }
            if (_param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.Abort_serviceDestination(intPtrAbort, _param.destServiceId);
            }
            if (_param.destIp != null && _param.destIp.Length > 0 && _param.destPort != null && _param.destPort.Length > 0)
            {
                DLLProgram.Abort_terminalOnLan(intPtrAbort, _param.destIp, _param.destPort);
            }
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.Abort_terminalOnUsb(intPtrAbort, _param.destSerialPort);
                DLLProgram.Abort_terminalOnUart(intPtrAbort, _param.destSerialPort);
            }
            if (_param.destBtMac != null && _param.destBtMac.Length > 0)
            {
                DLLProgram.Abort_terminalOnBluetooth(intPtrAbort, _param.destBtMac);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag turns repeat calls into no-ops. The finalizer reaches this path too,
        /// so the native request is still freed if the caller never disposes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Free unmanaged resources
                if (intPtrAbort != IntPtr.Zero)
                {
                    DLLProgram.DestroyAbort(intPtrAbort);
                    intPtrAbort = IntPtr.Zero;
                }

                disposed = true;
            }
        }

        ~AbortExchange()
        {
            Dispose(false);
        }

        /// <summary>
        /// Frees the handle without setting disposed; a later Dispose sees IntPtr.Zero and skips
        /// the native call, so the request is not freed twice.
        /// </summary>
        public void DestroyAbort()
        {
            if (intPtrAbort != IntPtr.Zero)
            {
                DLLProgram.DestroyAbort(intPtrAbort);
                intPtrAbort = IntPtr.Zero;
            }
        }

        public string StartAsyncExchange(ST_Abort_Callback_Func callbacks)
        {
            string result = "";

            try
            {
                // Capacity of 256 characters for the identifier the native side writes back.
                StringBuilder pStr = new StringBuilder(256); // Allocate buffer
                DLLProgram.Abort_startAsyncExchange(intPtrAbort, callbacks);
                // Read straight after starting, so the caller gets the identifier before any
                // callback result arrives.
                DLLProgram.Abort_exchangeIdentification(intPtrAbort, pStr);
                if (pStr != null && pStr.Length > 0)
                {
                    result = pStr.ToString();
                }
                return result;
            }
            catch (Exception)
            {
                // Any failure while starting or reading yields the empty string, the same value
                // returned when no identifier was written.
                return result;
            }
        }

    }
}
