/*
 * Builds one native display request and starts it. The constructor creates the native object, then
 * copies onto it each filled-in field of a DisplayParam, followed by the destination and link
 * settings. StartAsyncExchange then starts the exchange and reads back its identifier. The handle
 * in intPtrDisplay is shared by every method and must still be valid when the exchange is started.
 * Dispose, the finalizer or DestroyDisplay release it and leave IntPtr.Zero behind.
 */
using System;
using System.Text;

namespace VeldaTec
{
    public class DisplayExchange
    {
        private readonly DisplayParam _param;

        /// <summary>
        /// Handle to the native display object that every setter and StartAsyncExchange use. It
        /// becomes IntPtr.Zero once released, and Dispose checks for that before destroying.
        /// </summary>
        public IntPtr intPtrDisplay;

        /// <summary>
        /// Set by the first Dispose so that later calls, including the finalizer, do nothing.
        /// </summary>
        private bool disposed = false;
        public DisplayExchange(DisplayParam param)
        {
            _param = param;

            intPtrDisplay = DLLProgram.CreateDisplay();

            // A null string and an empty string are both treated as unset, so the native setter is
            // skipped. Because fields are only applied here, an empty string can never be sent
            // through these parameters.
            if (_param.cashierIdentification != null && _param.cashierIdentification.Length > 0)
            {
                DLLProgram.Display_cashierIdentification(intPtrDisplay, _param.cashierIdentification);
            }
            
            // The flag is passed every time, so false is sent explicitly rather than skipped.
            DLLProgram.Display_runInBackground(intPtrDisplay, _param.runInBackground);

            if (_param.format != null && _param.format.Length > 0)
            {
                DLLProgram.Display_format(intPtrDisplay, _param.format);
            }
            
            if (_param.messageContent != null && _param.messageContent.Length > 0)
            {
                DLLProgram.Display_messageContent(intPtrDisplay, _param.messageContent);
            }
            
            if (_param.messageDestination != null && _param.messageDestination.Length > 0)
            {
                DLLProgram.Display_messageDestination(intPtrDisplay, _param.messageDestination);
            }
            
            if (_param.minimumDisplayTime != null && _param.minimumDisplayTime.Length > 0)
            {
                DLLProgram.Display_minimumDisplayTime(intPtrDisplay, _param.minimumDisplayTime);
            }

            if (_param.responseRequiredFlag != null && _param.responseRequiredFlag.Length > 0)
            {
                DLLProgram.Display_responseRequiredFlag(intPtrDisplay, _param.responseRequiredFlag);
            }

            #region serial number and service ID

            if (_param.destSN != null && _param.destSN.Length > 0)
            {
                DLLProgram.Display_terminal(intPtrDisplay, _param.destSN);
            }
            
            // With both serial number and service ID set, three setters run in order: terminal,
            // then the combined one, then serviceDestination below. serviceDestination also runs
            // on its own when only the service ID is given.
            if (_param.destSN != null && _param.destSN.Length > 0 && 
                _param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.Display_serviceIdSNDestination(intPtrDisplay, _param.destServiceId,_param.destSN);
            }
            
            if (_param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.Display_serviceDestination(intPtrDisplay, _param.destServiceId);
            }

            #endregion

            #region Communication Mode

            // LAN needs both address and port. An address with no port adds no LAN destination.
            if (_param.destIp != null && _param.destIp.Length > 0 && 
                _param.destPort != null && _param.destPort.Length > 0)
            {
                DLLProgram.Display_terminalOnLan(intPtrDisplay, _param.destIp, _param.destPort);
            }

            // Whenever destSerialPort is set, the same value goes to both the USB setter and the
            // UART setter below, with USB first.
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.Display_terminalOnUsb(intPtrDisplay, _param.destSerialPort);
            }

            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.Display_terminalOnUart(intPtrDisplay, _param.destSerialPort);
            }

            if (_param.destBtMac != null && _param.destBtMac.Length > 0)
            {
                DLLProgram.Display_terminalOnBluetooth(intPtrDisplay, _param.destBtMac);
            }

            #endregion  
        }
        
        public void Dispose()
        {
            Dispose(true);
            // After an explicit release there is nothing left for the finalizer, so it is taken
            // off the finalization queue.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The handle check keeps the native destroy from running on a handle already
                // cleared by DestroyDisplay.
                if (intPtrDisplay != IntPtr.Zero)
                {
                    DLLProgram.DestroyDisplay(intPtrDisplay);
                    intPtrDisplay = IntPtr.Zero;
                }

                disposed = true;
            }
        }

        ~DisplayExchange()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the native object directly and zeroes the handle. A later Dispose or finalizer
        /// then sees IntPtr.Zero and skips the native destroy.
        /// </summary>
        public void DestroyDisplay()
        {
            DLLProgram.DestroyDisplay(intPtrDisplay);
            intPtrDisplay = IntPtr.Zero;
        }

        public string StartAsyncExchange(ST_Display_Callback_Func callbacks)
        {
            string exchangeId = "";

            try
            {
                // A 256-character buffer that the native call writes the exchange identifier into.
                StringBuilder _exchangeIdentification = new StringBuilder(256);
                
                DLLProgram.Display_startAsyncExchange(intPtrDisplay,callbacks);
                // Reads the identifier from the same handle immediately after the start call.
                DLLProgram.Display_exchangeIdentification(intPtrDisplay,_exchangeIdentification);

                if (_exchangeIdentification != null && _exchangeIdentification.Length > 0)
                {
                    exchangeId = _exchangeIdentification.ToString();
                }

                return exchangeId;
            }
            catch (Exception)
            {
                // Any exception from either native call returns the empty string. An empty result
                // therefore covers both a failure and an exchange that reported no identifier.
                return exchangeId;
            }
        }
    }
    
}
