/*
 * Wraps one native card-authentication object behind a .NET class. The constructor asks DLLProgram
 * for a handle, and every other method passes that handle with its arguments to the matching
 * CardAuthentication entry point, returning the native bool as is. Apart from the handle and a
 * disposed flag the class holds no state, so it checks no order of calls: setters, target
 * selection and startAsyncExchange each forward immediately. List overloads first copy their items
 * into a fixed 100-slot array, while array overloads forward the caller's array and count.
 * Dispose, the finalizer and DestroyCardAuthentication all free the handle and then zero it, which
 * keeps the native destroy from running twice.
 */
using System;
namespace VeldaTec
{
    /// <summary>
    /// Holds the native handle obtained in its constructor. IDisposable lets callers free that
    /// handle at a known point instead of waiting for garbage collection.
    /// </summary>
    public class CCardAuthentication : IDisposable
    {
        /// <summary>
        /// Handle passed to every DLLProgram call in this class. Being public, it can be read or
        /// replaced from outside. IntPtr.Zero means the native object has been released, and each
        /// release path checks for it before destroying.
        /// </summary>
        public IntPtr intPtrCardAuthentication = IntPtr.Zero;
        /// <summary>
        /// Becomes true after the Dispose path has run, turning repeated Dispose calls and a later
        /// finalizer into no-ops.
        /// </summary>
        private bool disposed = false;

        public CCardAuthentication()
        {
            // The native object exists from construction onward, so setters can be called
            // immediately on a new instance.
            intPtrCardAuthentication = DLLProgram.CreateCardAuthentication();
        }
        
        public void Dispose()
        {
            Dispose(true);
        
            // Removes the object from finalization because Dispose has already freed the handle
            // and set disposed, so the finalizer would do nothing.
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Both the explicit path and the finalizer path free the handle. disposing is ignored
        /// because the class holds only the unmanaged handle, and that has to be freed on either
        /// path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (intPtrCardAuthentication != IntPtr.Zero)
                {
                    DLLProgram.DestroyCardAuthentication(intPtrCardAuthentication);
                    // Clearing the field immediately after destroy means no later path can hand
                    // the same, already freed pointer to DestroyCardAuthentication again.
                    intPtrCardAuthentication = IntPtr.Zero;
                }
                
                disposed = true;
            }
        }
        
        /// <summary>
        /// Runs when a caller forgets Dispose, so the native handle is still freed once the object
        /// is collected.
        /// </summary>
        ~CCardAuthentication()
        {
            Dispose(false);
        }

        /// <summary>
        /// Frees the handle like Dispose does, but without setting disposed or suppressing
        /// finalization. Since the field is then zero, a later Dispose or finalizer skips the
        /// native destroy and only marks the object disposed.
        /// </summary>
        public void DestroyCardAuthentication()
        {
            if (intPtrCardAuthentication != IntPtr.Zero)
            {
                DLLProgram.DestroyCardAuthentication(intPtrCardAuthentication);
                intPtrCardAuthentication = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Returns nothing, as does CardAuthentication_DestroyParameters below, so any native
        /// failure in either call goes unreported to the caller.
        /// </summary>
        public void CardAuthentication_InitParameters()
        {
            DLLProgram.CardAuthentication_InitParameters(intPtrCardAuthentication);
        }

        public void CardAuthentication_DestroyParameters()
        {
            DLLProgram.CardAuthentication_DestroyParameters(intPtrCardAuthentication);
        }

        /// <summary>
        /// Gives the callback to the native side and returns whether the native call succeeded.
        /// func is not stored in this class, so the caller has to keep the delegate referenced
        /// while the native side may still invoke it.
        /// </summary>
        public bool startAsyncExchange(ST_CardAuthentication_Callback_Func func)
        {
            return DLLProgram.CardAuthentication_startAsyncExchange(this.intPtrCardAuthentication, func);
        }

        /// <summary>
        /// The native side writes into strOut, so the builder's capacity has to be large enough for
        /// the value before the call. targetSN works the same way.
        /// </summary>
        public bool exchangeIdentification(System.Text.StringBuilder strOut)
        {
            return DLLProgram.CardAuthentication_exchangeIdentification(this.intPtrCardAuthentication, strOut);
        }

        public bool targetSN(System.Text.StringBuilder strOut)
        {
            return DLLProgram.CardAuthentication_targetSN(this.intPtrCardAuthentication, strOut);
        }

        /// <summary>
        /// String form, routed to the ByString entry point. The enum overload later in the class
        /// sends a CardAccountType3Code instead. currency, cardDataEntryMode, amountQualifier,
        /// transactionType, reconciliationType and attendanceContext each also come as a
        /// string/enum pair.
        /// </summary>
        public bool accountType(string strIn)
        {
            return DLLProgram.CardAuthentication_accountTypeByString(this.intPtrCardAuthentication, strIn);
        }

        public bool additionalSaleData(string strInAddtlSaleData)
        {
            return DLLProgram.CardAuthentication_additionalSaleData(this.intPtrCardAuthentication, strInAddtlSaleData);
        }

        public bool additionalSaleData1(string strInAddtlSaleData)
        {
            return DLLProgram.CardAuthentication_additionalSaleData1(this.intPtrCardAuthentication, strInAddtlSaleData);
        }

        public bool additionalSaleData2(string strInAddtlSaleData)
        {
            return DLLProgram.CardAuthentication_additionalSaleData2(this.intPtrCardAuthentication, strInAddtlSaleData);
        }

        public bool addressLine(string strIn)
        {
            return DLLProgram.CardAuthentication_addressLine(this.intPtrCardAuthentication, strIn);
        }

        public bool cardBrand(string strIn)
        {
            return DLLProgram.CardAuthentication_cardBrand(this.intPtrCardAuthentication, strIn);
        }

        public bool cardDataEntryMode(string strIn)
        {
            return DLLProgram.CardAuthentication_cardDataEntryModeByString(this.intPtrCardAuthentication, strIn);
        }

        public bool cashback(string strIn)
        {
            return DLLProgram.CardAuthentication_cashback(this.intPtrCardAuthentication, strIn);
        }

        public bool cashierIdentification(string strIn)
        {
            return DLLProgram.CardAuthentication_cashierIdentification(this.intPtrCardAuthentication, strIn);
        }

        public bool currency(string strIn)
        {
            return DLLProgram.CardAuthentication_currencyByString(this.intPtrCardAuthentication, strIn);
        }

        public bool cvv2(string strIn)
        {
            return DLLProgram.CardAuthentication_cvv2(this.intPtrCardAuthentication, strIn);
        }

        public bool emailAddress(string strIn)
        {
            return DLLProgram.CardAuthentication_emailAddress(this.intPtrCardAuthentication, strIn);
        }

        public bool expiryDate(string strIn)
        {
            return DLLProgram.CardAuthentication_expiryDate(this.intPtrCardAuthentication, strIn);
        }

        /// <summary>
        /// forceOnlineFlag, partialApproval, requiredESignFlag, runInBackground and isFullReversal
        /// all forward the bool as given.
        /// </summary>
        public bool forceOnlineFlag(bool bInFlag)
        {
            return DLLProgram.CardAuthentication_forceOnlineFlag(this.intPtrCardAuthentication, bInFlag);
        }

        public bool gratuity(string strIn)
        {
            return DLLProgram.CardAuthentication_gratuity(this.intPtrCardAuthentication, strIn);
        }

        public bool invoiceNumber(string strIn)
        {
            return DLLProgram.CardAuthentication_invoiceNumber(this.intPtrCardAuthentication, strIn);
        }

        public bool maskedPAN(string strIn)
        {
            return DLLProgram.CardAuthentication_maskedPAN(this.intPtrCardAuthentication, strIn);
        }

        public bool merchantCategoryCode(string strIn)
        {
            return DLLProgram.CardAuthentication_merchantCategoryCode(this.intPtrCardAuthentication, strIn);
        }

        public bool merchantIdentification(string strIn)
        {
            return DLLProgram.CardAuthentication_merchantIdentification(this.intPtrCardAuthentication, strIn);
        }

        public bool merchantIdentificationName(string strIn)
        {
            return DLLProgram.CardAuthentication_merchantIdentificationName(this.intPtrCardAuthentication, strIn);
        }

        public bool orgAuthorisationCode(string strIn)
        {
            return DLLProgram.CardAuthentication_orgAuthorisationCode(this.intPtrCardAuthentication, strIn);
        }

        public bool orgAuthorisationIdentification(string strIn)
        {
            return DLLProgram.CardAuthentication_orgAuthorisationIdentification(this.intPtrCardAuthentication, strIn);
        }

        public bool orgIssuerReferenceData(string strIn)
        {
            return DLLProgram.CardAuthentication_orgIssuerReferenceData(this.intPtrCardAuthentication, strIn);
        }

        public bool orgPoiIdentificationId(string strIn)
        {
            return DLLProgram.CardAuthentication_orgPoiIdentificationId(this.intPtrCardAuthentication, strIn);
        }

        public bool orgPoiTransactionIdentification(string strIn)
        {
            return DLLProgram.CardAuthentication_orgPoiTransactionIdentification(this.intPtrCardAuthentication, strIn);
        }

        public bool orgTransactionDateTime(string strIn)
        {
            return DLLProgram.CardAuthentication_orgTransactionDateTime(this.intPtrCardAuthentication, strIn);
        }

        public bool orgTransactionReference(string strIn)
        {
            return DLLProgram.CardAuthentication_orgTransactionReference(this.intPtrCardAuthentication, strIn);
        }

        public bool orgExchangeIdentification(string strIn)
        {
            return DLLProgram.CardAuthentication_orgExchangeIdentification(this.intPtrCardAuthentication, strIn);
        }

        public bool pan(string strIn)
        {
            return DLLProgram.CardAuthentication_pan(this.intPtrCardAuthentication, strIn);
        }

        public bool partialApproval(bool bInFlag)
        {
            return DLLProgram.CardAuthentication_partialApproval(this.intPtrCardAuthentication, bInFlag);
        }

        public bool poiIdentificationId(string strIn)
        {
            return DLLProgram.CardAuthentication_poiIdentificationId(this.intPtrCardAuthentication, strIn);
        }

        public bool postCode(string strIn)
        {
            return DLLProgram.CardAuthentication_postCode(this.intPtrCardAuthentication, strIn);
        }

        /// <summary>
        /// requestedAmount, cashback, gratuity, reversedAmount, cumulativeAmount and totalAmount
        /// accept amounts as strings. No parsing or range check happens in this class, so the text
        /// reaches the native call exactly as supplied.
        /// </summary>
        public bool requestedAmount(string strIn)
        {
            return DLLProgram.CardAuthentication_requestedAmount(this.intPtrCardAuthentication, strIn);
        }

        public bool requiredESignFlag(bool bInFlag)
        {
            return DLLProgram.CardAuthentication_requiredESignFlag(this.intPtrCardAuthentication, bInFlag);
        }

        public bool runInBackground(bool bInFlag)
        {
            return DLLProgram.CardAuthentication_runInBackground(this.intPtrCardAuthentication, bInFlag);
        }

        public bool isFullReversal(bool bInFlag)
        {
            return DLLProgram.CardAuthentication_isFullReversal(this.intPtrCardAuthentication, bInFlag);
        }

        public bool reversalReason(string strIn)
        {
            return DLLProgram.CardAuthentication_reversalReason(this.intPtrCardAuthentication, strIn);
        }

        public bool reversedAmount(string strIn)
        {
            return DLLProgram.CardAuthentication_reversedAmount(this.intPtrCardAuthentication, strIn);
        }

        public bool amountQualifier(string strIn)
        {
            return DLLProgram.CardAuthentication_amountQualifierByString(this.intPtrCardAuthentication, strIn);
        }

        public bool cumulativeAmount(string strIn)
        {
            return DLLProgram.CardAuthentication_cumulativeAmount(this.intPtrCardAuthentication, strIn);
        }

        public bool tokenIdentification(string strIn)
        {
            return DLLProgram.CardAuthentication_tokenIdentification(this.intPtrCardAuthentication, strIn);
        }

        public bool totalAmount(string strIn)
        {
            return DLLProgram.CardAuthentication_totalAmount(this.intPtrCardAuthentication, strIn);
        }

        public bool track1(string strIn)
        {
            return DLLProgram.CardAuthentication_track1(this.intPtrCardAuthentication, strIn);
        }

        public bool track2(string strIn)
        {
            return DLLProgram.CardAuthentication_track2(this.intPtrCardAuthentication, strIn);
        }

        public bool track3(string strIn)
        {
            return DLLProgram.CardAuthentication_track3(this.intPtrCardAuthentication, strIn);
        }

        public bool transactionReference(string strIn)
        {
            return DLLProgram.CardAuthentication_transactionReference(this.intPtrCardAuthentication, strIn);
        }

        public bool transactionType(string strIn)
        {
            return DLLProgram.CardAuthentication_transactionTypeByString(this.intPtrCardAuthentication, strIn);
        }

        /// <summary>
        /// The native call wants an array plus a count, so the list is copied into a new array of
        /// 100 slots. With five items, slots 0 to 4 are filled, slots 5 to 99 stay at their default
        /// value, and 5 is sent as the count. A sixth-hundred-and-first style overflow, meaning any
        /// list of more than 100 items, throws IndexOutOfRangeException inside the loop before the
        /// native call. A null list throws on the Count read.
        /// </summary>
        public bool addSaleItem(System.Collections.Generic.List<RetailerSaleItem> SaleItems)
        {
            RetailerSaleItem[] m_SaleItems = new RetailerSaleItem[100];
            Int32 intListSize = 0;
            // The count is taken from the list rather than from the array, so the native call is
            // told how many of the 100 slots carry real items.
            intListSize = SaleItems.Count;

            for (int i = 0; i < SaleItems.Count; i++)
            {
                m_SaleItems[i] = SaleItems[i];
            }
            return DLLProgram.CardAuthentication_addSaleItem(this.intPtrCardAuthentication, m_SaleItems, intListSize);
        }

        /// <summary>
        /// Uses the same 100-slot copy as addSaleItem. An empty list sends an array of 100 defaults
        /// with a count of 0, and more than 100 entries throw before reaching the native side.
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
            return DLLProgram.CardAuthentication_valueAddedTax(this.intPtrCardAuthentication, value_taxList, intListSize);
        }

        /// <summary>
        /// Uses the same copy as valueAddedTax but calls the fees entry point.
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
            return DLLProgram.CardAuthentication_fees(this.intPtrCardAuthentication, value_fees, intListSize);
        }

        /// <summary>
        /// Copies receipt entries into 100 slots the same way, with the list's Count as the count.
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
            return DLLProgram.CardAuthentication_receiptConstruct(this.intPtrCardAuthentication, value_receiptConstruct, intListSize);
        }

        /// <summary>
        /// Copies phone numbers into 100 slots the same way, so the same limit of 100 applies.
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
            return DLLProgram.CardAuthentication_mobilePhone(this.intPtrCardAuthentication, value_mPhoneNo, intListSize);
        }

        /// <summary>
        /// Array overloads forward the caller's array and nCount without copying. nCount is not
        /// compared with the array's length here, so the caller must keep it within the array.
        /// </summary>
        public bool addSaleItem(RetailerSaleItem[] SaleItems, Int32 nCount)
        {
            return DLLProgram.CardAuthentication_addSaleItem(this.intPtrCardAuthentication, SaleItems, nCount);
        }

        public bool valueAddedTax(DetailedAmount[] taxList, Int32 nCount)
        {
            return DLLProgram.CardAuthentication_valueAddedTax(this.intPtrCardAuthentication, taxList, nCount);
        }

        public bool fees(DetailedAmount[] fees, Int32 nCount)
        {
            return DLLProgram.CardAuthentication_fees(this.intPtrCardAuthentication, fees, nCount);
        }

        public bool receiptConstruct(MsgDisplayCapabilities[] receiptConstruct, Int32 nCount)
        {
            return DLLProgram.CardAuthentication_receiptConstruct(this.intPtrCardAuthentication, receiptConstruct, nCount);
        }

        public bool mobilePhone(mobilePhoneNumber[] mPhoneNo, Int32 nCount)
        {
            return DLLProgram.CardAuthentication_mobilePhone(this.intPtrCardAuthentication, mPhoneNo, nCount);
        }

        /// <summary>
        /// Enum overloads send the typed code straight to the native call, bypassing the text form
        /// taken by the ByString entry points.
        /// </summary>
        public bool currency(ISO4217ActiveCurrency Ccy)
        {
            return DLLProgram.CardAuthentication_currency(this.intPtrCardAuthentication, Ccy);
        }

        public bool accountType(CardAccountType3Code AcctTp)
        {
            return DLLProgram.CardAuthentication_accountType(this.intPtrCardAuthentication, AcctTp);
        }

        public bool transactionType(TransactionType TxTp)
        {
            return DLLProgram.CardAuthentication_transactionType(this.intPtrCardAuthentication, TxTp);
        }

        public bool amountQualifier(TypeOfAmount8Code AmtQlfr)
        {
            return DLLProgram.CardAuthentication_amountQualifier(this.intPtrCardAuthentication, AmtQlfr);
        }

        public bool reconciliationType(ReconciliationType1Code reconciliationType)
        {
            return DLLProgram.CardAuthentication_reconciliationType(this.intPtrCardAuthentication, reconciliationType);
        }

        public bool cardDataEntryMode(CardDataReadingCode cardDataEntryMode)
        {
            return DLLProgram.CardAuthentication_cardDataEntryMode(this.intPtrCardAuthentication, cardDataEntryMode);
        }

        public bool additionalService(string strIn)
        {
            return DLLProgram.CardAuthentication_additionalService(this.intPtrCardAuthentication, strIn);
        }

        public bool accountReference(string strIn)
        {
            return DLLProgram.CardAuthentication_accountReference(this.intPtrCardAuthentication, strIn);
        }

        /// <summary>
        /// Text form of reconciliationType, sent to the ByString entry point. The
        /// ReconciliationType1Code overload above sends the enum.
        /// </summary>
        public bool reconciliationType(string strIn)
        {
            return DLLProgram.CardAuthentication_reconciliationTypeByString(this.intPtrCardAuthentication, strIn);
        }

        public bool acquirerIdentification(string strIn)
        {
            return DLLProgram.CardAuthentication_acquirerIdentification(this.intPtrCardAuthentication, strIn);
        }

        public bool poiReconciliationIdentification(string strIn)
        {
            return DLLProgram.CardAuthentication_poiReconciliationIdentification(this.intPtrCardAuthentication, strIn);
        }

        public bool attendanceContext(AttendanceContextCode attendanceContext)
        {
            return DLLProgram.CardAuthentication_attendanceContext(this.intPtrCardAuthentication, attendanceContext);
        }

        public bool attendanceContext(string strIn)
        {
            return DLLProgram.CardAuthentication_attendanceContextByString(this.intPtrCardAuthentication, strIn);
        }

        public bool acquireManagerPwd(string strIn)
        {
            return DLLProgram.CardAuthentication_acquireManagerPwd(this.intPtrCardAuthentication, strIn);
        }
        #region LocalTargetSet API
        /// <summary>
        /// Target selection: each method names the way to reach the terminal, whether by serial
        /// number, service id, LAN address, USB port or UART port, and forwards it unchanged.
        /// </summary>
        public bool terminal(string strInSn)
        {
            return DLLProgram.CardAuthentication_terminal(this.intPtrCardAuthentication, strInSn);
        }

        /// <summary>
        /// With two arguments, both the service id and the serial number go to the
        /// serviceIdSNDestination entry point. With one argument, only the service id goes to the
        /// serviceDestination entry point.
        /// </summary>
        public bool serviceDestination(string strInServiceId, string strInSn)
        {
            return DLLProgram.CardAuthentication_serviceIdSNDestination(this.intPtrCardAuthentication, strInServiceId, strInSn);
        }

        public bool serviceDestination(string strInServiceId)
        {
            return DLLProgram.CardAuthentication_serviceDestination(this.intPtrCardAuthentication, strInServiceId);
        }

        /// <summary>
        /// IP and port travel as two strings. This wrapper does not parse or validate either one.
        /// </summary>
        public bool terminalOnLan(string strInIp, string strInPort)
        {
            return DLLProgram.CardAuthentication_terminalOnLan(this.intPtrCardAuthentication, strInIp, strInPort);
        }

        public bool terminalOnUsb(string strInSerialPort)
        {
            return DLLProgram.CardAuthentication_terminalOnUsb(this.intPtrCardAuthentication, strInSerialPort);
        }

        /// <summary>
        /// Takes the same port-name string as terminalOnUsb but calls the UART entry point instead
        /// of the USB one.
        /// </summary>
        public bool terminalOnUart(string strInSerialPort)
        {
            return DLLProgram.CardAuthentication_terminalOnUart(this.intPtrCardAuthentication, strInSerialPort);
        }

        private bool terminalOnBluetooth(string strInBtMac)
        {
            return DLLProgram.CardAuthentication_terminalOnBluetooth(this.intPtrCardAuthentication, strInBtMac);
        }
        #endregion //#region LocalTargetSet API

    }
}
