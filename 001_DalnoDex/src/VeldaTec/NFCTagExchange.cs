/*
 * Prepares and starts a native NFC tag-reading request from an NFCTagParam. The constructor
 * creates the native object and applies the prompt text, waiting time and read and detect counts,
 * then the destination and link settings. StartAsyncExchange starts the exchange with the caller's
 * callbacks and returns the identifier read back into a 256-character buffer, or an empty string.
 * The handle intPtrNFCTag links these steps and is released once by Dispose, the finalizer or
 * DestroyNFCTag.
 */
using System;
using System.Text;

namespace VeldaTec
{
    public class NFCTagExchange
    {
        private readonly NFCTagParam _param;

        /// <summary>
        /// Handle to the native NFC tag object, cleared to IntPtr.Zero when released.
        /// </summary>
        public IntPtr intPtrNFCTag;

        private bool disposed = false;

        public NFCTagExchange(NFCTagParam param)
        {
            _param = param;

            intPtrNFCTag = DLLProgram.CreateNFCTag();

            // Null or empty text is treated as absent and its setter is skipped.
            if (_param.cashierIdentification != null && _param.cashierIdentification.Length > 0)
            {
                DLLProgram.NFCTag_cashierIdentification(intPtrNFCTag, _param.cashierIdentification);
            }
           
            DLLProgram.NFCTag_runInBackground(intPtrNFCTag, _param.runInBackground);
            
            // maximumWaitingTime, readCount and detectCount are passed every time with no range
            // check here. Zero or negative values therefore reach the native object unchanged.
            DLLProgram.NFCTag_maximumWaitingTime(intPtrNFCTag, _param.maximumWaitingTime);
            
            if (_param.messageContent != null && _param.messageContent.Length > 0)
            {
                DLLProgram.NFCTag_messageContent(intPtrNFCTag, _param.messageContent);
            }

            DLLProgram.NFCTag_readCount(intPtrNFCTag, _param.readCount);
            
            DLLProgram.NFCTag_detectCount(intPtrNFCTag, _param.detectCount);

            #region serial number and service ID

            if (_param.destSN != null && _param.destSN.Length > 0)
            {
                DLLProgram.NFCTag_terminal(intPtrNFCTag, _param.destSN);
            }
            
            // When serial number and service ID are both present, three destination setters run:
            // terminal, this combined one, then service-only.
            if (_param.destSN != null && _param.destSN.Length > 0 && 
                _param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.NFCTag_serviceIdSNDestination(intPtrNFCTag, _param.destServiceId,_param.destSN);
            }
            
            if (_param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.NFCTag_serviceDestination(intPtrNFCTag, _param.destServiceId);
            }

            #endregion

            #region Communication Mode

            // LAN is set only when address and port are both non-empty.
            if (_param.destIp != null && _param.destIp.Length > 0 && 
                _param.destPort != null && _param.destPort.Length > 0)
            {
                DLLProgram.NFCTag_terminalOnLan(intPtrNFCTag, _param.destIp, _param.destPort);
            }

            // The same serial port is handed to both the USB and the UART setter.
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.NFCTag_terminalOnUsb(intPtrNFCTag, _param.destSerialPort);
            }

            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.NFCTag_terminalOnUart(intPtrNFCTag, _param.destSerialPort);
            }

            if (_param.destBtMac != null && _param.destBtMac.Length > 0)
            {
                DLLProgram.NFCTag_terminalOnBluetooth(intPtrNFCTag, _param.destBtMac);
            }

            #endregion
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
                // A handle zeroed by DestroyNFCTag is skipped, so the native object is never
                // destroyed twice through this path.
                if (intPtrNFCTag != IntPtr.Zero)
                {
                    DLLProgram.DestroyNFCTag(intPtrNFCTag);
                    intPtrNFCTag = IntPtr.Zero;
                }

                disposed = true;
            }
        }
        
        ~NFCTagExchange()
        {
            Dispose(false);
        }
        
        /// <summary>
        /// Frees the native object at once and zeroes the handle, which turns a later Dispose or
        /// finalizer into a no-op.
        /// </summary>
        public void DestroyNFCTag()
        {
            DLLProgram.DestroyNFCTag(intPtrNFCTag);
            intPtrNFCTag = IntPtr.Zero;
        }

        public string StartAsyncExchange(ST_NFCTag_Callback_Func callbacks)
        {
            string exchangeId = "";

            try
            {
                // The buffer is sized for up to 256 characters of exchange identifier.
                StringBuilder _exchangeIdentification = new StringBuilder(256);
                
                DLLProgram.NFCTag_startAsyncExchange(intPtrNFCTag,callbacks);
                DLLProgram.NFCTag_exchangeIdentification(intPtrNFCTag,_exchangeIdentification);

                if (_exchangeIdentification != null && _exchangeIdentification.Length > 0)
                {
                    exchangeId = _exchangeIdentification.ToString();
                }
                
                return exchangeId;
            }
            catch (Exception)
            {
                // On any exception from the native calls, the empty string is returned instead.
                return exchangeId;
            }
        }
    }
}
