/*
 * Wraps one native balance inquiry object for its whole life. The constructor creates the object
 * and keeps the returned handle in a public field. It then copies the populated fields of a
 * BalanceInquiryParam onto that object through one native setter per field. StartAsyncExchange
 * launches the exchange with caller-supplied callbacks and reads back the identifier the library
 * reports. Dispose, the finalizer and DestroyBalanceInquiry all free the same native object and
 * zero the handle, so whichever runs first frees it and the others find IntPtr.Zero and skip the
 * native call. Because of this, release must come after StartAsyncExchange, never before it.
 */
using System;
using System.Net.Http;
using System.Text;
using static VeldaTec.DLLProgram;

namespace VeldaTec
{
    public class BalanceInquiryExchange : IDisposable
    {
        /// <summary>
        /// Only the constructor reads this; after construction the class uses nothing from it.
        /// </summary>
        private readonly BalanceInquiryParam _param;
        /// <summary>
        /// Handle to the native balance inquiry, passed as the first argument to every native call
        /// in this class; it becomes IntPtr.Zero once released. It is public, so outside code can
        /// reuse it, but it must not be used after Dispose or DestroyBalanceInquiry.
        /// </summary>
        public IntPtr intPtrBalanceInquiry;

        /// <summary>
        /// Applies setters in a fixed order. An optional string is sent only when it is non-null
        /// and non-empty, so an empty string is treated exactly like a missing one and no call is
        /// made for it. Booleans, arrays with their counts and the enum fields follow their own
        /// rules, noted below.
        /// </summary>
        public BalanceInquiryExchange(BalanceInquiryParam param)
        {
            _param = param;
            // Every setter below takes this handle, so the object has to be created before any of
            // them runs.
            intPtrBalanceInquiry = DLLProgram.CreateBalanceInquiry();

            if (_param.cashierIdentification != null && _param.cashierIdentification.Length > 0)
            {
                DLLProgram.BalanceInquiry_cashierIdentification(intPtrBalanceInquiry, _param.cashierIdentification);
            }
            // These three are sent whatever their values are; the arrays go out together with the
            // counts vatNum and feesNum held in the same parameter object.
            DLLProgram.BalanceInquiry_runInBackground(intPtrBalanceInquiry, _param.runInBackground);
            DLLProgram.BalanceInquiry_valueAddedTax(intPtrBalanceInquiry, _param.valueAddedTax, _param.vatNum);
            DLLProgram.BalanceInquiry_fees(intPtrBalanceInquiry, _param.fees, _param.feesNum);
            if (_param.additionalSaleData != null && _param.additionalSaleData.Length > 0)
            {
                DLLProgram.BalanceInquiry_additionalSaleData(intPtrBalanceInquiry, _param.additionalSaleData);
            }
            if (_param.additionalSaleData1 != null && _param.additionalSaleData1.Length > 0)
            {
                DLLProgram.BalanceInquiry_additionalSaleData1(intPtrBalanceInquiry, _param.additionalSaleData1);
            }
            if (_param.additionalSaleData2 != null && _param.additionalSaleData2.Length > 0)
            {
                DLLProgram.BalanceInquiry_additionalSaleData2(intPtrBalanceInquiry, _param.additionalSaleData2);
            }
            if (_param.cardBrand != null && _param.cardBrand.Length > 0)
            {
                DLLProgram.BalanceInquiry_cardBrand(intPtrBalanceInquiry, _param.cardBrand);
            }
            // This is the string form of the entry mode. The enum form CrdDataEntryMd is applied
            // much later, after all string fields. If both are set, both calls are made and the
            // enum call comes last; the same holds for currency, account type, transaction type,
            // amount qualifier and reconciliation type.
            if (_param.cardDataEntryMode != null && _param.cardDataEntryMode.Length > 0)
            {
                DLLProgram.BalanceInquiry_cardDataEntryModeByString(intPtrBalanceInquiry, _param.cardDataEntryMode);
            }
            // Like the other flags, these are sent unconditionally, so a default false still
            // reaches the native object. receiptConstruct and mobilePhone go with their counts.
            DLLProgram.BalanceInquiry_forceOnlineFlag(intPtrBalanceInquiry, _param.forceOnlineFlag);
            DLLProgram.BalanceInquiry_partialApproval(intPtrBalanceInquiry, _param.partialApproval);
            DLLProgram.BalanceInquiry_receiptConstruct(intPtrBalanceInquiry, _param.receiptConstruct, _param.receiptItemNum);
            DLLProgram.BalanceInquiry_mobilePhone(intPtrBalanceInquiry, _param.mobilePhone, _param.mobileNum);
            if (_param.emailAddress != null && _param.emailAddress.Length > 0)
            {
                DLLProgram.BalanceInquiry_emailAddress(intPtrBalanceInquiry, _param.emailAddress);
            }
            if (_param.merchantIdentification != null && _param.merchantIdentification.Length > 0)
            {
                DLLProgram.BalanceInquiry_merchantIdentification(intPtrBalanceInquiry, _param.merchantIdentification);
            }
            if (_param.merchantIdentificationName != null && _param.merchantIdentificationName.Length > 0)
            {
                DLLProgram.BalanceInquiry_merchantIdentificationName(intPtrBalanceInquiry, _param.merchantIdentificationName);
            }
            if (_param.poiIdentificationId != null && _param.poiIdentificationId.Length > 0)
            {
                DLLProgram.BalanceInquiry_poiIdentificationId(intPtrBalanceInquiry, _param.poiIdentificationId);
            }
            if (_param.tokenIdentification != null && _param.tokenIdentification.Length > 0)
            {
                DLLProgram.BalanceInquiry_tokenIdentification(intPtrBalanceInquiry, _param.tokenIdentification);
            }
            DLLProgram.BalanceInquiry_requiredESignFlag(intPtrBalanceInquiry, _param.requiredESignFlag);
            if (_param.transactionReference != null && _param.transactionReference.Length > 0)
            {
                DLLProgram.BalanceInquiry_transactionReference(intPtrBalanceInquiry, _param.transactionReference);
            }
            if (_param.totalAmount != null && _param.totalAmount.Length > 0)
            {
                DLLProgram.BalanceInquiry_totalAmount(intPtrBalanceInquiry, _param.totalAmount);
            }
            if (_param.transactionType != null && _param.transactionType.Length > 0)
            {
                DLLProgram.BalanceInquiry_transactionTypeByString(intPtrBalanceInquiry, _param.transactionType);
            }
            if (_param.requestedAmount != null && _param.requestedAmount.Length > 0)
            {
                DLLProgram.BalanceInquiry_requestedAmount(intPtrBalanceInquiry, _param.requestedAmount);
            }
            if (_param.gratuity != null && _param.gratuity.Length > 0)
            {
                DLLProgram.BalanceInquiry_gratuity(intPtrBalanceInquiry, _param.gratuity);
            }
            // Sale items are always passed with saleItemNum, even when the caller supplied none,
            // unlike the optional strings around them.
            DLLProgram.BalanceInquiry_addSaleItem(intPtrBalanceInquiry, _param.saleItems, _param.saleItemNum);
            if (_param.cashBack != null && _param.cashBack.Length > 0)
            {
                DLLProgram.BalanceInquiry_cashback(intPtrBalanceInquiry, _param.cashBack);
            }
            if (_param.currency != null && _param.currency.Length > 0)
            {
                DLLProgram.BalanceInquiry_currencyByString(intPtrBalanceInquiry, _param.currency);
            }
            if (_param.accountType != null && _param.accountType.Length > 0)
            {
                DLLProgram.BalanceInquiry_accountTypeByString(intPtrBalanceInquiry, _param.accountType);
            }
            if (_param.maskedPAN != null && _param.maskedPAN.Length > 0)
            {
                DLLProgram.BalanceInquiry_maskedPAN(intPtrBalanceInquiry, _param.maskedPAN);
            }
            if (_param.expiryDate != null && _param.expiryDate.Length > 0)
            {
                DLLProgram.BalanceInquiry_expiryDate(intPtrBalanceInquiry, _param.expiryDate);
            }
            if (_param.pan != null && _param.pan.Length > 0)
            {
                DLLProgram.BalanceInquiry_pan(intPtrBalanceInquiry, _param.pan);
            }
            if (_param.postCode != null && _param.postCode.Length > 0)
            {
                DLLProgram.BalanceInquiry_postCode(intPtrBalanceInquiry, _param.postCode);
            }
            if (_param.addressLine != null && _param.addressLine.Length > 0)
            {
                DLLProgram.BalanceInquiry_addressLine(intPtrBalanceInquiry, _param.addressLine);
            }
            if (_param.cvv2 != null && _param.cvv2.Length > 0)
            {
                DLLProgram.BalanceInquiry_cvv2(intPtrBalanceInquiry, _param.cvv2);
            }
            if (_param.track1 != null && _param.track1.Length > 0)
            {
                DLLProgram.BalanceInquiry_track1(intPtrBalanceInquiry, _param.track1);
            }
            if (_param.track2 != null && _param.track2.Length > 0)
            {
                DLLProgram.BalanceInquiry_track2(intPtrBalanceInquiry, _param.track2);
            }
            if (_param.track3 != null && _param.track3.Length > 0)
            {
                DLLProgram.BalanceInquiry_track3(intPtrBalanceInquiry, _param.track3);
            }
            // The org* fields and the reversal fields after them use the same non-null, non-empty
            // rule; only isFullReversal is sent whatever its value.
            if (_param.orgAuthorisationCode != null && _param.orgAuthorisationCode.Length > 0)
            {
                DLLProgram.BalanceInquiry_orgAuthorisationCode(intPtrBalanceInquiry, _param.orgAuthorisationCode);
            }
            if (_param.orgAuthorisationIdentification != null && _param.orgAuthorisationIdentification.Length > 0)
            {
                DLLProgram.BalanceInquiry_orgAuthorisationIdentification(intPtrBalanceInquiry, _param.orgAuthorisationIdentification);
            }
            if (_param.orgIssuerReferenceData != null && _param.orgIssuerReferenceData.Length > 0)
            {
                DLLProgram.BalanceInquiry_orgIssuerReferenceData(intPtrBalanceInquiry, _param.orgIssuerReferenceData);
            }
            if (_param.orgPoiIdentificationId != null && _param.orgPoiIdentificationId.Length > 0)
            {
                DLLProgram.BalanceInquiry_orgPoiIdentificationId(intPtrBalanceInquiry, _param.orgPoiIdentificationId);
            }
            if (_param.orgPoiTransactionIdentification != null && _param.orgPoiTransactionIdentification.Length > 0)
            {
                DLLProgram.BalanceInquiry_orgPoiTransactionIdentification(intPtrBalanceInquiry, _param.orgPoiTransactionIdentification);
            }
            if (_param.orgTransactionDateTime != null && _param.orgTransactionDateTime.Length > 0)
            {
                DLLProgram.BalanceInquiry_orgTransactionDateTime(intPtrBalanceInquiry, _param.orgTransactionDateTime);
            }
            if (_param.orgTransactionReference != null && _param.orgTransactionReference.Length > 0)
            {
                DLLProgram.BalanceInquiry_orgTransactionReference(intPtrBalanceInquiry, _param.orgTransactionReference);
            }
            if (_param.orgExchangeIdentification != null && _param.orgExchangeIdentification.Length > 0)
            {
                DLLProgram.BalanceInquiry_orgExchangeIdentification(intPtrBalanceInquiry, _param.orgExchangeIdentification);
            }
            DLLProgram.BalanceInquiry_isFullReversal(intPtrBalanceInquiry, _param.isFullReversal);
            if (_param.reversalReason != null && _param.reversalReason.Length > 0)
            {
                DLLProgram.BalanceInquiry_reversalReason(intPtrBalanceInquiry, _param.reversalReason);
            }
            if (_param.reversedAmount != null && _param.reversedAmount.Length > 0)
            {
                DLLProgram.BalanceInquiry_reversedAmount(intPtrBalanceInquiry, _param.reversedAmount);
            }
            if (_param.amountQualifier != null && _param.amountQualifier.Length > 0)
            {
                DLLProgram.BalanceInquiry_amountQualifierByString(intPtrBalanceInquiry, _param.amountQualifier);
            }
            if (_param.cumulativeAmount != null && _param.cumulativeAmount.Length > 0)
            {
                DLLProgram.BalanceInquiry_cumulativeAmount(intPtrBalanceInquiry, _param.cumulativeAmount);
            }
            if (_param.invoiceNumber != null && _param.invoiceNumber.Length > 0)
            {
                DLLProgram.BalanceInquiry_invoiceNumber(intPtrBalanceInquiry, _param.invoiceNumber);
            }
            if (_param.merchantCategoryCode != null && _param.merchantCategoryCode.Length > 0)
            {
                DLLProgram.BalanceInquiry_merchantCategoryCode(intPtrBalanceInquiry, _param.merchantCategoryCode);
            }
            if (_param.additionalService != null && _param.additionalService.Length > 0)
            {
                DLLProgram.BalanceInquiry_additionalService(intPtrBalanceInquiry, _param.additionalService);
            }
            if (_param.accountReference != null && _param.accountReference.Length > 0)
            {
                DLLProgram.BalanceInquiry_accountReference(intPtrBalanceInquiry, _param.accountReference);
            }
            if (_param.reconciliationType != null && _param.reconciliationType.Length > 0)
            {
                DLLProgram.BalanceInquiry_reconciliationTypeByString(intPtrBalanceInquiry, _param.reconciliationType);
            }
            if (_param.acquirerIdentification != null && _param.acquirerIdentification.Length > 0)
            {
                DLLProgram.BalanceInquiry_acquirerIdentification(intPtrBalanceInquiry, _param.acquirerIdentification);
            }
            if (_param.poiReconciliationIdentification != null && _param.poiReconciliationIdentification.Length > 0)
            {
                DLLProgram.BalanceInquiry_poiReconciliationIdentification(intPtrBalanceInquiry, _param.poiReconciliationIdentification);
            }
            // An enum setting is applied only when its integer value is zero or more, so a
            // negative member acts as "not set". For example, Ccy cast to -1 is skipped while 0 is
            // sent. These calls run after every ...ByString setter above.
            if ((int)_param.Ccy >= 0)
            {
                DLLProgram.BalanceInquiry_currency(intPtrBalanceInquiry, _param.Ccy);
            }
            if ((int)_param.AcctTp >= 0)
            {
                DLLProgram.BalanceInquiry_accountType(intPtrBalanceInquiry, _param.AcctTp);
            }
            if ((int)_param.TxTp >= 0)
            {
                DLLProgram.BalanceInquiry_transactionType(intPtrBalanceInquiry, _param.TxTp);
            }
            if ((int)_param.AmtQlfr >= 0)
            {
                DLLProgram.BalanceInquiry_amountQualifier(intPtrBalanceInquiry, _param.AmtQlfr);
            }
            if ((int)_param.RcncltnTp >= 0)
            {
                DLLProgram.BalanceInquiry_reconciliationType(intPtrBalanceInquiry, _param.RcncltnTp);
            }
            if ((int)_param.CrdDataEntryMd >= 0)
            {
                DLLProgram.BalanceInquiry_cardDataEntryMode(intPtrBalanceInquiry, _param.CrdDataEntryMd);
            }
            // The destination setters are not exclusive: each one fires on its own condition, in
            // the order shown. With destSN and destServiceId both set, three calls are made:
            // terminal, then serviceIdSNDestination, then serviceDestination.
            if (_param.destSN != null && _param.destSN.Length > 0)
            {
                DLLProgram.BalanceInquiry_terminal(intPtrBalanceInquiry, _param.destSN);
            }
            if (_param.destSN != null && _param.destSN.Length > 0 && _param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.BalanceInquiry_serviceIdSNDestination(intPtrBalanceInquiry, _param.destServiceId, _param.destSN);
            }
            if (_param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.BalanceInquiry_serviceDestination(intPtrBalanceInquiry, _param.destServiceId);
            }
            if (_param.destIp != null && _param.destIp.Length > 0 && _param.destPort != null && _param.destPort.Length > 0)
            {
                DLLProgram.BalanceInquiry_terminalOnLan(intPtrBalanceInquiry, _param.destIp, _param.destPort);
            }
            // A non-empty destSerialPort triggers both the USB setter and the UART setter below,
            // one after the other, with the same port string.
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.BalanceInquiry_terminalOnUsb(intPtrBalanceInquiry, _param.destSerialPort);
            }
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.BalanceInquiry_terminalOnUart(intPtrBalanceInquiry, _param.destSerialPort);
            }
            // This is the last setter applied, so a Bluetooth destination is the final destination
            // call whenever destBtMac is non-empty.
            if (_param.destBtMac != null && _param.destBtMac.Length > 0)
            {
                DLLProgram.BalanceInquiry_terminalOnBluetooth(intPtrBalanceInquiry, _param.destBtMac);
            }

        }

        /// <summary>
        /// Set by Dispose(bool) after its first run, so repeated Dispose calls do nothing.
        /// DestroyBalanceInquiry leaves it false.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Frees the native object now and suppresses the finalizer, because after this nothing is
        /// left for the finalizer to release.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Explicit disposal and the finalizer share this path; the disposing argument does not
        /// change what is freed, which is only the native handle.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The zero check covers the case where DestroyBalanceInquiry already freed the
                // object; without it, DestroyBalanceInquiry would be called with IntPtr.Zero.
                if (intPtrBalanceInquiry != IntPtr.Zero)
                {
                    DLLProgram.DestroyBalanceInquiry(intPtrBalanceInquiry);
                    // Zeroing the handle lets the other two release paths see that nothing remains
                    // to free.
                    intPtrBalanceInquiry = IntPtr.Zero;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Runs only when Dispose was never called, and releases the native object from the
        /// finalizer thread.
        /// </summary>
        ~BalanceInquiryExchange()
        {
            Dispose(false);
        }

        /// <summary>
        /// Frees the native object without marking the instance disposed. A later Dispose finds the
        /// handle zeroed and skips the native call. The finalizer is not suppressed, so it still
        /// runs but has nothing to free.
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
        /// Starts the exchange on the native object with the given callback structure, then queries
        /// its identifier. It returns that identifier, or an empty string when nothing was written
        /// or when either native call throws. The handle must still be live, so this has to be
        /// called before any release.
        /// </summary>
        public string StartAsyncExchange(ST_BalanceInquiry_Callback_Func callbacks)
        {
            string exchangeIdentification = "";
            try
            {
                // Output buffer with room for 256 characters, which the native call fills. Its
                // Length stays 0 if nothing is written, and the check below relies on that.
                StringBuilder sbExchangeIdentification = new StringBuilder(256);

                DLLProgram.BalanceInquiry_startAsyncExchange(intPtrBalanceInquiry, callbacks);
                // The identifier is queried only after the start call has returned.
                DLLProgram.BalanceInquiry_exchangeIdentification(intPtrBalanceInquiry, sbExchangeIdentification);

                // The builder was just created, so the null test always passes; the Length test is
                // what turns "nothing written" into the empty string.
                if (sbExchangeIdentification != null && sbExchangeIdentification.Length > 0)
                {
                    exchangeIdentification = sbExchangeIdentification.ToString();
                }
                return exchangeIdentification;
            }
            catch (Exception)
            {
                // Any exception from either native call, such as EntryPointNotFoundException or
                // DllNotFoundException, is swallowed here. It is returned as an empty identifier,
                // which callers see the same way as an empty reply.
                return exchangeIdentification;
            }
        }
    }
}
