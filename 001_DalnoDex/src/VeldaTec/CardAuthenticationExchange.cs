/*
 * Wraps one native card authentication object for its whole life, filled from a
 * CardAcquisitionParam. The constructor creates the object and stores its handle in a public
 * field. It then pushes each populated parameter field onto that object through one native setter
 * apiece. StartAsyncExchange starts the exchange with caller-supplied callbacks and returns the
 * identifier the library reports. Dispose, the finalizer and DestroyCardAuthentication all release
 * the same object and zero the handle. Whichever of them runs first frees it, the rest skip the
 * native call, and release must therefore wait until after the exchange has been started.
 */
using System;
using System.Text;
using static VeldaTec.DLLProgram;

namespace VeldaTec
{
    public class CardAuthenticationExchange : IDisposable
    {
        /// <summary>
        /// Read only inside the constructor; no later member of this class consults it.
        /// </summary>
        private readonly CardAcquisitionParam _param;
        /// <summary>
        /// Native handle given as the first argument to every native call here, and IntPtr.Zero
        /// once released. Because it is public, outside code can reach it, and it must not be
        /// passed on after Dispose or DestroyCardAuthentication.
        /// </summary>
        public IntPtr intPtrCardAuthentication;

        /// <summary>
        /// Setters run in a fixed sequence. An optional string is forwarded only when it is
        /// non-null and has at least one character, so "" and null both lead to no call. Flags,
        /// arrays with counts and enum fields are handled differently, as noted below.
        /// </summary>
        public CardAuthenticationExchange(CardAcquisitionParam param)
        {
            _param = param;
            // Creation comes first because every setter that follows needs this handle.
            intPtrCardAuthentication = DLLProgram.CreateCardAuthentication();

            if (_param.cashierIdentification != null && _param.cashierIdentification.Length > 0)
            {
                DLLProgram.CardAuthentication_cashierIdentification(intPtrCardAuthentication, _param.cashierIdentification);
            }
            // These go out unconditionally. The VAT and fee arrays travel with their counts,
            // vatNum and feesNum, taken from the same parameter object.
            DLLProgram.CardAuthentication_runInBackground(intPtrCardAuthentication, _param.runInBackground);
            DLLProgram.CardAuthentication_valueAddedTax(intPtrCardAuthentication, _param.valueAddedTax, _param.vatNum);
            DLLProgram.CardAuthentication_fees(intPtrCardAuthentication, _param.fees, _param.feesNum);
            if (_param.additionalSaleData != null && _param.additionalSaleData.Length > 0)
            {
                DLLProgram.CardAuthentication_additionalSaleData(intPtrCardAuthentication, _param.additionalSaleData);
            }
            if (_param.additionalSaleData1 != null && _param.additionalSaleData1.Length > 0)
            {
                DLLProgram.CardAuthentication_additionalSaleData1(intPtrCardAuthentication, _param.additionalSaleData1);
            }
            if (_param.additionalSaleData2 != null && _param.additionalSaleData2.Length > 0)
            {
                DLLProgram.CardAuthentication_additionalSaleData2(intPtrCardAuthentication, _param.additionalSaleData2);
            }
            if (_param.cardBrand != null && _param.cardBrand.Length > 0)
            {
                DLLProgram.CardAuthentication_cardBrand(intPtrCardAuthentication, _param.cardBrand);
            }
            // Entry mode by string; the enum CrdDataEntryMd is applied near the end of the
            // constructor. When a caller fills both forms, both calls are made and the enum one
            // comes later. Currency, account type, transaction type, amount qualifier and
            // reconciliation type follow the same pattern.
            if (_param.cardDataEntryMode != null && _param.cardDataEntryMode.Length > 0)
            {
                DLLProgram.CardAuthentication_cardDataEntryModeByString(intPtrCardAuthentication, _param.cardDataEntryMode);
            }
            // Flags are always forwarded, so a default false is sent too; receiptConstruct and
            // mobilePhone carry their own counts.
            DLLProgram.CardAuthentication_forceOnlineFlag(intPtrCardAuthentication, _param.forceOnlineFlag);
            DLLProgram.CardAuthentication_partialApproval(intPtrCardAuthentication, _param.partialApproval);
            DLLProgram.CardAuthentication_receiptConstruct(intPtrCardAuthentication, _param.receiptConstruct, _param.receiptItemNum);
            DLLProgram.CardAuthentication_mobilePhone(intPtrCardAuthentication, _param.mobilePhone, _param.mobileNum);
            if (_param.emailAddress != null && _param.emailAddress.Length > 0)
            {
                DLLProgram.CardAuthentication_emailAddress(intPtrCardAuthentication, _param.emailAddress);
            }
            if (_param.merchantIdentification != null && _param.merchantIdentification.Length > 0)
            {
                DLLProgram.CardAuthentication_merchantIdentification(intPtrCardAuthentication, _param.merchantIdentification);
            }
            if (_param.merchantIdentificationName != null && _param.merchantIdentificationName.Length > 0)
            {
                DLLProgram.CardAuthentication_merchantIdentificationName(intPtrCardAuthentication, _param.merchantIdentificationName);
            }
            if (_param.poiIdentificationId != null && _param.poiIdentificationId.Length > 0)
            {
                DLLProgram.CardAuthentication_poiIdentificationId(intPtrCardAuthentication, _param.poiIdentificationId);
            }
            if (_param.tokenIdentification != null && _param.tokenIdentification.Length > 0)
            {
                DLLProgram.CardAuthentication_tokenIdentification(intPtrCardAuthentication, _param.tokenIdentification);
            }
            // The e-signature flag is another unconditional boolean, placed among the optional
            // strings.
            DLLProgram.CardAuthentication_requiredESignFlag(intPtrCardAuthentication, _param.requiredESignFlag);
            if (_param.transactionReference != null && _param.transactionReference.Length > 0)
            {
                DLLProgram.CardAuthentication_transactionReference(intPtrCardAuthentication, _param.transactionReference);
            }
            if (_param.totalAmount != null && _param.totalAmount.Length > 0)
            {
                DLLProgram.CardAuthentication_totalAmount(intPtrCardAuthentication, _param.totalAmount);
            }
            if (_param.transactionType != null && _param.transactionType.Length > 0)
            {
                DLLProgram.CardAuthentication_transactionTypeByString(intPtrCardAuthentication, _param.transactionType);
            }
            if (_param.requestedAmount != null && _param.requestedAmount.Length > 0)
            {
                DLLProgram.CardAuthentication_requestedAmount(intPtrCardAuthentication, _param.requestedAmount);
            }
            if (_param.gratuity != null && _param.gratuity.Length > 0)
            {
                DLLProgram.CardAuthentication_gratuity(intPtrCardAuthentication, _param.gratuity);
            }
            // Sale items are passed with saleItemNum on every construction, including when the
            // array is empty or null, unlike the guarded strings around them.
            DLLProgram.CardAuthentication_addSaleItem(intPtrCardAuthentication, _param.saleItems, _param.saleItemNum);
            if (_param.cashBack != null && _param.cashBack.Length > 0)
            {
                DLLProgram.CardAuthentication_cashback(intPtrCardAuthentication, _param.cashBack);
            }
            if (_param.currency != null && _param.currency.Length > 0)
            {
                DLLProgram.CardAuthentication_currencyByString(intPtrCardAuthentication, _param.currency);
            }
            if (_param.accountType != null && _param.accountType.Length > 0)
            {
                DLLProgram.CardAuthentication_accountTypeByString(intPtrCardAuthentication, _param.accountType);
            }
            if (_param.maskedPAN != null && _param.maskedPAN.Length > 0)
            {
                DLLProgram.CardAuthentication_maskedPAN(intPtrCardAuthentication, _param.maskedPAN);
            }
            if (_param.expiryDate != null && _param.expiryDate.Length > 0)
            {
                DLLProgram.CardAuthentication_expiryDate(intPtrCardAuthentication, _param.expiryDate);
            }
            if (_param.pan != null && _param.pan.Length > 0)
            {
                DLLProgram.CardAuthentication_pan(intPtrCardAuthentication, _param.pan);
            }
            if (_param.postCode != null && _param.postCode.Length > 0)
            {
                DLLProgram.CardAuthentication_postCode(intPtrCardAuthentication, _param.postCode);
            }
            if (_param.addressLine != null && _param.addressLine.Length > 0)
            {
                DLLProgram.CardAuthentication_addressLine(intPtrCardAuthentication, _param.addressLine);
            }
            // Card data such as the CVV and the track strings follows the same non-empty rule, so
            // a track left empty is never sent.
            if (_param.cvv2 != null && _param.cvv2.Length > 0)
            {
                DLLProgram.CardAuthentication_cvv2(intPtrCardAuthentication, _param.cvv2);
            }
            if (_param.track1 != null && _param.track1.Length > 0)
            {
                DLLProgram.CardAuthentication_track1(intPtrCardAuthentication, _param.track1);
            }
            if (_param.track2 != null && _param.track2.Length > 0)
            {
                DLLProgram.CardAuthentication_track2(intPtrCardAuthentication, _param.track2);
            }
            if (_param.track3 != null && _param.track3.Length > 0)
            {
                DLLProgram.CardAuthentication_track3(intPtrCardAuthentication, _param.track3);
            }
            // The org* values and the reversal values that follow are all optional strings under
            // the same guard; isFullReversal is the single value here sent whatever its content.
            if (_param.orgAuthorisationCode != null && _param.orgAuthorisationCode.Length > 0)
            {
                DLLProgram.CardAuthentication_orgAuthorisationCode(intPtrCardAuthentication, _param.orgAuthorisationCode);
            }
            if (_param.orgAuthorisationIdentification != null && _param.orgAuthorisationIdentification.Length > 0)
            {
                DLLProgram.CardAuthentication_orgAuthorisationIdentification(intPtrCardAuthentication, _param.orgAuthorisationIdentification);
            }
            if (_param.orgIssuerReferenceData != null && _param.orgIssuerReferenceData.Length > 0)
            {
                DLLProgram.CardAuthentication_orgIssuerReferenceData(intPtrCardAuthentication, _param.orgIssuerReferenceData);
            }
            if (_param.orgPoiIdentificationId != null && _param.orgPoiIdentificationId.Length > 0)
            {
                DLLProgram.CardAuthentication_orgPoiIdentificationId(intPtrCardAuthentication, _param.orgPoiIdentificationId);
            }
            if (_param.orgPoiTransactionIdentification != null && _param.orgPoiTransactionIdentification.Length > 0)
            {
                DLLProgram.CardAuthentication_orgPoiTransactionIdentification(intPtrCardAuthentication, _param.orgPoiTransactionIdentification);
            }
            if (_param.orgTransactionDateTime != null && _param.orgTransactionDateTime.Length > 0)
            {
                DLLProgram.CardAuthentication_orgTransactionDateTime(intPtrCardAuthentication, _param.orgTransactionDateTime);
            }
            if (_param.orgTransactionReference != null && _param.orgTransactionReference.Length > 0)
            {
                DLLProgram.CardAuthentication_orgTransactionReference(intPtrCardAuthentication, _param.orgTransactionReference);
            }
            if (_param.orgExchangeIdentification != null && _param.orgExchangeIdentification.Length > 0)
            {
                DLLProgram.CardAuthentication_orgExchangeIdentification(intPtrCardAuthentication, _param.orgExchangeIdentification);
            }
            DLLProgram.CardAuthentication_isFullReversal(intPtrCardAuthentication, _param.isFullReversal);
            if (_param.reversalReason != null && _param.reversalReason.Length > 0)
            {
                DLLProgram.CardAuthentication_reversalReason(intPtrCardAuthentication, _param.reversalReason);
            }
            if (_param.reversedAmount != null && _param.reversedAmount.Length > 0)
            {
                DLLProgram.CardAuthentication_reversedAmount(intPtrCardAuthentication, _param.reversedAmount);
            }
            if (_param.amountQualifier != null && _param.amountQualifier.Length > 0)
            {
                DLLProgram.CardAuthentication_amountQualifierByString(intPtrCardAuthentication, _param.amountQualifier);
            }
            if (_param.cumulativeAmount != null && _param.cumulativeAmount.Length > 0)
            {
                DLLProgram.CardAuthentication_cumulativeAmount(intPtrCardAuthentication, _param.cumulativeAmount);
            }
            if (_param.invoiceNumber != null && _param.invoiceNumber.Length > 0)
            {
                DLLProgram.CardAuthentication_invoiceNumber(intPtrCardAuthentication, _param.invoiceNumber);
            }
            if (_param.merchantCategoryCode != null && _param.merchantCategoryCode.Length > 0)
            {
                DLLProgram.CardAuthentication_merchantCategoryCode(intPtrCardAuthentication, _param.merchantCategoryCode);
            }
            if (_param.additionalService != null && _param.additionalService.Length > 0)
            {
                DLLProgram.CardAuthentication_additionalService(intPtrCardAuthentication, _param.additionalService);
            }
            if (_param.accountReference != null && _param.accountReference.Length > 0)
            {
                DLLProgram.CardAuthentication_accountReference(intPtrCardAuthentication, _param.accountReference);
            }
            if (_param.reconciliationType != null && _param.reconciliationType.Length > 0)
            {
                DLLProgram.CardAuthentication_reconciliationTypeByString(intPtrCardAuthentication, _param.reconciliationType);
            }
            if (_param.acquirerIdentification != null && _param.acquirerIdentification.Length > 0)
            {
                DLLProgram.CardAuthentication_acquirerIdentification(intPtrCardAuthentication, _param.acquirerIdentification);
            }
            if (_param.poiReconciliationIdentification != null && _param.poiReconciliationIdentification.Length > 0)
            {
                DLLProgram.CardAuthentication_poiReconciliationIdentification(intPtrCardAuthentication, _param.poiReconciliationIdentification);
            }
            // An enum setting is forwarded only when its integer value is at least zero, so
            // negative members mean "leave unset". For example, AcctTp as -1 is skipped while 2 is
            // sent. These calls all come after the ...ByString setters.
            if ((int)_param.Ccy >= 0)
            {
                DLLProgram.CardAuthentication_currency(intPtrCardAuthentication, _param.Ccy);
            }
            if ((int)_param.AcctTp >= 0)
            {
                DLLProgram.CardAuthentication_accountType(intPtrCardAuthentication, _param.AcctTp);
            }
            if ((int)_param.TxTp >= 0)
            {
                DLLProgram.CardAuthentication_transactionType(intPtrCardAuthentication, _param.TxTp);
            }
            if ((int)_param.AmtQlfr >= 0)
            {
                DLLProgram.CardAuthentication_amountQualifier(intPtrCardAuthentication, _param.AmtQlfr);
            }
            if ((int)_param.RcncltnTp >= 0)
            {
                DLLProgram.CardAuthentication_reconciliationType(intPtrCardAuthentication, _param.RcncltnTp);
            }
            if ((int)_param.CrdDataEntryMd >= 0)
            {
                DLLProgram.CardAuthentication_cardDataEntryMode(intPtrCardAuthentication, _param.CrdDataEntryMd);
            }
            // Destination calls are independent: each one fires on its own test, in this order,
            // and none excludes another. Setting destSN and destServiceId together produces three
            // calls: terminal, then serviceIdSNDestination, then serviceDestination. An IP address
            // only counts when a port is also given.
            if (_param.destSN != null && _param.destSN.Length > 0)
            {
                DLLProgram.CardAuthentication_terminal(intPtrCardAuthentication, _param.destSN);
            }
            if (_param.destSN != null && _param.destSN.Length > 0 && _param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.CardAuthentication_serviceIdSNDestination(intPtrCardAuthentication, _param.destServiceId, _param.destSN);
            }
            if (_param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.CardAuthentication_serviceDestination(intPtrCardAuthentication, _param.destServiceId);
            }
            if (_param.destIp != null && _param.destIp.Length > 0 && _param.destPort != null && _param.destPort.Length > 0)
            {
                DLLProgram.CardAuthentication_terminalOnLan(intPtrCardAuthentication, _param.destIp, _param.destPort);
            }
            // One non-empty destSerialPort makes two calls, first to the USB setter and then to
            // the UART setter, with the same string.
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.CardAuthentication_terminalOnUsb(intPtrCardAuthentication, _param.destSerialPort);
            }
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.CardAuthentication_terminalOnUart(intPtrCardAuthentication, _param.destSerialPort);
            }
            // Bluetooth is the last destination applied, whenever destBtMac is non-empty.
            if (_param.destBtMac != null && _param.destBtMac.Length > 0)
            {
                DLLProgram.CardAuthentication_terminalOnBluetooth(intPtrCardAuthentication, _param.destBtMac);
            }

        }

        /// <summary>
        /// Becomes true after the first Dispose(bool) run so that later Dispose calls return at
        /// once. DestroyCardAuthentication does not touch it.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Releases the native object immediately and suppresses finalization, since no native
        /// resource remains for the finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shared by explicit disposal and the finalizer; the disposing value does not change
        /// anything, and only the native handle is freed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The zero test protects against a handle already freed by
                // DestroyCardAuthentication, which would otherwise lead to
                // DestroyCardAuthentication(IntPtr.Zero).
                if (intPtrCardAuthentication != IntPtr.Zero)
                {
                    DLLProgram.DestroyCardAuthentication(intPtrCardAuthentication);
                    // Clearing the handle is how the other release paths learn that nothing is
                    // left to free.
                    intPtrCardAuthentication = IntPtr.Zero;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Runs only when the object was never disposed, and then frees the native object from the
        /// finalizer thread.
        /// </summary>
        ~CardAuthenticationExchange()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the native object but leaves disposed false and the finalizer registered.
        /// Dispose and the finalizer later see a zero handle and skip the native call.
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
        /// Launches the exchange with the callback structure, then queries the identifier the
        /// library assigns. It returns that text, or an empty string when nothing came back or any
        /// exception was thrown. It needs a live handle, so call it before any release path.
        /// </summary>
        public string StartAsyncExchange(ST_CardAuthentication_Callback_Func callbacks)
        {
            string exchangeIdentification = "";
            try
            {
                // Buffer with capacity 256 for the native side to write into. Its Length remains 0
                // when nothing is written, which the test below depends on.
                StringBuilder sbExchangeIdentification = new StringBuilder(256);

                DLLProgram.CardAuthentication_startAsyncExchange(intPtrCardAuthentication, callbacks);
                // The identifier is asked for only once the start call has returned.
                DLLProgram.CardAuthentication_exchangeIdentification(intPtrCardAuthentication, sbExchangeIdentification);

                // The builder is freshly created, so the null test cannot fail; the Length test
                // alone decides between the written text and the empty string.
                if (sbExchangeIdentification != null && sbExchangeIdentification.Length > 0)
                {
                    exchangeIdentification = sbExchangeIdentification.ToString();
                }
                return exchangeIdentification;
            }
            catch (Exception)
            {
                // Exceptions from either native call, such as DllNotFoundException or
                // EntryPointNotFoundException, end here. They are returned as an empty identifier,
                // so a caller cannot distinguish them from an empty reply.
                return exchangeIdentification;
            }
        }
    }
}
