/*
 * Builds a native print request from a PrintParam, starts it as an asynchronous exchange on a
 * terminal, and releases it. The constructor creates the handle, always sends runInBackground, and
 * forwards the HTML, image, ESC command content and destination fields only when they are
 * non-empty. StartAsyncExchange returns the exchange identifier, or an empty string on failure.
 * Dispose, the finalizer and DestroyPrint all zero the handle after destroying it, so the native
 * object is freed at most once.
 */
using System;
using System.Text;

namespace VeldaTec
{
    public class PrintExchange
    {
        readonly PrintParam _param;
        public IntPtr intPtrPrint;
        bool disposed = false;

        public PrintExchange(PrintParam param)
        {
            _param = param;
            intPtrPrint = DLLProgram.CreatePrint();


            if (_param.cashierIdentification != null && (_param.cashierIdentification.Length) > 0)
            {
                DLLProgram.Print_cashierIdentification(intPtrPrint, _param.cashierIdentification);
            }


            // Always sent, so false is passed explicitly.
            DLLProgram.Print_runInBackground(intPtrPrint, _param.runInBackground);


            // Each content field is checked independently, so html, image and escCommand can all
            // be sent for the same request, in that order.
            if (_param.html != null && (_param.html.Length) > 0)
            {
                DLLProgram.Print_html(intPtrPrint, _param.html);
            }


            if (_param.image != null && (_param.image.Length) > 0)
            {
                DLLProgram.Print_image(intPtrPrint, _param.image);
            }


            if (_param.escCommand != null && (_param.escCommand.Length) > 0)
            {
                DLLProgram.Print_escCommand(intPtrPrint, _param.escCommand);
            }


            // With destSN and destServiceId both set, three destination calls are made in order:
            // terminal, serviceIdSNDestination, then serviceDestination.
            if (_param.destSN != null && (_param.destSN.Length) > 0)
            {
                DLLProgram.Print_terminal(intPtrPrint, _param.destSN);
            }

            if (_param.destSN != null && (_param.destSN.Length) > 0 && _param.destServiceId != null && (_param.destServiceId.Length) > 0)
            {
                DLLProgram.Print_serviceIdSNDestination(intPtrPrint, _param.destServiceId, _param.destSN);
            }

            if (_param.destServiceId != null && (_param.destServiceId.Length) > 0)
            {
                DLLProgram.Print_serviceDestination(intPtrPrint, _param.destServiceId);
            }


            if (_param.destIp != null && (_param.destIp.Length) > 0 && _param.destPort != null && (_param.destPort.Length) > 0)
            {
                DLLProgram.Print_terminalOnLan(intPtrPrint, _param.destIp, _param.destPort);
            }


            // The same destSerialPort value is sent to both the USB setter and the UART setter
            // below.
            if (_param.destSerialPort != null && (_param.destSerialPort.Length) > 0)
            {
                DLLProgram.Print_terminalOnUsb(intPtrPrint, _param.destSerialPort);
            }


            if (_param.destSerialPort != null && (_param.destSerialPort.Length) > 0)
            {
                DLLProgram.Print_terminalOnUart(intPtrPrint, _param.destSerialPort);
            }


            if (_param.destBtMac != null && (_param.destBtMac.Length) > 0)
            {
                DLLProgram.Print_terminalOnBluetooth(intPtrPrint, _param.destBtMac);
            }

        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (intPtrPrint != IntPtr.Zero)
                {
                    DLLProgram.DestroyPrint(intPtrPrint);
                    intPtrPrint = IntPtr.Zero;
                }

                this.disposed = true;
            }
        }



        ~PrintExchange()
        {
            Dispose(false);
        }
        /// <summary>
        /// Frees the handle without setting disposed; a later Dispose finds IntPtr.Zero and only
        /// marks the object as disposed.
        /// </summary>
        public void DestroyPrint()
        {
            if (intPtrPrint != IntPtr.Zero)
            {
                DLLProgram.DestroyPrint(intPtrPrint);
                intPtrPrint = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Starts the print exchange, then reads its identifier. An empty string covers both a
        /// missing identifier and any exception.
        /// </summary>
        public string StartAsyncExchange(ST_Print_Callback_Func callbacks)
        {
            string id = "";
            try
            {
                StringBuilder sb = new StringBuilder(256);


                DLLProgram.Print_startAsyncExchange(intPtrPrint, callbacks);

                DLLProgram.Print_exchangeIdentification(intPtrPrint, sb);


                if (sb != null && (sb.Length) > 0)
                {
                    id = sb.ToString();
                }


                return id;

            }
            catch (Exception)
            {
                return id;
            }
        }

    }
}
