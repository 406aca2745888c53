/*
 * Wraps two native request objects, a sale and a pre-authorisation, each held as an opaque IntPtr
 * handle. DLLProgram creates the handle in the constructor and destroys it on Dispose or
 * finalization. Every setter forwards its argument with the handle to the DLLProgram entry point
 * of the matching name and returns that call's bool unchanged, so only the native side decides
 * what counts as success. A caller creates a wrapper, sets fields and a terminal connection, then
 * calls startAsyncExchange with a callback delegate. CPreAuth mirrors CPayment member for member,
 * routing to PreAuth_ entry points where CPayment uses Payment_ ones.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace VeldaTec
{
    public partial class DLLProgram
    {

    }

    /// <summary>
    /// Owns one native payment handle for its whole lifetime. Apart from that handle and the
    /// disposed flag, this object keeps no request data: every value set through it goes straight
    /// across to the native object behind intPtrPayment.
    /// </summary>
    public class CPayment
    {
        /// <summary>
        /// Set by DLLProgram.CreatePayment in the constructor, which replaces the zero from this
        /// initializer. Dispose resets it to IntPtr.Zero, and every forwarder called after that
        /// passes the zero handle to DLLProgram.
        /// </summary>
        public IntPtr intPtrPayment = new IntPtr();
        /// <summary>
        /// Makes Dispose(bool) run the release at most once, whether Dispose is called several
        /// times or the finalizer runs after an explicit Dispose.
        /// </summary>
        private bool disposed = false;
        public CPayment()
        {
            // If CreatePayment yields IntPtr.Zero, the zero is stored as is, and Dispose later
            // sees it and skips the native destroy.
            intPtrPayment = DLLProgram.CreatePayment();
        }

        /// <summary>
        /// Deterministic release: frees the native object now instead of waiting for garbage
        /// collection.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Once the handle is freed, the finalizer has nothing left to do, so it is suppressed
            // to avoid running the finalization queue for this instance.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shared release path for Dispose and the finalizer. The disposing argument is not
        /// consulted, because the only resource is the native handle, and it has to be freed on
        /// both paths.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Skips the native call when there is no handle, for example when CreatePayment
                // returned zero.
                if (intPtrPayment != IntPtr.Zero)
                {
                    DLLProgram.DestroyPayment(intPtrPayment);
                    // Zeroing the field means any member called after disposal hands IntPtr.Zero
                    // to DLLProgram rather than the address of a freed native object.
                    intPtrPayment = IntPtr.Zero;
                }

                disposed = true;
            }
        }

        /// <summary>
        /// Fallback for wrappers that are never disposed. It frees the native object when the GC
        /// finalizes this instance, on the finalizer thread.
        /// </summary>
        ~CPayment()
        {
            Dispose(false);
        }

        public void DestroyPayment()
        {
            DLLProgram.DestroyPayment(this.intPtrPayment);
            this.intPtrPayment = IntPtr.Zero;
        }

        /// <summary>
        /// Forwards to Payment_InitParameters on this handle. Payment_DestroyParameters below is
        /// its counterpart, and neither changes the wrapper's own fields.
        /// </summary>
        public void Payment_InitParameters()
        {
            DLLProgram.Payment_InitParameters(this.intPtrPayment);
        }

        public void Payment_DestroyParameters()
        {
            DLLProgram.Payment_DestroyParameters(this.intPtrPayment);
        }

        /// <summary>
        /// Launches the exchange for everything set on this handle and returns the bool from the
        /// native start call. func goes through unchanged as the native callback, typed as
        /// ST_Payment_Callback_Func.
        /// </summary>
        public bool startAsyncExchange(ST_Payment_Callback_Func func)
        {
            return VeldaTec.DLLProgram.Payment_startAsyncExchange(this.intPtrPayment, func);
        }

        /// <summary>
        /// Unlike the setters, this and targetSN read data back: the value arrives in the caller's
        /// strOut StringBuilder, and the bool reports whether the native call succeeded.
        /// </summary>
        public bool exchangeIdentification(StringBuilder strOut)
        {
            return VeldaTec.DLLProgram.Payment_exchangeIdentification(this.intPtrPayment, strOut);
        }

        public bool targetSN(StringBuilder strOut)
        {
            return VeldaTec.DLLProgram.Payment_targetSN(this.intPtrPayment, strOut);
        }

        /// <summary>
        /// String form, routed to Payment_accountTypeByString. The typed overload taking
        /// CardAccountType3Code further down calls Payment_accountType instead.
        /// </summary>
        public bool accountType(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_accountTypeByString(this.intPtrPayment, strIn);
        }

        /// <summary>
        /// additionalSaleData, additionalSaleData1 and additionalSaleData2 each call their own
        /// entry point, so this wrapper never copies a value given to one of them into the others.
        /// </summary>
        public bool additionalSaleData(string strInAddtlSaleData)
        {
            return VeldaTec.DLLProgram.Payment_additionalSaleData(this.intPtrPayment, strInAddtlSaleData);
        }

        public bool additionalSaleData1(string strInAddtlSaleData)
        {
            return VeldaTec.DLLProgram.Payment_additionalSaleData1(this.intPtrPayment, strInAddtlSaleData);
        }

        public bool additionalSaleData2(string strInAddtlSaleData)
        {
            return VeldaTec.DLLProgram.Payment_additionalSaleData2(this.intPtrPayment, strInAddtlSaleData);
        }

        public bool addressLine(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_addressLine(this.intPtrPayment, strIn);
        }

        public bool cardBrand(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_cardBrand(this.intPtrPayment, strIn);
        }

        /// <summary>
        /// String form of the entry mode, sent to the ByString entry point. The CardDataReadingCode
        /// overload below takes the typed value.
        /// </summary>
        public bool cardDataEntryMode(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_cardDataEntryModeByString(this.intPtrPayment, strIn);
        }

        /// <summary>
        /// Amounts here and in gratuity, requestedAmount, reversedAmount, cumulativeAmount and
        /// totalAmount are strings. The wrapper does no parsing or formatting, so decimal places
        /// and separators reach the native side exactly as given.
        /// </summary>
        public bool cashback(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_cashback(this.intPtrPayment, strIn);
        }

        public bool cashierIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_cashierIdentification(this.intPtrPayment, strIn);
        }

        /// <summary>
        /// Currency as text, sent to Payment_currencyByString. The ISO4217ActiveCurrency overload
        /// below sends a typed value to Payment_currency.
        /// </summary>
        public bool currency(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_currencyByString(this.intPtrPayment, strIn);
        }

        public bool cvv2(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_cvv2(this.intPtrPayment, strIn);
        }

        public bool emailAddress(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_emailAddress(this.intPtrPayment, strIn);
        }

        public bool expiryDate(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_expiryDate(this.intPtrPayment, strIn);
        }

        /// <summary>
        /// Bool flags such as this one, partialApproval, requiredESignFlag, runInBackground and
        /// isFullReversal are forwarded unchanged. Each call returns its own native success bool,
        /// separate from the flag value.
        /// </summary>
        public bool forceOnlineFlag(bool bInFlag)
        {
            return VeldaTec.DLLProgram.Payment_forceOnlineFlag(this.intPtrPayment, bInFlag);
        }

        public bool gratuity(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_gratuity(this.intPtrPayment, strIn);
        }

        public bool invoiceNumber(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_invoiceNumber(this.intPtrPayment, strIn);
        }

        /// <summary>
        /// maskedPAN and pan are separate fields with separate entry points, and the wrapper does
        /// not derive one from the other.
        /// </summary>
        public bool maskedPAN(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_maskedPAN(this.intPtrPayment, strIn);
        }

        public bool merchantCategoryCode(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_merchantCategoryCode(this.intPtrPayment, strIn);
        }

        public bool merchantIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_merchantIdentification(this.intPtrPayment, strIn);
        }

        public bool merchantIdentificationName(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_merchantIdentificationName(this.intPtrPayment, strIn);
        }

        /// <summary>
        /// The org* setters each forward one string to the same-named native field, unchanged and
        /// without checks.
        /// </summary>
        public bool orgAuthorisationCode(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_orgAuthorisationCode(this.intPtrPayment, strIn);
        }

        public bool orgAuthorisationIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_orgAuthorisationIdentification(this.intPtrPayment, strIn);
        }

        public bool orgIssuerReferenceData(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_orgIssuerReferenceData(this.intPtrPayment, strIn);
        }

        public bool orgPoiIdentificationId(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_orgPoiIdentificationId(this.intPtrPayment, strIn);
        }

        public bool orgPoiTransactionIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_orgPoiTransactionIdentification(this.intPtrPayment, strIn);
        }

        public bool orgTransactionDateTime(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_orgTransactionDateTime(this.intPtrPayment, strIn);
        }

        public bool orgTransactionReference(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_orgTransactionReference(this.intPtrPayment, strIn);
        }

        public bool orgExchangeIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_orgExchangeIdentification(this.intPtrPayment, strIn);
        }

        public bool pan(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_pan(this.intPtrPayment, strIn);
        }

        public bool partialApproval(bool bInFlag)
        {
            return VeldaTec.DLLProgram.Payment_partialApproval(this.intPtrPayment, bInFlag);
        }

        public bool poiIdentificationId(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_poiIdentificationId(this.intPtrPayment, strIn);
        }

        public bool postCode(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_postCode(this.intPtrPayment, strIn);
        }

        /// <summary>
        /// Example: passing "12.50" hands the native side the characters 1, 2, ., 5, 0. Nothing
        /// here converts the text to a number or checks it.
        /// </summary>
        public bool requestedAmount(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_requestedAmount(this.intPtrPayment, strIn);
        }

        public bool requiredESignFlag(bool bInFlag)
        {
            return VeldaTec.DLLProgram.Payment_requiredESignFlag(this.intPtrPayment, bInFlag);
        }

        public bool runInBackground(bool bInFlag)
        {
            return VeldaTec.DLLProgram.Payment_runInBackground(this.intPtrPayment, bInFlag);
        }

        public bool isFullReversal(bool bInFlag)
        {
            return VeldaTec.DLLProgram.Payment_isFullReversal(this.intPtrPayment, bInFlag);
        }

        public bool reversalReason(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_reversalReason(this.intPtrPayment, strIn);
        }

        public bool reversedAmount(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_reversedAmount(this.intPtrPayment, strIn);
        }

        public bool amountQualifier(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_amountQualifierByString(this.intPtrPayment, strIn);
        }

        public bool cumulativeAmount(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_cumulativeAmount(this.intPtrPayment, strIn);
        }

        public bool tokenIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_tokenIdentification(this.intPtrPayment, strIn);
        }

        public bool totalAmount(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_totalAmount(this.intPtrPayment, strIn);
        }

        public bool track1(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_track1(this.intPtrPayment, strIn);
        }

        public bool track2(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_track2(this.intPtrPayment, strIn);
        }

        public bool track3(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_track3(this.intPtrPayment, strIn);
        }

        public bool transactionReference(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_transactionReference(this.intPtrPayment, strIn);
        }

        /// <summary>
        /// Text form of the transaction type. The TransactionType overload below goes to
        /// Payment_transactionType.
        /// </summary>
        public bool transactionType(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_transactionTypeByString(this.intPtrPayment, strIn);
        }

        /// <summary>
        /// Copies the list into a fresh 100-slot array and passes the list's Count as nCount, so
        /// slots from nCount up to 99 keep their default value. Example: 3 items fill temp[0] to
        /// temp[2], and nCount is 3. A list of more than 100 items throws IndexOutOfRangeException
        /// in the loop before any native call, and a null list throws NullReferenceException.
        /// </summary>
        public bool addSaleItem(List<RetailerSaleItem> SaleItems)
        {
            // The 100-element size is the largest list this overload accepts.
            RetailerSaleItem[] temp = new RetailerSaleItem[100];
            int nCount = 0;

            // nCount, not the array length of 100, tells the native side how many entries are
            // filled.
            nCount = SaleItems.Count;
            for (int i = 0; i < SaleItems.Count; i++)
            {
                temp[i] = SaleItems[i];
            }
            return DLLProgram.Payment_addSaleItem(this.intPtrPayment, temp, nCount);
        }

        /// <summary>
        /// Same copy into a 100-slot array as addSaleItem, for tax amounts. An empty list still
        /// passes the whole array, with nCount 0.
        /// </summary>
        public bool valueAddedTax(List<VeldaTec.DetailedAmount> taxList)
        {
            VeldaTec.DetailedAmount[] temp = new VeldaTec.DetailedAmount[100];
            int nCount = 0;

            nCount = taxList.Count;
            for (int i = 0; i < taxList.Count; i++)
            {
                temp[i] = taxList[i];
            }
            return VeldaTec.DLLProgram.Payment_valueAddedTax(this.intPtrPayment, temp, nCount);
        }

        /// <summary>
        /// Same 100-slot copy for fee amounts. The parameter shares its name with the method, which
        /// is legal in C#, and inside the body fees refers to the list.
        /// </summary>
        public bool fees(List<VeldaTec.DetailedAmount> fees)
        {
            VeldaTec.DetailedAmount[] temp = new VeldaTec.DetailedAmount[100];
            int nCount = 0;

            nCount = fees.Count;
            for (int i = 0; i < fees.Count; i++)
            {
                temp[i] = fees[i];
            }
            return VeldaTec.DLLProgram.Payment_fees(this.intPtrPayment, temp, nCount);
        }

        /// <summary>
        /// Same 100-slot copy for receipt construction entries, with nCount taken from the list's
        /// Count.
        /// </summary>
        public bool receiptConstruct(List<VeldaTec.MsgDisplayCapabilities> receiptConstruct)
        {
            VeldaTec.MsgDisplayCapabilities[] temp = new VeldaTec.MsgDisplayCapabilities[100];
            int nCount = 0;

            nCount = receiptConstruct.Count;
            for (int i = 0; i < receiptConstruct.Count; i++)
            {
                temp[i] = receiptConstruct[i];
            }
            return DLLProgram.Payment_receiptConstruct(this.intPtrPayment, temp, nCount);
        }

        /// <summary>
        /// Same 100-slot copy for phone numbers. More than 100 entries throws before the native
        /// call.
        /// </summary>
        public bool mobilePhone(List<mobilePhoneNumber> mPhoneNo)
        {
            mobilePhoneNumber[] temp = new mobilePhoneNumber[100];
            int nCount = 0;

            nCount = mPhoneNo.Count;
            for (int i = 0; i < mPhoneNo.Count; i++)
            {
                temp[i] = mPhoneNo[i];
            }
            return DLLProgram.Payment_mobilePhone(this.intPtrPayment, temp, nCount);
        }

        /// <summary>
        /// Array overload without a copy. The caller's array and nCount go straight to the native
        /// call, nCount is not checked against the array's length, and the 100-item cap of the List
        /// overload does not apply.
        /// </summary>
        public bool addSaleItem(RetailerSaleItem[] SaleItems, int nCount)
        {
            return DLLProgram.Payment_addSaleItem(this.intPtrPayment, SaleItems, nCount);
        }

        /// <summary>
        /// Direct array form of valueAddedTax, which bypasses the 100-slot copy.
        /// </summary>
        public bool valueAddedTax(DetailedAmount[] taxList, int nCount)
        {
            return VeldaTec.DLLProgram.Payment_valueAddedTax(this.intPtrPayment, taxList, nCount);
        }

        public bool fees(DetailedAmount[] fees, int nCount)
        {
            return VeldaTec.DLLProgram.Payment_fees(this.intPtrPayment, fees, nCount);
        }

        public bool receiptConstruct(MsgDisplayCapabilities[] receiptConstruct, int nCount)
        {
            return DLLProgram.Payment_receiptConstruct(this.intPtrPayment, receiptConstruct, nCount);
        }

        public bool mobilePhone(mobilePhoneNumber[] mPhoneNo, int nCount)
        {
            return VeldaTec.DLLProgram.Payment_mobilePhone(this.intPtrPayment, mPhoneNo, nCount);
        }

        /// <summary>
        /// The typed overloads from here to attendanceContext take enum values instead of text and
        /// call entry points without the ByString suffix.
        /// </summary>
        public bool currency(ISO4217ActiveCurrency Ccy)
        {
            return VeldaTec.DLLProgram.Payment_currency(this.intPtrPayment, Ccy);
        }

        public bool accountType(CardAccountType3Code AcctTp)
        {
            return VeldaTec.DLLProgram.Payment_accountType(this.intPtrPayment, AcctTp);
        }

        public bool transactionType(TransactionType TxTp)
        {
            return VeldaTec.DLLProgram.Payment_transactionType(this.intPtrPayment, TxTp);
        }

        public bool amountQualifier(TypeOfAmount8Code AmtQlfr)
        {
            return VeldaTec.DLLProgram.Payment_amountQualifier(this.intPtrPayment, AmtQlfr);
        }

        /// <summary>
        /// Enum form. The string form further down goes to Payment_reconciliationTypeByString.
        /// </summary>
        public bool reconciliationType(ReconciliationType1Code reconciliationType)
        {
            return VeldaTec.DLLProgram.Payment_reconciliationType(this.intPtrPayment, reconciliationType);
        }

        public bool cardDataEntryMode(CardDataReadingCode cardDataEntryMode)
        {
            return VeldaTec.DLLProgram.Payment_cardDataEntryMode(this.intPtrPayment, cardDataEntryMode);
        }

        public bool attendanceContext(AttendanceContextCode attendanceContext)
        {
            return VeldaTec.DLLProgram.Payment_attendanceContext(this.intPtrPayment, attendanceContext);
        }

        /// <summary>
        /// Text form of attendanceContext, the pair of the AttendanceContextCode overload above.
        /// </summary>
        public bool attendanceContext(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_attendanceContextByString(this.intPtrPayment, strIn);
        }

        /// <summary>
        /// The password passes as an ordinary managed string straight to the native call.
        /// </summary>
        public bool acquireManagerPwd(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_acquireManagerPwd(this.intPtrPayment, strIn);
        }

        public bool additionalService(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_additionalService(this.intPtrPayment, strIn);
        }

        public bool accountReference(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_accountReference(this.intPtrPayment, strIn);
        }

        public bool reconciliationType(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_reconciliationTypeByString(this.intPtrPayment, strIn);
        }

        public bool acquirerIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_acquirerIdentification(this.intPtrPayment, strIn);
        }

        public bool poiReconciliationIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.Payment_poiReconciliationIdentification(this.intPtrPayment, strIn);
        }

        /// <summary>
        /// Takes only a serial-number string, while the terminalOn* methods take connection
        /// details: an IP and port, or a serial port name.
        /// </summary>
        public bool terminal(string strInSn)
        {
            return VeldaTec.DLLProgram.Payment_terminal(this.intPtrPayment, strInSn);
        }

        /// <summary>
        /// The two-argument form calls Payment_serviceIdSNDestination with a service id and a
        /// serial number. The one-argument overload below calls Payment_serviceDestination with the
        /// service id alone.
        /// </summary>
        public bool serviceDestination(string strInServiceId, string strInSn)
        {
            return VeldaTec.DLLProgram.Payment_serviceIdSNDestination(this.intPtrPayment, strInServiceId, strInSn);
        }

        public bool serviceDestination(string strInServiceId)
        {
            return VeldaTec.DLLProgram.Payment_serviceDestination(this.intPtrPayment, strInServiceId);
        }

        /// <summary>
        /// Both the address and the port are strings, so the port is not parsed or range-checked
        /// here.
        /// </summary>
        public bool terminalOnLan(string strInIp, string strInPort)
        {
            return VeldaTec.DLLProgram.Payment_terminalOnLan(this.intPtrPayment, strInIp, strInPort);
        }

        /// <summary>
        /// USB and UART both take a serial port name but call separate entry points, so the same
        /// port string can be sent with either transport depending on which method is used.
        /// </summary>
        public bool terminalOnUsb(string strInSerialPort)
        {
            return VeldaTec.DLLProgram.Payment_terminalOnUsb(this.intPtrPayment, strInSerialPort);
        }

        public bool terminalOnUart(string strInSerialPort)
        {
            return VeldaTec.DLLProgram.Payment_terminalOnUart(this.intPtrPayment, strInSerialPort);
        }


        /// <summary>
        /// Has no access modifier, so it is private to CPayment. It sends a Bluetooth MAC string to
        /// Payment_terminalOnBluetooth.
        /// </summary>
        bool terminalOnBluetooth(string strInBtMac)
        {
            return VeldaTec.DLLProgram.Payment_terminalOnBluetooth(this.intPtrPayment, strInBtMac);
        }
    }

    /// <summary>
    /// Same handle lifecycle and forwarding as CPayment, but over a native object from
    /// DLLProgram.CreatePreAuth. Every member calls the PreAuth_ entry point of the same name, so a
    /// pre-auth handle is never mixed with the Payment_ calls.
    /// </summary>
    public class CPreAuth
    {
        /// <summary>
        /// Handle from CreatePreAuth, reset to IntPtr.Zero once Dispose has released it through
        /// DestroyPreAuth.
        /// </summary>
        public IntPtr intPtrPreAuth = new IntPtr();
        /// <summary>
        /// Guards Dispose(bool) so DestroyPreAuth runs at most once through the dispose and
        /// finalizer paths.
        /// </summary>
        private bool disposed = false;
        public CPreAuth()
        {
            // A zero handle from CreatePreAuth is kept as is, and Dispose then skips the native
            // destroy.
            intPtrPreAuth = DLLProgram.CreatePreAuth();
        }

        /// <summary>
        /// Frees the native pre-auth object now and suppresses the finalizer, which would find
        /// nothing left to free.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing argument is ignored, because the native handle has to be freed on both the
        /// Dispose and finalizer paths.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (intPtrPreAuth != IntPtr.Zero)
                {
                    DLLProgram.DestroyPreAuth(intPtrPreAuth);
                    // After this line, later calls on the wrapper pass IntPtr.Zero rather than the
                    // address of a freed object.
                    intPtrPreAuth = IntPtr.Zero;
                }

                disposed = true;
            }
        }

        /// <summary>
        /// Frees the native pre-auth object during finalization for instances that were never
        /// disposed.
        /// </summary>
        ~CPreAuth()
        {
            Dispose(false);
        }
        public void DestroyPreAuth()
        {
            DLLProgram.DestroyPreAuth(this.intPtrPreAuth);
            this.intPtrPreAuth = IntPtr.Zero;
        }

        /// <summary>
        /// Forwards to PreAuth_InitParameters on this handle, with PreAuth_DestroyParameters as its
        /// counterpart.
        /// </summary>
        public void PreAuth_InitParameters()
        {
            DLLProgram.PreAuth_InitParameters(this.intPtrPreAuth);
        }

        public void PreAuth_DestroyParameters()
        {
            DLLProgram.PreAuth_DestroyParameters(this.intPtrPreAuth);
        }

        /// <summary>
        /// Takes ST_PreAuth_Callback_Func, a different delegate type from the one CPayment uses,
        /// and passes it unchanged to PreAuth_startAsyncExchange.
        /// </summary>
        public bool startAsyncExchange(ST_PreAuth_Callback_Func func)
        {
            return DLLProgram.PreAuth_startAsyncExchange(this.intPtrPreAuth, func);
        }

        /// <summary>
        /// Reads a value back into the caller's StringBuilder, like targetSN below. The bool
        /// reports whether the native call succeeded.
        /// </summary>
        public bool exchangeIdentification(StringBuilder strOut)
        {
            return VeldaTec.DLLProgram.PreAuth_exchangeIdentification(this.intPtrPreAuth, strOut);
        }

        public bool targetSN(StringBuilder strOut)
        {
            return VeldaTec.DLLProgram.PreAuth_targetSN(this.intPtrPreAuth, strOut);
        }

        /// <summary>
        /// Text form, sent to PreAuth_accountTypeByString. The CardAccountType3Code overload calls
        /// PreAuth_accountType.
        /// </summary>
        public bool accountType(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_accountTypeByString(this.intPtrPreAuth, strIn);
        }

        /// <summary>
        /// Each of the three additionalSaleData variants calls its own PreAuth_ entry point.
        /// </summary>
        public bool additionalSaleData(string strInAddtlSaleData)
        {
            return VeldaTec.DLLProgram.PreAuth_additionalSaleData(this.intPtrPreAuth, strInAddtlSaleData);
        }

        public bool additionalSaleData1(string strInAddtlSaleData)
        {
            return VeldaTec.DLLProgram.PreAuth_additionalSaleData1(this.intPtrPreAuth, strInAddtlSaleData);
        }

        public bool additionalSaleData2(string strInAddtlSaleData)
        {
            return VeldaTec.DLLProgram.PreAuth_additionalSaleData2(this.intPtrPreAuth, strInAddtlSaleData);
        }

        public bool addressLine(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_addressLine(this.intPtrPreAuth, strIn);
        }

        public bool cardBrand(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_cardBrand(this.intPtrPreAuth, strIn);
        }

        public bool cardDataEntryMode(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_cardDataEntryModeByString(this.intPtrPreAuth, strIn);
        }

        public bool cashback(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_cashback(this.intPtrPreAuth, strIn);
        }

        public bool cashierIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_cashierIdentification(this.intPtrPreAuth, strIn);
        }

        /// <summary>
        /// Text currency for the ByString entry point. The ISO4217ActiveCurrency overload sends the
        /// typed value.
        /// </summary>
        public bool currency(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_currencyByString(this.intPtrPreAuth, strIn);
        }

        public bool cvv2(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_cvv2(this.intPtrPreAuth, strIn);
        }

        public bool emailAddress(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_emailAddress(this.intPtrPreAuth, strIn);
        }

        public bool expiryDate(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_expiryDate(this.intPtrPreAuth, strIn);
        }

        /// <summary>
        /// The flag is forwarded unchanged, and the return value is the native call's success, not
        /// the flag.
        /// </summary>
        public bool forceOnlineFlag(bool bInFlag)
        {
            return VeldaTec.DLLProgram.PreAuth_forceOnlineFlag(this.intPtrPreAuth, bInFlag);
        }

        public bool gratuity(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_gratuity(this.intPtrPreAuth, strIn);
        }

        public bool invoiceNumber(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_invoiceNumber(this.intPtrPreAuth, strIn);
        }

        public bool maskedPAN(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_maskedPAN(this.intPtrPreAuth, strIn);
        }

        public bool merchantCategoryCode(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_merchantCategoryCode(this.intPtrPreAuth, strIn);
        }

        public bool merchantIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_merchantIdentification(this.intPtrPreAuth, strIn);
        }

        public bool merchantIdentificationName(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_merchantIdentificationName(this.intPtrPreAuth, strIn);
        }

        public bool orgAuthorisationCode(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_orgAuthorisationCode(this.intPtrPreAuth, strIn);
        }

        public bool orgAuthorisationIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_orgAuthorisationIdentification(this.intPtrPreAuth, strIn);
        }

        public bool orgIssuerReferenceData(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_orgIssuerReferenceData(this.intPtrPreAuth, strIn);
        }

        public bool orgPoiIdentificationId(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_orgPoiIdentificationId(this.intPtrPreAuth, strIn);
        }

        public bool orgPoiTransactionIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_orgPoiTransactionIdentification(this.intPtrPreAuth, strIn);
        }

        public bool orgTransactionDateTime(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_orgTransactionDateTime(this.intPtrPreAuth, strIn);
        }

        public bool orgTransactionReference(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_orgTransactionReference(this.intPtrPreAuth, strIn);
        }

        public bool orgExchangeIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_orgExchangeIdentification(this.intPtrPreAuth, strIn);
        }

        public bool pan(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_pan(this.intPtrPreAuth, strIn);
        }

        public bool partialApproval(bool bInFlag)
        {
            return VeldaTec.DLLProgram.PreAuth_partialApproval(this.intPtrPreAuth, bInFlag);
        }

        public bool poiIdentificationId(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_poiIdentificationId(this.intPtrPreAuth, strIn);
        }

        public bool postCode(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_postCode(this.intPtrPreAuth, strIn);
        }

        /// <summary>
        /// As on CPayment, amount strings pass unparsed, so their format is entirely up to the
        /// caller.
        /// </summary>
        public bool requestedAmount(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_requestedAmount(this.intPtrPreAuth, strIn);
        }

        public bool requiredESignFlag(bool bInFlag)
        {
            return VeldaTec.DLLProgram.PreAuth_requiredESignFlag(this.intPtrPreAuth, bInFlag);
        }

        public bool runInBackground(bool bInFlag)
        {
            return VeldaTec.DLLProgram.PreAuth_runInBackground(this.intPtrPreAuth, bInFlag);
        }

        public bool isFullReversal(bool bInFlag)
        {
            return VeldaTec.DLLProgram.PreAuth_isFullReversal(this.intPtrPreAuth, bInFlag);
        }

        public bool reversalReason(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_reversalReason(this.intPtrPreAuth, strIn);
        }

        public bool reversedAmount(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_reversedAmount(this.intPtrPreAuth, strIn);
        }

        public bool amountQualifier(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_amountQualifierByString(this.intPtrPreAuth, strIn);
        }

        public bool cumulativeAmount(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_cumulativeAmount(this.intPtrPreAuth, strIn);
        }

        public bool tokenIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_tokenIdentification(this.intPtrPreAuth, strIn);
        }

        public bool totalAmount(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_totalAmount(this.intPtrPreAuth, strIn);
        }

        public bool track1(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_track1(this.intPtrPreAuth, strIn);
        }

        public bool track2(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_track2(this.intPtrPreAuth, strIn);
        }

        public bool track3(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_track3(this.intPtrPreAuth, strIn);
        }

        public bool transactionReference(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_transactionReference(this.intPtrPreAuth, strIn);
        }

        public bool transactionType(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_transactionTypeByString(this.intPtrPreAuth, strIn);
        }

        /// <summary>
        /// Copies up to 100 items into a fresh array and passes the list's Count. More than 100
        /// items throws IndexOutOfRangeException before PreAuth_addSaleItem is reached, and a null
        /// list throws NullReferenceException.
        /// </summary>
        public bool addSaleItem(List<RetailerSaleItem> SaleItems)
        {
            // The 100-slot size caps the list length this overload can take.
            RetailerSaleItem[] temp = new RetailerSaleItem[100];
            int nCount = 0;
           
            // Only the first nCount slots are meaningful to the native side. The rest keep their
            // default value.
            nCount = SaleItems.Count;
            for (int i = 0; i < SaleItems.Count; i++)
            {
                temp[i] = SaleItems[i];
            }
            return DLLProgram.PreAuth_addSaleItem(this.intPtrPreAuth, temp, nCount);
        }

        /// <summary>
        /// Same 100-slot copy for tax amounts. An empty list passes nCount 0.
        /// </summary>
        public bool valueAddedTax(List<VeldaTec.DetailedAmount> taxList)
        {
            VeldaTec.DetailedAmount[] temp = new VeldaTec.DetailedAmount[100];
            int nCount = 0;

            nCount = taxList.Count;
            for (int i = 0; i < taxList.Count; i++)
            {
                temp[i] = taxList[i];
            }
            return VeldaTec.DLLProgram.PreAuth_valueAddedTax(this.intPtrPreAuth, temp, nCount);
        }

        /// <summary>
        /// Same 100-slot copy for fees. Inside the body, fees refers to the list parameter, not
        /// this method.
        /// </summary>
        public bool fees(List<VeldaTec.DetailedAmount> fees)
        {
            VeldaTec.DetailedAmount[] temp = new VeldaTec.DetailedAmount[100];
            int nCount = 0;

            nCount = fees.Count;
            for (int i = 0; i < fees.Count; i++)
            {
                temp[i] = fees[i];
            }
            return VeldaTec.DLLProgram.PreAuth_fees(this.intPtrPreAuth, temp, nCount);
        }

        /// <summary>
        /// Same 100-slot copy for receipt construction entries.
        /// </summary>
        public bool receiptConstruct(List<VeldaTec.MsgDisplayCapabilities> receiptConstruct)
        {
            VeldaTec.MsgDisplayCapabilities[] temp = new VeldaTec.MsgDisplayCapabilities[100];
            int nCount = 0;

            nCount = receiptConstruct.Count;
            for (int i = 0; i < receiptConstruct.Count; i++)
            {
                temp[i] = receiptConstruct[i];
            }
            return DLLProgram.PreAuth_receiptConstruct(this.intPtrPreAuth, temp, nCount);
        }

        /// <summary>
        /// Same 100-slot copy for phone numbers.
        /// </summary>
        public bool mobilePhone(List<mobilePhoneNumber> mPhoneNo)
        {
            mobilePhoneNumber[] temp = new mobilePhoneNumber[100];
            int nCount = 0;

            nCount = mPhoneNo.Count;
            for (int i = 0; i < mPhoneNo.Count; i++)
            {
                temp[i] = mPhoneNo[i];
            }
            return VeldaTec.DLLProgram.PreAuth_mobilePhone(this.intPtrPreAuth, temp, nCount);
        }

        /// <summary>
        /// Passes the caller's array and nCount through without copying or checking, and without
        /// the 100-item cap.
        /// </summary>
        public bool addSaleItem(RetailerSaleItem[] SaleItems, int nCount)
        {
            return DLLProgram.PreAuth_addSaleItem(this.intPtrPreAuth, SaleItems, nCount);
        }

        public bool valueAddedTax(DetailedAmount[] taxList, int nCount)
        {
            return VeldaTec.DLLProgram.PreAuth_valueAddedTax(this.intPtrPreAuth, taxList, nCount);
        }

        public bool fees(DetailedAmount[] fees, int nCount)
        {
            return VeldaTec.DLLProgram.PreAuth_fees(this.intPtrPreAuth, fees, nCount);
        }

        public bool receiptConstruct(MsgDisplayCapabilities[] receiptConstruct, int nCount)
        {
            return DLLProgram.PreAuth_receiptConstruct(this.intPtrPreAuth, receiptConstruct, nCount);
        }

        public bool mobilePhone(mobilePhoneNumber[] mPhoneNo, int nCount)
        {
            return VeldaTec.DLLProgram.PreAuth_mobilePhone(this.intPtrPreAuth, mPhoneNo, nCount);
        }

        /// <summary>
        /// The typed overloads from here take enum values and call PreAuth_ entry points without
        /// the ByString suffix.
        /// </summary>
        public bool currency(ISO4217ActiveCurrency Ccy)
        {
            return VeldaTec.DLLProgram.PreAuth_currency(this.intPtrPreAuth, Ccy);
        }

        public bool accountType(CardAccountType3Code AcctTp)
        {
            return VeldaTec.DLLProgram.PreAuth_accountType(this.intPtrPreAuth, AcctTp);
        }

        public bool transactionType(TransactionType TxTp)
        {
            return VeldaTec.DLLProgram.PreAuth_transactionType(this.intPtrPreAuth, TxTp);
        }

        public bool amountQualifier(TypeOfAmount8Code AmtQlfr)
        {
            return VeldaTec.DLLProgram.PreAuth_amountQualifier(this.intPtrPreAuth, AmtQlfr);
        }

        public bool reconciliationType(ReconciliationType1Code reconciliationType)
        {
            return VeldaTec.DLLProgram.PreAuth_reconciliationType(this.intPtrPreAuth, reconciliationType);
        }

        public bool cardDataEntryMode(CardDataReadingCode cardDataEntryMode)
        {
            return VeldaTec.DLLProgram.PreAuth_cardDataEntryMode(this.intPtrPreAuth, cardDataEntryMode);
        }

        public bool attendanceContext(AttendanceContextCode attendanceContext)
        {
            return VeldaTec.DLLProgram.PreAuth_attendanceContext(this.intPtrPreAuth, attendanceContext);
        }

        /// <summary>
        /// Text form, sent to PreAuth_attendanceContextByString.
        /// </summary>
        public bool attendanceContext(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_attendanceContextByString(this.intPtrPreAuth, strIn);
        }

        public bool acquireManagerPwd(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_acquireManagerPwd(this.intPtrPreAuth, strIn);
        }

        public bool additionalService(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_additionalService(this.intPtrPreAuth, strIn);
        }

        public bool accountReference(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_accountReference(this.intPtrPreAuth, strIn);
        }

        /// <summary>
        /// Text form. The ReconciliationType1Code overload above goes to
        /// PreAuth_reconciliationType.
        /// </summary>
        public bool reconciliationType(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_reconciliationTypeByString(this.intPtrPreAuth, strIn);
        }

        public bool acquirerIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_acquirerIdentification(this.intPtrPreAuth, strIn);
        }

        public bool poiReconciliationIdentification(string strIn)
        {
            return VeldaTec.DLLProgram.PreAuth_poiReconciliationIdentification(this.intPtrPreAuth, strIn);
        }

        /// <summary>
        /// Sends only a serial-number string. The terminalOn* methods send connection details
        /// instead.
        /// </summary>
        public bool terminal(string strInSn)
        {
            return VeldaTec.DLLProgram.PreAuth_terminal(this.intPtrPreAuth, strInSn);
        }

        /// <summary>
        /// Service id plus serial number go to PreAuth_serviceIdSNDestination. The one-argument
        /// overload below sends only the service id.
        /// </summary>
        public bool serviceDestination(string strInServiceId, string strInSn)
        {
            return VeldaTec.DLLProgram.PreAuth_serviceIdSNDestination(this.intPtrPreAuth, strInServiceId, strInSn);
        }

        public bool serviceDestination(string strInServiceId)
        {
            return VeldaTec.DLLProgram.PreAuth_serviceDestination(this.intPtrPreAuth, strInServiceId);
        }

        /// <summary>
        /// The IP and port go across as unparsed strings.
        /// </summary>
        public bool terminalOnLan(string strInIp, string strInPort)
        {
            return VeldaTec.DLLProgram.PreAuth_terminalOnLan(this.intPtrPreAuth, strInIp, strInPort);
        }

        public bool terminalOnUsb(string strInSerialPort)
        {
            return VeldaTec.DLLProgram.PreAuth_terminalOnUsb(this.intPtrPreAuth, strInSerialPort);
        }

        /// <summary>
        /// Same port-name string as terminalOnUsb, but sent to the UART entry point.
        /// </summary>
        public bool terminalOnUart(string strInSerialPort)
        {
            return VeldaTec.DLLProgram.PreAuth_terminalOnUart(this.intPtrPreAuth, strInSerialPort);
        }


        /// <summary>
        /// Private by default access, so it can be called only from inside CPreAuth. It sends a
        /// Bluetooth MAC string to PreAuth_terminalOnBluetooth.
        /// </summary>
        bool terminalOnBluetooth(string strInBtMac)
        {
            return VeldaTec.DLLProgram.PreAuth_terminalOnBluetooth(this.intPtrPreAuth, strInBtMac);
        }
    }
}
