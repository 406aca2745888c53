/*
 * Builds a native message-status request from a MessageStatusParam and starts it. The request
 * carries references to an earlier exchange: its transaction reference, exchange identifier and
 * transaction type. The constructor creates the native object and applies every set field plus the
 * destination and link settings. StartAsyncExchange then starts it with the caller's callbacks and
 * returns the identifier the native side reports. intPtrMessageStatus is the single handle all
 * methods use. Dispose, the finalizer or DestroyMessageStatus free it and leave IntPtr.Zero.
 */
using System;
using System.Text;

namespace VeldaTec
{
    public class MessageStatusExchange
    {
        private readonly MessageStatusParam _param;

        /// <summary>
        /// Native handle for this request. Zero means it has already been released, and Dispose
        /// relies on that to avoid destroying it twice.
        /// </summary>
        public IntPtr intPtrMessageStatus;
        
        /// <summary>
        /// Guards Dispose so that it runs its release logic at most once per instance.
        /// </summary>
        private bool disposed = false;

        public MessageStatusExchange(MessageStatusParam param)
        {
            _param = param;

            intPtrMessageStatus = DLLProgram.CreateMessageStatus();

            // Text fields are sent only when non-null and non-empty, so an empty string is handled
            // exactly like null.
            if (_param.cashierIdentification != null && _param.cashierIdentification.Length > 0)
            {
                DLLProgram.MessageStatus_cashierIdentification(intPtrMessageStatus, _param.cashierIdentification);
            }
           
            // This flag and receiptReprintFlag further down are sent unconditionally, so their
            // default values reach the native object too.
            DLLProgram.MessageStatus_runInBackground(intPtrMessageStatus, _param.runInBackground);

            if (_param.transactionReference != null && _param.transactionReference.Length > 0)
            {
                DLLProgram.MessageStatus_transactionReference(intPtrMessageStatus, _param.transactionReference);
            }
            
            if (_param.orgTransactionReference != null && _param.orgTransactionReference.Length > 0)
            {
                DLLProgram.MessageStatus_orgTransactionReference(intPtrMessageStatus, _param.orgTransactionReference);
            }           

            if (_param.orgExchangeIdentification != null && _param.orgExchangeIdentification.Length > 0)
            {
                DLLProgram.MessageStatus_orgExchangeIdentification(intPtrMessageStatus, _param.orgExchangeIdentification);
            }

            if (_param.initiatingPartyIdentification != null && _param.initiatingPartyIdentification.Length > 0)
            {
                DLLProgram.MessageStatus_initiatingPartyIdentification(intPtrMessageStatus, _param.initiatingPartyIdentification);
            }

            DLLProgram.MessageStatus_receiptReprintFlag(intPtrMessageStatus, _param.receiptReprintFlag);
            
            if (_param.documentQualifier != null && _param.documentQualifier.Length > 0)
            {
                DLLProgram.MessageStatus_documentQualifier(intPtrMessageStatus, _param.documentQualifier);
            }

            // The original transaction type can be given as text here and as the enum orgTxTp
            // below. When both are supplied, both setters run and the enum one is called last.
            if (_param.orgTransactionType != null && _param.orgTransactionType.Length > 0)
            {
                DLLProgram.MessageStatus_orgTransactionTypeByString(intPtrMessageStatus, _param.orgTransactionType);
            }

            // A negative enum value counts as unset and skips the call. A value that casts to -1
            // sends nothing, while 0 is sent.
            if ((int)_param.orgTxTp >= 0)
            {
                DLLProgram.MessageStatus_orgTransactionType(intPtrMessageStatus, _param.orgTxTp);
            }

            #region serial number and service ID

            if (_param.destSN != null && _param.destSN.Length > 0)
            {
                DLLProgram.MessageStatus_terminal(intPtrMessageStatus, _param.destSN);
            }
            
            // When serial number and service ID are both present, this combined call runs between
            // the terminal call above and the service-only call below, so three setters fire.
            if (_param.destSN != null && _param.destSN.Length > 0 && 
                _param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.MessageStatus_serviceIdSNDestination(intPtrMessageStatus, _param.destServiceId,_param.destSN);
            }
            
            if (_param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.MessageStatus_serviceDestination(intPtrMessageStatus, _param.destServiceId);
            }

            #endregion

            #region Communication Mode

            // Both address and port must be non-empty for a LAN destination to be set.
            if (_param.destIp != null && _param.destIp.Length > 0 && 
                _param.destPort != null && _param.destPort.Length > 0)
            {
                DLLProgram.MessageStatus_terminalOnLan(intPtrMessageStatus, _param.destIp, _param.destPort);
            }

            // USB and UART both receive destSerialPort whenever it is set. No choice between the
            // two is made here.
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.MessageStatus_terminalOnUsb(intPtrMessageStatus, _param.destSerialPort);
            }

            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.MessageStatus_terminalOnUart(intPtrMessageStatus, _param.destSerialPort);
            }

            // The Bluetooth destination depends only on destBtMac. It is applied regardless of
            // whether LAN or serial values were also given.
            if (_param.destBtMac != null && _param.destBtMac.Length > 0)
            {
                DLLProgram.MessageStatus_terminalOnBluetooth(intPtrMessageStatus, _param.destBtMac);
            }

            #endregion
        }
        
        public void Dispose()
        {
            Dispose(true);
            // Once freed explicitly, the object no longer needs finalizing.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Skipping a zero handle keeps the native destroy from running after
                // DestroyMessageStatus has already cleared it.
                if (intPtrMessageStatus != IntPtr.Zero)
                {
                    DLLProgram.DestroyMessageStatus(intPtrMessageStatus);
                    intPtrMessageStatus = IntPtr.Zero;
                }

                disposed = true;
            }
        }
        
        /// <summary>
        /// Runs the same release path as Dispose, so an instance that is never disposed still frees
        /// its native object when collected.
        /// </summary>
        ~MessageStatusExchange()
        {
            Dispose(false);
        }
        
        /// <summary>
        /// Frees the native object and clears the handle, so the Dispose path later finds nothing
        /// to release.
        /// </summary>
        public void DestroyMessageStatus()
        {
            DLLProgram.DestroyMessageStatus(intPtrMessageStatus);
            intPtrMessageStatus = IntPtr.Zero;
        }

        public string StartAsyncExchange(ST_MessageStatus_Callback_Func callbacks)
        {
            string exchangeId = "";

            try
            {
                // Capacity for the identifier the native call copies back. The identifier is read
                // only after the start call returns.
                StringBuilder _exchangeIdentification = new StringBuilder(256);
                
                DLLProgram.MessageStatus_startAsyncExchange(intPtrMessageStatus,callbacks);
                DLLProgram.MessageStatus_exchangeIdentification(intPtrMessageStatus,_exchangeIdentification);

                if (_exchangeIdentification != null && _exchangeIdentification.Length > 0)
                {
                    exchangeId = _exchangeIdentification.ToString();
                }
                
                return exchangeId;
            }
            catch (Exception)
            {
                // Any exception from either native call is swallowed and the empty string is
                // returned.
                return exchangeId;
            }
        }
    }
}
