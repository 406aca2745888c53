/*
 * Builds and sends an authorization adjustment request through a native object held by a handle.
 * The constructor creates the object, and callers fill in fields with setters that each forward
 * one value to a matching DLLProgram call and return its bool result. List-based setters first
 * copy their entries into fixed 100-slot arrays, and the terminal and destination setters choose
 * how the terminal is reached. startAsyncExchange sends the request and reports through a
 * callback, and exchangeIdentification and targetSN read results into caller buffers. Dispose or
 * the finalizer releases the object once, and no call should follow.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace VeldaTec
{
    public class CAuthorizationAdjustment
    {
        /// <summary>
        /// Passed as the first argument to every DLLProgram call; Dispose zeroes it after release
        /// so the native destroy is not repeated there.
        /// </summary>
        public IntPtr intPtrAuthorizationAdjustment;
        public CAuthorizationAdjustment()
        {
            intPtrAuthorizationAdjustment = DLLProgram.CreateAuthorizationAdjustment();
        }
        private bool disposed = false;
        public void Dispose()
        {
            // 调用实际的资源释放方法  
            Dispose(true);
            // 通知垃圾回收器不再调用终结器，因为资源已经被释放  
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// disposing is never read, so an explicit Dispose and finalization both free the native
        /// request; the disposed flag turns later calls into no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (intPtrAuthorizationAdjustment != IntPtr.Zero)
                {
                    DLLProgram.DestroyAuthorizationAdjustment(intPtrAuthorizationAdjustment);
                    intPtrAuthorizationAdjustment = IntPtr.Zero;
                }
                disposed = true;
            }
        }
        ~CAuthorizationAdjustment()
        {
            Dispose(false);
        }



        /// <summary>
        /// Releases the native object through Dispose, so the handle is zeroed and the disposed flag set.
        /// </summary>
        public void DestroyAuthorizationAdjustment()
        {
            Dispose();
        }
        /// <summary>
        /// Forwards to the native parameter initialiser for this request; the wrapper itself keeps
        /// no record of whether it has been called.
        /// </summary>
        public void AuthorizationAdjustment_InitParameters()
        {
            DLLProgram.AuthorizationAdjustment_InitParameters(intPtrAuthorizationAdjustment);
        }
        /// <summary>
        /// It leaves the handle and the disposed flag untouched, so the request object itself is
        /// still freed only by Dispose or the finalizer.
        /// </summary>
        public void AuthorizationAdjustment_DestroyParameters()
        {
            DLLProgram.AuthorizationAdjustment_DestroyParameters(intPtrAuthorizationAdjustment);
        }
        /// <summary>
        /// The response arrives through func, so the caller must keep a reference to that delegate
        /// until it has been invoked, or the garbage collector may reclaim it while native code
        /// still holds it.
        /// </summary>
        public bool startAsyncExchange(ST_AuthorizationAdjustment_Callback_Func func)
        {
            return DLLProgram.AuthorizationAdjustment_startAsyncExchange(intPtrAuthorizationAdjustment, func);
        }
        /// <summary>
        /// Native code writes the identifier into the builder's buffer, so it needs enough capacity
        /// before the call; targetSN below fills its buffer the same way.
        /// </summary>
        public bool exchangeIdentification(StringBuilder strOut)
        {
            return DLLProgram.AuthorizationAdjustment_exchangeIdentification(intPtrAuthorizationAdjustment, strOut);
        }
        public bool targetSN(StringBuilder strOut)
        {
            return DLLProgram.AuthorizationAdjustment_targetSN(intPtrAuthorizationAdjustment, strOut);
        }
        /// <summary>
        /// String form of the account type; the overload taking CardAccountType3Code goes through a
        /// separate native call.
        /// </summary>
        public bool accountType(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_accountTypeByString(intPtrAuthorizationAdjustment, strIn);
        }
        /// <summary>
        /// additionalSaleData, additionalSaleData1 and additionalSaleData2 each forward to a
        /// distinct native entry point.
        /// </summary>
        public bool additionalSaleData(string strInAddtlSaleData)
        {
            return DLLProgram.AuthorizationAdjustment_additionalSaleData(intPtrAuthorizationAdjustment, strInAddtlSaleData);
        }
        public bool additionalSaleData1(string strInAddtlSaleData)
        {
            return DLLProgram.AuthorizationAdjustment_additionalSaleData1(intPtrAuthorizationAdjustment, strInAddtlSaleData);
        }
        public bool additionalSaleData2(string strInAddtlSaleData)
        {
            return DLLProgram.AuthorizationAdjustment_additionalSaleData2(intPtrAuthorizationAdjustment, strInAddtlSaleData);
        }
        public bool addressLine(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_addressLine(intPtrAuthorizationAdjustment, strIn);
        }
        public bool cardBrand(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_cardBrand(intPtrAuthorizationAdjustment, strIn);
        }
        public bool cardDataEntryMode(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_cardDataEntryModeByString(intPtrAuthorizationAdjustment, strIn);
        }
        /// <summary>
        /// Amounts such as cashback, gratuity and the requested, reversed, cumulative and total
        /// amounts are passed as strings, so any check of their number format happens on the native
        /// side.
        /// </summary>
        public bool cashback(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_cashback(intPtrAuthorizationAdjustment, strIn);
        }
        public bool cashierIdentification(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_cashierIdentification(intPtrAuthorizationAdjustment, strIn);
        }
        public bool currency(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_currencyByString(intPtrAuthorizationAdjustment, strIn);
        }
        /// <summary>
        /// Card data such as cvv2, pan, maskedPAN, the expiry date and the track fields passes
        /// through as plain strings with no checks in this wrapper.
        /// </summary>
        public bool cvv2(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_cvv2(intPtrAuthorizationAdjustment, strIn);
        }
        public bool emailAddress(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_emailAddress(intPtrAuthorizationAdjustment, strIn);
        }
        public bool expiryDate(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_expiryDate(intPtrAuthorizationAdjustment, strIn);
        }
        public bool forceOnlineFlag(bool bInFlag)
        {
            return DLLProgram.AuthorizationAdjustment_forceOnlineFlag(intPtrAuthorizationAdjustment, bInFlag);
        }
        public bool gratuity(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_gratuity(intPtrAuthorizationAdjustment, strIn);
        }
        public bool invoiceNumber(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_invoiceNumber(intPtrAuthorizationAdjustment, strIn);
        }
        public bool maskedPAN(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_maskedPAN(intPtrAuthorizationAdjustment, strIn);
        }
        public bool merchantCategoryCode(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_merchantCategoryCode(intPtrAuthorizationAdjustment, strIn);
        }
        public bool merchantIdentification(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_merchantIdentification(intPtrAuthorizationAdjustment, strIn);
        }
        public bool merchantIdentificationName(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_merchantIdentificationName(intPtrAuthorizationAdjustment, strIn);
        }
        public bool orgAuthorisationCode(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_orgAuthorisationCode(intPtrAuthorizationAdjustment, strIn);
        }
        public bool orgAuthorisationIdentification(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_orgAuthorisationIdentification(intPtrAuthorizationAdjustment, strIn);
        }
        public bool orgIssuerReferenceData(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_orgIssuerReferenceData(intPtrAuthorizationAdjustment, strIn);
        }
        public bool orgPoiIdentificationId(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_orgPoiIdentificationId(intPtrAuthorizationAdjustment, strIn);
        }
        public bool orgPoiTransactionIdentification(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_orgPoiTransactionIdentification(intPtrAuthorizationAdjustment, strIn);
        }
        public bool orgTransactionDateTime(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_orgTransactionDateTime(intPtrAuthorizationAdjustment, strIn);
        }
        public bool orgTransactionReference(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_orgTransactionReference(intPtrAuthorizationAdjustment, strIn);
        }
        public bool orgExchangeIdentification(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_orgExchangeIdentification(intPtrAuthorizationAdjustment, strIn);
        }
        public bool pan(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_pan(intPtrAuthorizationAdjustment, strIn);
        }
        /// <summary>
        /// Bool flags such as partialApproval, requiredESignFlag, runInBackground and
        /// isFullReversal pass straight to their native calls with no conversion in the wrapper.
        /// </summary>
        public bool partialApproval(bool bInFlag)
        {
            return DLLProgram.AuthorizationAdjustment_partialApproval(intPtrAuthorizationAdjustment, bInFlag);
        }
        public bool poiIdentificationId(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_poiIdentificationId(intPtrAuthorizationAdjustment, strIn);
        }
        public bool postCode(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_postCode(intPtrAuthorizationAdjustment, strIn);
        }
        public bool requestedAmount(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_requestedAmount(intPtrAuthorizationAdjustment, strIn);
        }
        public bool requiredESignFlag(bool bInFlag)
        {
            return DLLProgram.AuthorizationAdjustment_requiredESignFlag(intPtrAuthorizationAdjustment, bInFlag);
        }
        public bool runInBackground(bool bInFlag)
        {
            return DLLProgram.AuthorizationAdjustment_runInBackground(intPtrAuthorizationAdjustment, bInFlag);
        }
        public bool isFullReversal(bool bInFlag)
        {
            return DLLProgram.AuthorizationAdjustment_isFullReversal(intPtrAuthorizationAdjustment, bInFlag);
        }
        public bool reversalReason(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_reversalReason(intPtrAuthorizationAdjustment, strIn);
        }
        public bool reversedAmount(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_reversedAmount(intPtrAuthorizationAdjustment, strIn);
        }
        public bool amountQualifier(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_amountQualifierByString(intPtrAuthorizationAdjustment, strIn);
        }
        public bool cumulativeAmount(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_cumulativeAmount(intPtrAuthorizationAdjustment, strIn);
        }
        public bool tokenIdentification(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_tokenIdentification(intPtrAuthorizationAdjustment, strIn);
        }
        public bool totalAmount(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_totalAmount(intPtrAuthorizationAdjustment, strIn);
        }
        public bool track1(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_track1(intPtrAuthorizationAdjustment, strIn);
        }
        public bool track2(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_track2(intPtrAuthorizationAdjustment, strIn);
        }
        public bool track3(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_track3(intPtrAuthorizationAdjustment, strIn);
        }
        public bool transactionReference(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_transactionReference(intPtrAuthorizationAdjustment, strIn);
        }
        public bool transactionType(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_transactionTypeByString(intPtrAuthorizationAdjustment, strIn);
        }
        /// <summary>
        /// Copies the list into a 100-slot array and passes the list's count, so the native side
        /// reads only the filled slots; the rest stay at their default value. A list of 3 items
        /// fills slots 0 to 2 and sends count 3. A list of more than 100 items throws
        /// IndexOutOfRangeException before any native call, and a null list throws
        /// NullReferenceException.
        /// </summary>
        public bool addSaleItem(List<RetailerSaleItem> SaleItems)
        {
            // The size is fixed at 100 whatever the list size; valueAddedTax, fees,
            // receiptConstruct and mobilePhone below use the same bound and copy pattern.
            RetailerSaleItem[] items = new RetailerSaleItem[100];
            int count = 0;
            count = SaleItems.Count;
            for (int i = 0; i < SaleItems.Count; i++)
            {
                items[i] = SaleItems[i];
            }
            // count, not the array length of 100, tells the native side how many entries to read.
            return DLLProgram.AuthorizationAdjustment_addSaleItem(intPtrAuthorizationAdjustment, items, count);
        }
        /// <summary>
        /// Uses the same copy as addSaleItem: two tax entries fill slots 0 and 1 and send count 2,
        /// with slots 2 to 99 left at their default value.
        /// </summary>
        public bool valueAddedTax(List<DetailedAmount> taxList)
        {
            DetailedAmount[] items = new DetailedAmount[100];
            int count = 0;
            count = taxList.Count;
            for (int i = 0; i < taxList.Count; i++)
            {
                items[i] = taxList[i];
            }
            return DLLProgram.AuthorizationAdjustment_valueAddedTax(intPtrAuthorizationAdjustment, items, count);
        }
        /// <summary>
        /// Fees use the same DetailedAmount type and 100-slot copy as valueAddedTax but a different
        /// native call.
        /// </summary>
        public bool fees(List<DetailedAmount> fees)
        {
            DetailedAmount[] items = new DetailedAmount[100];
            int count = 0;
            count = fees.Count;
            for (int i = 0; i < fees.Count; i++)
            {
                items[i] = fees[i];
            }
            return DLLProgram.AuthorizationAdjustment_fees(intPtrAuthorizationAdjustment, items, count);
        }
        /// <summary>
        /// Uses the same 100-slot copy as the other list setters, holding MsgDisplayCapabilities
        /// entries.
        /// </summary>
        public bool receiptConstruct(List<MsgDisplayCapabilities> receiptConstruct)
        {
            MsgDisplayCapabilities[] items = new MsgDisplayCapabilities[100];
            int count = 0;
            count = receiptConstruct.Count;
            for (int i = 0; i < receiptConstruct.Count; i++)
            {
                items[i] = receiptConstruct[i];
            }
            return DLLProgram.AuthorizationAdjustment_receiptConstruct(intPtrAuthorizationAdjustment, items, count);
        }
        /// <summary>
        /// Uses the same copy pattern, so more than 100 phone numbers throws before the native
        /// call.
        /// </summary>
        public bool mobilePhone(List<mobilePhoneNumber> mPhoneNo)
        {
            mobilePhoneNumber[] items = new mobilePhoneNumber[100];
            int count = 0;
            count = mPhoneNo.Count;
            for (int i = 0; i < mPhoneNo.Count; i++)
            {
                items[i] = mPhoneNo[i];
            }
            return DLLProgram.AuthorizationAdjustment_mobilePhone(intPtrAuthorizationAdjustment, items, count);
        }
        
        /// <summary>
        /// This array overload passes the caller's array unchanged with nCount, so there is no
        /// 100-item limit here. nCount is what the native side is given as the entry count, so it
        /// should match the number of filled entries.
        /// </summary>
        public bool addSaleItem(RetailerSaleItem[] SaleItems, int nCount)
        {
            return DLLProgram.AuthorizationAdjustment_addSaleItem(intPtrAuthorizationAdjustment, SaleItems, nCount);
        }
        public bool valueAddedTax(DetailedAmount[] taxList, int nCount)
        {
            return DLLProgram.AuthorizationAdjustment_valueAddedTax(intPtrAuthorizationAdjustment, taxList, nCount);
        }
        public bool fees(DetailedAmount[] fees, int nCount)
        {
            return DLLProgram.AuthorizationAdjustment_fees(intPtrAuthorizationAdjustment, fees, nCount);
        }
        public bool receiptConstruct(MsgDisplayCapabilities[] receiptConstruct, int nCount)
        {
            return DLLProgram.AuthorizationAdjustment_receiptConstruct(intPtrAuthorizationAdjustment, receiptConstruct, nCount);
        }
        public bool mobilePhone(mobilePhoneNumber[] mPhoneNo, int nCount)
        {
            return DLLProgram.AuthorizationAdjustment_mobilePhone(intPtrAuthorizationAdjustment, mPhoneNo, nCount);
        }
        /// <summary>
        /// The enum overloads of currency, accountType, transactionType, amountQualifier,
        /// reconciliationType, cardDataEntryMode and attendanceContext each call a native function
        /// separate from the ByString form of the same setter, so each field has both an enum route
        /// and a string route.
        /// </summary>
        public bool currency(ISO4217ActiveCurrency Ccy)
        {
            return DLLProgram.AuthorizationAdjustment_currency(intPtrAuthorizationAdjustment,Ccy);
        }
        public bool accountType(CardAccountType3Code AcctTp)
        {
            return DLLProgram.AuthorizationAdjustment_accountType(intPtrAuthorizationAdjustment,AcctTp);
        }
        public bool transactionType(TransactionType TxTp)
        {
            return DLLProgram.AuthorizationAdjustment_transactionType(intPtrAuthorizationAdjustment,TxTp);
        }
        public bool amountQualifier(TypeOfAmount8Code AmtQlfr)
        {
            return DLLProgram.AuthorizationAdjustment_amountQualifier(intPtrAuthorizationAdjustment,AmtQlfr);
        }
        public bool reconciliationType(ReconciliationType1Code reconciliationType)
        {
            return DLLProgram.AuthorizationAdjustment_reconciliationType(intPtrAuthorizationAdjustment,reconciliationType);
        }
        public bool cardDataEntryMode(CardDataReadingCode cardDataEntryMode)
        {
            return DLLProgram.AuthorizationAdjustment_cardDataEntryMode(intPtrAuthorizationAdjustment,cardDataEntryMode);
        }
        public bool attendanceContext(AttendanceContextCode attendanceContext)
        {
            return DLLProgram.AuthorizationAdjustment_attendanceContext(intPtrAuthorizationAdjustment,attendanceContext);
        }
        /// <summary>
        /// String counterpart of the attendanceContext overload above, forwarded to the ByString
        /// native call.
        /// </summary>
        public bool attendanceContext(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_attendanceContextByString(intPtrAuthorizationAdjustment, strIn);
        }
        public bool acquireManagerPwd(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_acquireManagerPwd(intPtrAuthorizationAdjustment, strIn);
        }
        public bool additionalService(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_additionalService(intPtrAuthorizationAdjustment, strIn);
        }
        public bool accountReference(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_accountReference(intPtrAuthorizationAdjustment, strIn);
        }
        public bool reconciliationType(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_reconciliationTypeByString(intPtrAuthorizationAdjustment, strIn);
        }
        public bool acquirerIdentification(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_acquirerIdentification(intPtrAuthorizationAdjustment, strIn);
        }
        public bool poiReconciliationIdentification(string strIn)
        {
            return DLLProgram.AuthorizationAdjustment_poiReconciliationIdentification(intPtrAuthorizationAdjustment, strIn);
        }
        /// <summary>
        /// Selects the terminal by serial number. The serviceDestination and terminalOn setters
        /// below are separate native calls, and this wrapper does not stop more than one of them
        /// from being set.
        /// </summary>
        public bool terminal(string strInSn)
        {
            return DLLProgram.AuthorizationAdjustment_terminal(intPtrAuthorizationAdjustment, strInSn);
        }
        /// <summary>
        /// Sends the service id and the serial number through one native call; the one-argument
        /// overload below sends the service id alone.
        /// </summary>
        public bool serviceDestination(string strInServiceId, string strInSn)
        {
            return DLLProgram.AuthorizationAdjustment_serviceIdSNDestination(intPtrAuthorizationAdjustment, strInServiceId, strInSn);
        }
        public bool serviceDestination(string strInServiceId)
        {
            return DLLProgram.AuthorizationAdjustment_serviceDestination(intPtrAuthorizationAdjustment, strInServiceId);
        }
        /// <summary>
        /// The IP address and the port are both strings, so a port such as 8080 is passed as the
        /// text "8080".
        /// </summary>
        public bool terminalOnLan(string strInIp, string strInPort)
        {
            return DLLProgram.AuthorizationAdjustment_terminalOnLan(intPtrAuthorizationAdjustment, strInIp, strInPort);
        }
        /// <summary>
        /// terminalOnUsb and terminalOnUart both take a serial port name but call different native
        /// functions.
        /// </summary>
        public bool terminalOnUsb(string strInSerialPort)
        {
            return DLLProgram.AuthorizationAdjustment_terminalOnUsb(intPtrAuthorizationAdjustment, strInSerialPort);
        }
        public bool terminalOnUart(string strInSerialPort)
        {
            return DLLProgram.AuthorizationAdjustment_terminalOnUart(intPtrAuthorizationAdjustment, strInSerialPort);
        }
        /// <summary>
        /// This method has no access modifier, so it is private and callable only from inside this
        /// class.
        /// </summary>
        bool terminalOnBluetooth(string strInBtMac)
        {
            return DLLProgram.AuthorizationAdjustment_terminalOnBluetooth(intPtrAuthorizationAdjustment, strInBtMac);
        }
    };
}
