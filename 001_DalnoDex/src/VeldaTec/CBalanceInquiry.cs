/*
 * Wraps one native balance-inquiry object behind a .NET class. The constructor obtains a handle
 * from DLLProgram, and every other method forwards that handle plus its own arguments to the
 * matching DLLProgram entry point, returning the native bool unchanged. The wrapper keeps no state
 * besides the handle and the disposed flag, so it enforces no order of calls: each setter forwards
 * at once. Overloads that take a List copy it into a fixed 100-slot array first, while array
 * overloads pass the caller's array and count straight through. Dispose, the finalizer and
 * DestroyBalanceInquiry each release the handle and zero it, so the native object is freed once.
 */
using System;
namespace VeldaTec
{
    /// <summary>
    /// Owns the native handle created in its constructor and implements IDisposable so that handle
    /// can be released on demand rather than only at finalization.
    /// </summary>
    public class CBalanceInquiry : IDisposable
    {
        /// <summary>
        /// Native handle shared by every method below. It is public, so outside code can read or
        /// overwrite it. IntPtr.Zero marks a released handle, and every release path tests for it
        /// before calling the native destroy.
        /// </summary>
        public IntPtr intPtrBalanceInquiry = IntPtr.Zero;
        /// <summary>
        /// Set once the Dispose path has run, so a repeated Dispose or a later finalizer does
        /// nothing.
        /// </summary>
        private bool disposed = false;

        public CBalanceInquiry()
        {
            // Creates the native object at construction, so the handle is ready for the setters as
            // soon as the constructor returns.
            intPtrBalanceInquiry = DLLProgram.CreateBalanceInquiry();
        }
        
        public void Dispose()
        {
            Dispose(true);
        
            // Skips finalization: the handle is already released and disposed is set, so the
            // finalizer would find nothing left to do.
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Frees the handle on both the explicit path and the finalizer path. disposing is not
        /// consulted, because the only resource held is the unmanaged handle, which has to be freed
        /// either way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (intPtrBalanceInquiry != IntPtr.Zero)
                {
                    DLLProgram.DestroyBalanceInquiry(intPtrBalanceInquiry);
                    // Zeroing straight after the native destroy stops any later release path from
                    // passing the same pointer to DestroyBalanceInquiry a second time.
                    intPtrBalanceInquiry = IntPtr.Zero;
                }
                
                disposed = true;
            }
        }
        
        /// <summary>
        /// Covers callers that never call Dispose by freeing the native handle when the object is
        /// collected.
        /// </summary>
        ~CBalanceInquiry()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the handle the way Dispose does, but leaves disposed false and the object still
        /// finalizable. Because the handle is zeroed, a later Dispose or finalizer skips the native
        /// call and only sets disposed.
        /// </summary>
        public void DestroyBalanceInquiry()
        {
            if (intPtrBalanceInquiry != IntPtr.Zero)
            {
                DLLProgram.DestroyBalanceInquiry(intPtrBalanceInquiry);
                intPtrBalanceInquiry = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Unlike the setters, this and BalanceInquiry_DestroyParameters return nothing, so a
        /// native failure here is not visible to the caller.
        /// </summary>
        public void BalanceInquiry_InitParameters()
        {
            DLLProgram.BalanceInquiry_InitParameters(intPtrBalanceInquiry);
        }

        public void BalanceInquiry_DestroyParameters()
        {
            DLLProgram.BalanceInquiry_DestroyParameters(intPtrBalanceInquiry);
        }

        /// <summary>
        /// Passes the callback to the native side and returns its bool. The wrapper keeps no
        /// reference to func, so the caller must hold the delegate for as long as the native side
        /// may call it.
        /// </summary>
        public bool startAsyncExchange(ST_BalanceInquiry_Callback_Func func)
        {
            return DLLProgram.BalanceInquiry_startAsyncExchange(this.intPtrBalanceInquiry, func);
        }

        /// <summary>
        /// The native call writes its text into strOut, so the builder needs enough capacity for
        /// the value before the call. targetSN below follows the same pattern.
        /// </summary>
        public bool exchangeIdentification(System.Text.StringBuilder strOut)
        {
            return DLLProgram.BalanceInquiry_exchangeIdentification(this.intPtrBalanceInquiry, strOut);
        }

        public bool targetSN(System.Text.StringBuilder strOut)
        {
            return DLLProgram.BalanceInquiry_targetSN(this.intPtrBalanceInquiry, strOut);
        }

        /// <summary>
        /// Text overload that sends strIn through the ByString entry point, while the enum overload
        /// further down sends a CardAccountType3Code. currency, cardDataEntryMode, amountQualifier,
        /// transactionType, reconciliationType and attendanceContext have the same split between a
        /// string form and an enum form.
        /// </summary>
        public bool accountType(string strIn)
        {
            return DLLProgram.BalanceInquiry_accountTypeByString(this.intPtrBalanceInquiry, strIn);
        }

        public bool additionalSaleData(string strInAddtlSaleData)
        {
            return DLLProgram.BalanceInquiry_additionalSaleData(this.intPtrBalanceInquiry, strInAddtlSaleData);
        }

        public bool additionalSaleData1(string strInAddtlSaleData)
        {
            return DLLProgram.BalanceInquiry_additionalSaleData1(this.intPtrBalanceInquiry, strInAddtlSaleData);
        }

        public bool additionalSaleData2(string strInAddtlSaleData)
        {
            return DLLProgram.BalanceInquiry_additionalSaleData2(this.intPtrBalanceInquiry, strInAddtlSaleData);
        }

        public bool addressLine(string strIn)
        {
            return DLLProgram.BalanceInquiry_addressLine(this.intPtrBalanceInquiry, strIn);
        }

        public bool cardBrand(string strIn)
        {
            return DLLProgram.BalanceInquiry_cardBrand(this.intPtrBalanceInquiry, strIn);
        }

        public bool cardDataEntryMode(string strIn)
        {
            return DLLProgram.BalanceInquiry_cardDataEntryModeByString(this.intPtrBalanceInquiry, strIn);
        }

        public bool cashback(string strIn)
        {
            return DLLProgram.BalanceInquiry_cashback(this.intPtrBalanceInquiry, strIn);
        }

        public bool cashierIdentification(string strIn)
        {
            return DLLProgram.BalanceInquiry_cashierIdentification(this.intPtrBalanceInquiry, strIn);
        }

        public bool currency(string strIn)
        {
            return DLLProgram.BalanceInquiry_currencyByString(this.intPtrBalanceInquiry, strIn);
        }

        public bool cvv2(string strIn)
        {
            return DLLProgram.BalanceInquiry_cvv2(this.intPtrBalanceInquiry, strIn);
        }

        public bool emailAddress(string strIn)
        {
            return DLLProgram.BalanceInquiry_emailAddress(this.intPtrBalanceInquiry, strIn);
        }

        public bool expiryDate(string strIn)
        {
            return DLLProgram.BalanceInquiry_expiryDate(this.intPtrBalanceInquiry, strIn);
        }

        /// <summary>
        /// Flag setters such as this one, partialApproval, requiredESignFlag, runInBackground and
        /// isFullReversal pass the bool through untouched.
        /// </summary>
        public bool forceOnlineFlag(bool bInFlag)
        {
            return DLLProgram.BalanceInquiry_forceOnlineFlag(this.intPtrBalanceInquiry, bInFlag);
        }

        public bool gratuity(string strIn)
        {
            return DLLProgram.BalanceInquiry_gratuity(this.intPtrBalanceInquiry, strIn);
        }

        public bool invoiceNumber(string strIn)
        {
            return DLLProgram.BalanceInquiry_invoiceNumber(this.intPtrBalanceInquiry, strIn);
        }

        public bool maskedPAN(string strIn)
        {
            return DLLProgram.BalanceInquiry_maskedPAN(this.intPtrBalanceInquiry, strIn);
        }

        public bool merchantCategoryCode(string strIn)
        {
            return DLLProgram.BalanceInquiry_merchantCategoryCode(this.intPtrBalanceInquiry, strIn);
        }

        public bool merchantIdentification(string strIn)
        {
            return DLLProgram.BalanceInquiry_merchantIdentification(this.intPtrBalanceInquiry, strIn);
        }

        public bool merchantIdentificationName(string strIn)
        {
            return DLLProgram.BalanceInquiry_merchantIdentificationName(this.intPtrBalanceInquiry, strIn);
        }

        public bool orgAuthorisationCode(string strIn)
        {
            return DLLProgram.BalanceInquiry_orgAuthorisationCode(this.intPtrBalanceInquiry, strIn);
        }

        public bool orgAuthorisationIdentification(string strIn)
        {
            return DLLProgram.BalanceInquiry_orgAuthorisationIdentification(this.intPtrBalanceInquiry, strIn);
        }

        public bool orgIssuerReferenceData(string strIn)
        {
            return DLLProgram.BalanceInquiry_orgIssuerReferenceData(this.intPtrBalanceInquiry, strIn);
        }

        public bool orgPoiIdentificationId(string strIn)
        {
            return DLLProgram.BalanceInquiry_orgPoiIdentificationId(this.intPtrBalanceInquiry, strIn);
        }

        public bool orgPoiTransactionIdentification(string strIn)
        {
            return DLLProgram.BalanceInquiry_orgPoiTransactionIdentification(this.intPtrBalanceInquiry, strIn);
        }

        public bool orgTransactionDateTime(string strIn)
        {
            return DLLProgram.BalanceInquiry_orgTransactionDateTime(this.intPtrBalanceInquiry, strIn);
        }

        public bool orgTransactionReference(string strIn)
        {
            return DLLProgram.BalanceInquiry_orgTransactionReference(this.intPtrBalanceInquiry, strIn);
        }

        public bool orgExchangeIdentification(string strIn)
        {
            return DLLProgram.BalanceInquiry_orgExchangeIdentification(this.intPtrBalanceInquiry, strIn);
        }

        public bool pan(string strIn)
        {
            return DLLProgram.BalanceInquiry_pan(this.intPtrBalanceInquiry, strIn);
        }

        public bool partialApproval(bool bInFlag)
        {
            return DLLProgram.BalanceInquiry_partialApproval(this.intPtrBalanceInquiry, bInFlag);
        }

        public bool poiIdentificationId(string strIn)
        {
            return DLLProgram.BalanceInquiry_poiIdentificationId(this.intPtrBalanceInquiry, strIn);
        }

        public bool postCode(string strIn)
        {
            return DLLProgram.BalanceInquiry_postCode(this.intPtrBalanceInquiry, strIn);
        }

        /// <summary>
        /// Amounts here and in cashback, gratuity, reversedAmount, cumulativeAmount and totalAmount
        /// travel as strings. This wrapper does no parsing or validation, so whatever text is given
        /// reaches the native call as is.
        /// </summary>
        public bool requestedAmount(string strIn)
        {
            return DLLProgram.BalanceInquiry_requestedAmount(this.intPtrBalanceInquiry, strIn);
        }

        public bool requiredESignFlag(bool bInFlag)
        {
            return DLLProgram.BalanceInquiry_requiredESignFlag(this.intPtrBalanceInquiry, bInFlag);
        }

        public bool runInBackground(bool bInFlag)
        {
            return DLLProgram.BalanceInquiry_runInBackground(this.intPtrBalanceInquiry, bInFlag);
        }

        public bool isFullReversal(bool bInFlag)
        {
            return DLLProgram.BalanceInquiry_isFullReversal(this.intPtrBalanceInquiry, bInFlag);
        }

        public bool reversalReason(string strIn)
        {
            return DLLProgram.BalanceInquiry_reversalReason(this.intPtrBalanceInquiry, strIn);
        }

        public bool reversedAmount(string strIn)
        {
            return DLLProgram.BalanceInquiry_reversedAmount(this.intPtrBalanceInquiry, strIn);
        }

        public bool amountQualifier(string strIn)
        {
            return DLLProgram.BalanceInquiry_amountQualifierByString(this.intPtrBalanceInquiry, strIn);
        }

        public bool cumulativeAmount(string strIn)
        {
            return DLLProgram.BalanceInquiry_cumulativeAmount(this.intPtrBalanceInquiry, strIn);
        }

        public bool tokenIdentification(string strIn)
        {
            return DLLProgram.BalanceInquiry_tokenIdentification(this.intPtrBalanceInquiry, strIn);
        }

        public bool totalAmount(string strIn)
        {
            return DLLProgram.BalanceInquiry_totalAmount(this.intPtrBalanceInquiry, strIn);
        }

        public bool track1(string strIn)
        {
            return DLLProgram.BalanceInquiry_track1(this.intPtrBalanceInquiry, strIn);
        }

        public bool track2(string strIn)
        {
            return DLLProgram.BalanceInquiry_track2(this.intPtrBalanceInquiry, strIn);
        }

        public bool track3(string strIn)
        {
            return DLLProgram.BalanceInquiry_track3(this.intPtrBalanceInquiry, strIn);
        }

        public bool transactionReference(string strIn)
        {
            return DLLProgram.BalanceInquiry_transactionReference(this.intPtrBalanceInquiry, strIn);
        }

        public bool transactionType(string strIn)
        {
            return DLLProgram.BalanceInquiry_transactionTypeByString(this.intPtrBalanceInquiry, strIn);
        }

        /// <summary>
        /// Copies the list into a new 100-slot array because the native call takes an array plus a
        /// count. For example, three items fill slots 0 to 2, the other 97 stay at their default
        /// value, and 3 is passed as the count. A list longer than 100 throws
        /// IndexOutOfRangeException during the copy, before anything reaches the native side. A
        /// null list throws when Count is read.
        /// </summary>
        public bool addSaleItem(System.Collections.Generic.List<RetailerSaleItem> SaleItems)
        {
            RetailerSaleItem[] m_SaleItems = new RetailerSaleItem[100];
            Int32 intListSize = 0;
            // The count comes from the list, not from the array length, so it tells the native
            // call how many of the 100 slots were filled.
            intListSize = SaleItems.Count;

            for (int i = 0; i < SaleItems.Count; i++)
            {
                m_SaleItems[i] = SaleItems[i];
            }
            return DLLProgram.BalanceInquiry_addSaleItem(this.intPtrBalanceInquiry, m_SaleItems, intListSize);
        }

        /// <summary>
        /// Uses the same copy into 100 slots as addSaleItem. An empty list sends 100 default
        /// entries with a count of 0, and more than 100 taxes throw before the native call.
        /// </summary>
        public bool valueAddedTax(System.Collections.Generic.List<DetailedAmount> taxList)
        {
            DetailedAmount[] value_taxList = new DetailedAmount[100];
            Int32 intListSize = 0;
            intListSize = taxList.Count;

            for (int i = 0; i < taxList.Count; i++)
            {
                value_taxList[i] = taxList[i];
            }
            return DLLProgram.BalanceInquiry_valueAddedTax(this.intPtrBalanceInquiry, value_taxList, intListSize);
        }

        /// <summary>
        /// Uses the same 100-slot copy as valueAddedTax but feeds the fees entry point.
        /// </summary>
        public bool fees(System.Collections.Generic.List<DetailedAmount> fees)
        {
            DetailedAmount[] value_fees = new DetailedAmount[100];
            Int32 intListSize = 0;
            intListSize = fees.Count;

            for (int i = 0; i < fees.Count; i++)
            {
                value_fees[i] = fees[i];
            }
            return DLLProgram.BalanceInquiry_fees(this.intPtrBalanceInquiry, value_fees, intListSize);
        }

        /// <summary>
        /// Uses the same 100-slot copy for receipt entries, with the list's Count as the count.
        /// </summary>
        public bool receiptConstruct(System.Collections.Generic.List<MsgDisplayCapabilities> receiptConstruct)
        {
            MsgDisplayCapabilities[] value_receiptConstruct = new MsgDisplayCapabilities[100];
            Int32 intListSize = 0;
            intListSize = receiptConstruct.Count;

            for (int i = 0; i < receiptConstruct.Count; i++)
            {
                value_receiptConstruct[i] = receiptConstruct[i];
            }
            return DLLProgram.BalanceInquiry_receiptConstruct(this.intPtrBalanceInquiry, value_receiptConstruct, intListSize);
        }

        /// <summary>
        /// Uses the same 100-slot copy for phone numbers. The 100-entry limit holds here as well.
        /// </summary>
        public bool mobilePhone(System.Collections.Generic.List<mobilePhoneNumber> mPhoneNo)
        {
            mobilePhoneNumber[] value_mPhoneNo = new mobilePhoneNumber[100];
            Int32 intListSize = 0;
            intListSize = mPhoneNo.Count;

            for (int i = 0; i < mPhoneNo.Count; i++)
            {
                value_mPhoneNo[i] = mPhoneNo[i];
            }
            return DLLProgram.BalanceInquiry_mobilePhone(this.intPtrBalanceInquiry, value_mPhoneNo, intListSize);
        }

        /// <summary>
        /// Array overloads skip the copy and hand the caller's array and nCount straight to the
        /// native call. nCount is not compared with the array length here, so the caller has to
        /// keep it within the array.
        /// </summary>
        public bool addSaleItem(RetailerSaleItem[] SaleItems, Int32 nCount)
        {
            return DLLProgram.BalanceInquiry_addSaleItem(this.intPtrBalanceInquiry, SaleItems, nCount);
        }

        public bool valueAddedTax(DetailedAmount[] taxList, Int32 nCount)
        {
            return DLLProgram.BalanceInquiry_valueAddedTax(this.intPtrBalanceInquiry, taxList, nCount);
        }

        public bool fees(DetailedAmount[] fees, Int32 nCount)
        {
            return DLLProgram.BalanceInquiry_fees(this.intPtrBalanceInquiry, fees, nCount);
        }

        public bool receiptConstruct(MsgDisplayCapabilities[] receiptConstruct, Int32 nCount)
        {
            return DLLProgram.BalanceInquiry_receiptConstruct(this.intPtrBalanceInquiry, receiptConstruct, nCount);
        }

        public bool mobilePhone(mobilePhoneNumber[] mPhoneNo, Int32 nCount)
        {
            return DLLProgram.BalanceInquiry_mobilePhone(this.intPtrBalanceInquiry, mPhoneNo, nCount);
        }

        /// <summary>
        /// Enum overloads pass the typed code directly instead of the text form used by the
        /// ByString entry points.
        /// </summary>
        public bool currency(ISO4217ActiveCurrency Ccy)
        {
            return DLLProgram.BalanceInquiry_currency(this.intPtrBalanceInquiry, Ccy);
        }

        public bool accountType(CardAccountType3Code AcctTp)
        {
            return DLLProgram.BalanceInquiry_accountType(this.intPtrBalanceInquiry, AcctTp);
        }

        public bool transactionType(TransactionType TxTp)
        {
            return DLLProgram.BalanceInquiry_transactionType(this.intPtrBalanceInquiry, TxTp);
        }

        public bool amountQualifier(TypeOfAmount8Code AmtQlfr)
        {
            return DLLProgram.BalanceInquiry_amountQualifier(this.intPtrBalanceInquiry, AmtQlfr);
        }

        public bool reconciliationType(ReconciliationType1Code reconciliationType)
        {
            return DLLProgram.BalanceInquiry_reconciliationType(this.intPtrBalanceInquiry, reconciliationType);
        }

        public bool cardDataEntryMode(CardDataReadingCode cardDataEntryMode)
        {
            return DLLProgram.BalanceInquiry_cardDataEntryMode(this.intPtrBalanceInquiry, cardDataEntryMode);
        }

        public bool attendanceContext(AttendanceContextCode attendanceContext)
        {
            return DLLProgram.BalanceInquiry_attendanceContext(this.intPtrBalanceInquiry, attendanceContext);
        }

        public bool attendanceContext(string strIn)
        {
            return DLLProgram.BalanceInquiry_attendanceContextByString(this.intPtrBalanceInquiry, strIn);
        }

        public bool acquireManagerPwd(string strIn)
        {
            return DLLProgram.BalanceInquiry_acquireManagerPwd(this.intPtrBalanceInquiry, strIn);
        }

        public bool additionalService(string strIn)
        {
            return DLLProgram.BalanceInquiry_additionalService(this.intPtrBalanceInquiry, strIn);
        }

        public bool accountReference(string strIn)
        {
            return DLLProgram.BalanceInquiry_accountReference(this.intPtrBalanceInquiry, strIn);
        }

        public bool reconciliationType(string strIn)
        {
            return DLLProgram.BalanceInquiry_reconciliationTypeByString(this.intPtrBalanceInquiry, strIn);
        }

        public bool acquirerIdentification(string strIn)
        {
            return DLLProgram.BalanceInquiry_acquirerIdentification(this.intPtrBalanceInquiry, strIn);
        }

        public bool poiReconciliationIdentification(string strIn)
        {
            return DLLProgram.BalanceInquiry_poiReconciliationIdentification(this.intPtrBalanceInquiry, strIn);
        }
        #region LocalTargetSet API
        /// <summary>
        /// Target selection: each method here says how to reach the terminal, whether by serial
        /// number, service id, LAN address, USB port or UART port, and forwards that value
        /// unchanged.
        /// </summary>
        public bool terminal(string strInSn)
        {
            return DLLProgram.BalanceInquiry_terminal(this.intPtrBalanceInquiry, strInSn);
        }

        /// <summary>
        /// The two-argument overload calls the serviceIdSNDestination entry point with both the
        /// service id and the serial number. The one-argument form below sends only the service id,
        /// to a different entry point.
        /// </summary>
        public bool serviceDestination(string strInServiceId, string strInSn)
        {
            return DLLProgram.BalanceInquiry_serviceIdSNDestination(this.intPtrBalanceInquiry, strInServiceId, strInSn);
        }

        public bool serviceDestination(string strInServiceId)
        {
            return DLLProgram.BalanceInquiry_serviceDestination(this.intPtrBalanceInquiry, strInServiceId);
        }

        /// <summary>
        /// The IP address and port are both passed as strings, and nothing here parses or checks
        /// them.
        /// </summary>
        public bool terminalOnLan(string strInIp, string strInPort)
        {
            return DLLProgram.BalanceInquiry_terminalOnLan(this.intPtrBalanceInquiry, strInIp, strInPort);
        }

        public bool terminalOnUsb(string strInSerialPort)
        {
            return DLLProgram.BalanceInquiry_terminalOnUsb(this.intPtrBalanceInquiry, strInSerialPort);
        }

        /// <summary>
        /// The UART and USB variants take the same kind of port-name string but call different
        /// native entry points.
        /// </summary>
        public bool terminalOnUart(string strInSerialPort)
        {
            return DLLProgram.BalanceInquiry_terminalOnUart(this.intPtrBalanceInquiry, strInSerialPort);
        }

        private bool terminalOnBluetooth(string strInBtMac)
        {
            return DLLProgram.BalanceInquiry_terminalOnBluetooth(this.intPtrBalanceInquiry, strInBtMac);
        }
        #endregion //#region LocalTargetSet API

    }
}
