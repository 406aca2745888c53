/*
 * Builds a native status query through an IntPtr handle. Setters forward the references, exchange
 * identification, transaction type, initiating party, receipt-reprint flag and the terminal or
 * service destination. startAsyncExchange passes the result callback on, and
 * exchangeIdentification and targetSN read output into caller-supplied StringBuilders. All methods
 * share one handle. The constructor creates it, and Dispose, the finalizer or DestroyMessageStatus
 * releases and zeroes it, so the native destroy runs at most once.
 */
using System;
using System.Text;

namespace VeldaTec
{
    public class CMessageStatus
    {

        /// <summary>
        /// Public native handle used by every wrapper; it is IntPtr.Zero once released.
        /// </summary>
        public IntPtr intPtrMessageStatus;
        private bool disposed = false;

        public CMessageStatus()
        {
            intPtrMessageStatus = DLLProgram.CreateMessageStatus();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destroys the native object on both the Dispose and the finalizer paths, since the handle
        /// is its only resource; the disposed flag turns repeat calls into no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (intPtrMessageStatus != IntPtr.Zero)
                {
                    DLLProgram.DestroyMessageStatus(intPtrMessageStatus);
                    intPtrMessageStatus = IntPtr.Zero;
                }
                disposed = true;
            }
        }

        ~CMessageStatus()
        {
            Dispose(false);
        }

        /// <summary>
        /// Does not set disposed, but the zeroed handle keeps a later Dispose from destroying the
        /// object again.
        /// </summary>
        public void DestroyMessageStatus()
        {
            if (intPtrMessageStatus != IntPtr.Zero)
            {
                DLLProgram.DestroyMessageStatus(intPtrMessageStatus);
                intPtrMessageStatus = IntPtr.Zero;
            }
        }

        /// <summary>
        /// insert string into transactionReference
        /// </summary>
        /// <param name="strIn">input string you want to insert </param>
        /// <returns></returns>
        public bool transactionReference(string strIn)
        {
            return DLLProgram.MessageStatus_transactionReference(intPtrMessageStatus, strIn);
        }

        public bool orgTransactionReference(string strIn)
        {
            return DLLProgram.MessageStatus_orgTransactionReference(intPtrMessageStatus, strIn);
        }

        public bool orgExchangeIdentification(string strIn)
        {
            return DLLProgram.MessageStatus_orgExchangeIdentification(intPtrMessageStatus, strIn);
        }

        public bool initiatingPartyIdentification(string strIn)
        {
            return DLLProgram.MessageStatus_initiatingPartyIdentification(intPtrMessageStatus, strIn);
        }

        public bool cashierIdentification(string strIn)
        {
            return DLLProgram.MessageStatus_cashierIdentification(intPtrMessageStatus, strIn);
        }

        /// <summary>
        /// The flag is passed straight to the native object, which decides what it changes.
        /// </summary>
        public bool runInBackground(bool bInFlag)
        {
            return DLLProgram.MessageStatus_runInBackground(intPtrMessageStatus, bInFlag);
        }


        /// <summary>
        /// The text goes to the native side as given, with no check here against the
        /// TransactionType values.
        /// </summary>
        public bool orgTransactionType(string strIn)
        {
            return DLLProgram.MessageStatus_orgTransactionTypeByString(intPtrMessageStatus, strIn);
        }

        /// <summary>
        /// <c>TransactionType(enum)</c> 取引種別を引数にセットし、toString()を行なった結果をorgTransactionType要素にセットします。
        /// </summary>
        /// <param name="TxTp">引数にenum型で入力する取引種別</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool orgTransactionType(TransactionType TxTp)
        {
            return DLLProgram.MessageStatus_orgTransactionType(intPtrMessageStatus, TxTp);
        }

        /// <summary>
        /// バウチャー再発行要求フラグ
        /// </summary>
        /// <param name="bInFlag"></param>
        /// <returns></returns>
        public bool receiptReprintFlag(bool bInFlag)
        {
            return DLLProgram.MessageStatus_receiptReprintFlag(intPtrMessageStatus, bInFlag);
        }

        public bool documentQualifier(string strIn)
        {
            return DLLProgram.MessageStatus_documentQualifier(intPtrMessageStatus, strIn);
        }

        /// <summary>
        /// Addresses the terminal by serial number; the LAN, USB and UART setters below reach it by
        /// connection instead.
        /// </summary>
        public bool terminal(string strInSn)
        {
            return DLLProgram.MessageStatus_terminal(intPtrMessageStatus, strInSn);
        }

        /// <summary>
        /// The two-argument form sends a service ID together with a terminal serial number; the
        /// one-argument form sends only the service ID.
        /// </summary>
        public bool serviceDestination(string strInServiceId, string strInSn)
        {
            return DLLProgram.MessageStatus_serviceIdSNDestination(intPtrMessageStatus, strInServiceId, strInSn);
        }

        public bool serviceDestination(string strInServiceId)
        {
            return DLLProgram.MessageStatus_serviceDestination(intPtrMessageStatus, strInServiceId);
        }

        /// <summary>
        /// The IP address and port are both strings, passed on without parsing or validation.
        /// </summary>
        public bool terminalOnLan(string strInIp, string strInPort)
        {
            return DLLProgram.MessageStatus_terminalOnLan(intPtrMessageStatus, strInIp, strInPort);
        }

        public bool terminalOnUsb(string strInSerialPort)
        {
            return DLLProgram.MessageStatus_terminalOnUsb(intPtrMessageStatus, strInSerialPort);
        }

        public bool terminalOnUart(string strInSerialPort)
        {
            return DLLProgram.MessageStatus_terminalOnUart(intPtrMessageStatus, strInSerialPort);
        }

        private bool terminalOnBluetooth(string strInBtMac)
        {
            return DLLProgram.MessageStatus_terminalOnBluetooth(intPtrMessageStatus, strInBtMac);
        }
        /// <summary>
        /// Insert the additionalSaleData tag conaining text of the dynamic QR code corporate name when a query is to be issued to PayPay
        /// </summary>
        /// <param name="strAddtlSaleData">Text of the dynamic QR code corporate name if PayPay </param>
        /// <returns></returns>
        public bool additionalSaleData(string strAddtlSaleData)
        {
            return DLLProgram.MessageStatus_additionalSaleData(intPtrMessageStatus, strAddtlSaleData);
        }
        public bool startAsyncExchange(ST_MessageStatus_Callback_Func func)
        {
            return DLLProgram.MessageStatus_startAsyncExchange(intPtrMessageStatus, func);
        }

        /// <summary>
        /// Output arrives in strOut, filled by the native call, and the bool returned is that
        /// call's result unchanged.
        /// </summary>
        public bool exchangeIdentification(StringBuilder strOut)
        {
            return DLLProgram.MessageStatus_exchangeIdentification(intPtrMessageStatus, strOut);
        }

        /// <summary>
        /// Writes into strOut in the same way as exchangeIdentification.
        /// </summary>
        public bool targetSN(StringBuilder strOut)
        {
            return DLLProgram.MessageStatus_targetSN(intPtrMessageStatus, strOut);
        }

    }
}
