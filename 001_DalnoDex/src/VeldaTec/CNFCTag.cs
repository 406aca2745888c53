/*
 * Configures and runs a native NFC tag request through an IntPtr handle. Setters forward the
 * cashier, message text, waiting time, read and detect counts, and the terminal or service
 * destination. startAsyncExchange hands the result callback to the native side, and
 * exchangeIdentification and targetSN copy values back into caller-supplied StringBuilders. The
 * constructor creates the handle, every call shares it, and Dispose, the finalizer or
 * DestroyNFCTag releases it once, zeroing it.
 */
using System;
using System.Text;

namespace VeldaTec
{
    public class CNFCTag
    {
        public IntPtr intPtrNFCTag;
        private bool disposed = false;

        public CNFCTag()
        {
            intPtrNFCTag = DLLProgram.CreateNFCTag();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Both disposal paths destroy the native object, since it is the only resource held; the
        /// flag and the zero check prevent a double destroy.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (intPtrNFCTag != IntPtr.Zero)
                {
                    DLLProgram.DestroyNFCTag(intPtrNFCTag);
                    intPtrNFCTag = IntPtr.Zero;
                }
                disposed = true;
            }
        }

        ~CNFCTag()
        {
            Dispose(false);
        }

        /// <summary>
        /// Does not set disposed, but the zeroed handle makes a following Dispose skip the native
        /// call.
        /// </summary>
        public void DestroyNFCTag()
        {
            if (intPtrNFCTag != IntPtr.Zero)
            {
                DLLProgram.DestroyNFCTag(intPtrNFCTag);
                intPtrNFCTag = IntPtr.Zero;
            }
        }

        public bool cashierIdentification(string strIn)
        {
            return DLLProgram.NFCTag_cashierIdentification(intPtrNFCTag, strIn);
        }

        public bool runInBackground(bool bInFlag)
        {
            return DLLProgram.NFCTag_runInBackground(intPtrNFCTag, bInFlag);
        }


        /// <summary>
        /// The integer goes to the native side unchanged; its units and range are not checked here.
        /// </summary>
        public bool maximumWaitingTime(int maximumWaitingTime)
        {
            return DLLProgram.NFCTag_maximumWaitingTime(intPtrNFCTag, maximumWaitingTime);
        }

        public bool messageContent(string strIn)
        {
            return DLLProgram.NFCTag_messageContent(intPtrNFCTag, strIn);
        }

        /// <summary>
        /// readCount and detectCount are forwarded as given, with no range checks, so zero or
        /// negative values pass through too.
        /// </summary>
        public bool readCount(int readCount)
        {
            return DLLProgram.NFCTag_readCount(intPtrNFCTag, readCount);
        }

        public bool detectCount(int detectCount)
        {
            return DLLProgram.NFCTag_detectCount(intPtrNFCTag, detectCount);
        }

        public bool terminal(string strInSn)
        {
            return DLLProgram.NFCTag_terminal(intPtrNFCTag, strInSn);
        }
        /// <summary>
        /// The two-argument form pairs a service ID with a terminal serial number; the one-argument
        /// form sends the service ID alone.
        /// </summary>
        public bool serviceDestination(string strInServiceId, string strInSn)
        {
            return DLLProgram.NFCTag_serviceIdSNDestination(intPtrNFCTag, strInServiceId, strInSn);
        }

        public bool serviceDestination(string strInServiceId)
        {
            return DLLProgram.NFCTag_serviceDestination(intPtrNFCTag, strInServiceId);
        }

        public bool terminalOnLan(string strInIp, string strInPort)
        {
            return DLLProgram.NFCTag_terminalOnLan(intPtrNFCTag, strInIp, strInPort);
        }

        public bool terminalOnUsb(string strInSerialPort)
        {
            return DLLProgram.NFCTag_terminalOnUsb(intPtrNFCTag, strInSerialPort);
        }

        public bool terminalOnUart(string strInSerialPort)
        {
            return DLLProgram.NFCTag_terminalOnUart(intPtrNFCTag, strInSerialPort);
        }


        private bool terminalOnBluetooth(string strInBtMac)
        {
            return DLLProgram.NFCTag_terminalOnBluetooth(intPtrNFCTag, strInBtMac);
        }

        public bool startAsyncExchange(ST_NFCTag_Callback_Func func)
        {
            return DLLProgram.NFCTag_startAsyncExchange(intPtrNFCTag, func);
        }

        /// <summary>
        /// The value comes back in strOut, and the bool is the native call's result unchanged.
        /// </summary>
        public bool exchangeIdentification(StringBuilder strOut)
        {
            return DLLProgram.NFCTag_exchangeIdentification(intPtrNFCTag, strOut);
        }

        public bool targetSN(StringBuilder strOut)
        {
            return DLLProgram.NFCTag_targetSN(intPtrNFCTag, strOut);
        }
    }
}
