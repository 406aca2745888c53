/*
 * Turns a PaymentParam into a native payment object and then runs a payment exchange on it. The
 * constructor creates the native handle and passes each supplied field to its DLLProgram setter.
 * StartAsyncExchange starts the exchange with the caller's callbacks and reads back the exchange
 * identifier. Dispose, the finalizer or DestroyPayment then release the handle. Every method works
 * on the one handle in intPtrPayment, so the order is: construct, start, then release. Optional
 * string fields are skipped when null or zero-length, numeric codes are skipped when negative, and
 * flags and arrays are always sent.
 */
using System;
using System.Text;

namespace VeldaTec
{
    public class PaymentExchange
    {
        /// <summary>
        /// Read only inside the constructor; once the setters have run, the values live in the
        /// native object.
        /// </summary>
        private readonly PaymentParam _param;

        /// <summary>
        /// Native payment handle. It is set back to IntPtr.Zero after release, and both release
        /// paths test for that, so the handle is not destroyed twice.
        /// </summary>
        public IntPtr intPtrPayment;

        public PaymentExchange(PaymentParam param)
        {
            _param = param;
            // Must come first, because every setter below writes into this handle.
            intPtrPayment = DLLProgram.CreatePayment();
            // The null-and-length test used throughout treats a zero-length string as not
            // supplied. The setter is then not called, and the native object keeps whatever it
            // already holds for that field.
            if (_param.cashierIdentification != null && _param.cashierIdentification.Length > 0)
            {
                DLLProgram.Payment_cashierIdentification(intPtrPayment, _param.cashierIdentification);
            }
            // Boolean flags are sent with no condition, so the native object always gets the
            // caller's value, false included.
            DLLProgram.Payment_runInBackground(intPtrPayment, _param.runInBackground);
            // Each array is passed with a separate count field (vatNum, feesNum), not its Length,
            // so the caller must keep the two in step.
            DLLProgram.Payment_valueAddedTax(intPtrPayment, _param.valueAddedTax, _param.vatNum);
            DLLProgram.Payment_fees(intPtrPayment, _param.fees, _param.feesNum);
            if (_param.additionalSaleData != null && _param.additionalSaleData.Length > 0)
            {
                DLLProgram.Payment_additionalSaleData(intPtrPayment, _param.additionalSaleData);
            }
            if (_param.additionalSaleData1 != null && _param.additionalSaleData1.Length > 0)
            {
                DLLProgram.Payment_additionalSaleData1(intPtrPayment, _param.additionalSaleData1);
            }
            if (_param.additionalSaleData2 != null && _param.additionalSaleData2.Length > 0)
            {
                DLLProgram.Payment_additionalSaleData2(intPtrPayment, _param.additionalSaleData2);
            }
            if (_param.cardBrand != null && _param.cardBrand.Length > 0)
            {
                DLLProgram.Payment_cardBrand(intPtrPayment, _param.cardBrand);
            }
            if (_param.cardDataEntryMode != null && _param.cardDataEntryMode.Length > 0)
            {
                // Text form of the card entry mode. If the numeric CrdDataEntryMd further down is
                // non-negative, it is sent as well, after this one.
                DLLProgram.Payment_cardDataEntryModeByString(intPtrPayment, _param.cardDataEntryMode);
            }
            DLLProgram.Payment_forceOnlineFlag(intPtrPayment, _param.forceOnlineFlag);
            DLLProgram.Payment_partialApproval(intPtrPayment, _param.partialApproval);
            // Receipt lines and mobile phone entries follow the same array-plus-count pattern and
            // are sent even when the caller leaves them at their defaults.
            DLLProgram.Payment_receiptConstruct(intPtrPayment, _param.receiptConstruct, _param.receiptItemNum);
            DLLProgram.Payment_mobilePhone(intPtrPayment, _param.mobilePhone, _param.mobileNum);
            if (_param.emailAddress != null && _param.emailAddress.Length > 0)
            {
                DLLProgram.Payment_emailAddress(intPtrPayment,  _param.emailAddress);
            }
            if (_param.merchantIdentification != null && _param.merchantIdentification.Length > 0)
            {
                DLLProgram.Payment_merchantIdentification(intPtrPayment, _param.merchantIdentification);
            }
            if (_param.merchantIdentificationName != null && _param.merchantIdentificationName.Length > 0)
            {
                DLLProgram.Payment_merchantIdentificationName(intPtrPayment, _param.merchantIdentificationName);
            }
            if (_param.poiIdentificationId != null && _param.poiIdentificationId.Length > 0)
            {
                DLLProgram.Payment_poiIdentificationId(intPtrPayment, _param.poiIdentificationId);
            }
            if (_param.tokenIdentification != null && _param.tokenIdentification.Length > 0)
            {
                DLLProgram.Payment_tokenIdentification(intPtrPayment, _param.tokenIdentification);
            }
            DLLProgram.Payment_requiredESignFlag(intPtrPayment, _param.requiredESignFlag);
            if (_param.transactionReference != null && _param.transactionReference.Length > 0)
            {
                DLLProgram.Payment_transactionReference(intPtrPayment, _param.transactionReference);
            }
            if (_param.totalAmount != null && _param.totalAmount.Length > 0)
            {
                DLLProgram.Payment_totalAmount(intPtrPayment, _param.totalAmount);
            }
            if (_param.transactionType != null && _param.transactionType.Length > 0)
            {
                // Text form of the transaction type. The numeric TxTp, if non-negative, is sent
                // later on the same handle.
                DLLProgram.Payment_transactionTypeByString(intPtrPayment, _param.transactionType);
            }
            if (_param.requestedAmount != null && _param.requestedAmount.Length > 0)
            {
                DLLProgram.Payment_requestedAmount(intPtrPayment, _param.requestedAmount);
            }
            if (_param.gratuity != null && _param.gratuity.Length > 0)
            {
                DLLProgram.Payment_gratuity(intPtrPayment, _param.gratuity);
            }
            // Sale items are sent with no condition, together with saleItemNum, so a null array or
            // a zero count still reaches the native setter.
            DLLProgram.Payment_addSaleItem(intPtrPayment, _param.saleItems, _param.saleItemNum);
            if (_param.cashBack != null && _param.cashBack.Length > 0)
            {
                DLLProgram.Payment_cashback(intPtrPayment, _param.cashBack);
            }
            if (_param.currency != null && _param.currency.Length > 0)
            {
                DLLProgram.Payment_currencyByString(intPtrPayment, _param.currency);
            }
            if (_param.accountType != null && _param.accountType.Length > 0)
            {
                DLLProgram.Payment_accountTypeByString(intPtrPayment, _param.accountType);
            }
            if (_param.maskedPAN != null && _param.maskedPAN.Length > 0)
            {
                DLLProgram.Payment_maskedPAN(intPtrPayment, _param.maskedPAN);
            }
            if (_param.expiryDate != null && _param.expiryDate.Length > 0)
            {
                DLLProgram.Payment_expiryDate(intPtrPayment, _param.expiryDate);
            }
            // Card data fields (PAN, expiry, CVV2, tracks) are forwarded only when present and are
            // not checked or reformatted here.
            if (_param.pan != null && _param.pan.Length > 0)
            {
                DLLProgram.Payment_pan(intPtrPayment, _param.pan);
            }
            if (_param.postCode != null && _param.postCode.Length > 0)
            {
                DLLProgram.Payment_postCode(intPtrPayment, _param.postCode);
            }
            if (_param.addressLine != null && _param.addressLine.Length > 0)
            {
                DLLProgram.Payment_addressLine(intPtrPayment, _param.addressLine);
            }
            if (_param.cvv2 != null && _param.cvv2.Length > 0)
            {
                DLLProgram.Payment_cvv2(intPtrPayment, _param.cvv2);
            }
            if (_param.track1 != null && _param.track1.Length > 0)
            {
                DLLProgram.Payment_track1(intPtrPayment, _param.track1);
            }
            if (_param.track2 != null && _param.track2.Length > 0)
            {
                DLLProgram.Payment_track2(intPtrPayment, _param.track2);
            }
            if (_param.track3 != null && _param.track3.Length > 0)
            {
                DLLProgram.Payment_track3(intPtrPayment, _param.track3);
            }
            // The org-prefixed fields use the same empty-means-absent rule; each one maps
            // one-to-one to a setter of the same name.
            if (_param.orgAuthorisationCode != null && _param.orgAuthorisationCode.Length > 0)
            {
                DLLProgram.Payment_orgAuthorisationCode(intPtrPayment, _param.orgAuthorisationCode);
            }
            if (_param.orgAuthorisationIdentification != null && _param.orgAuthorisationIdentification.Length > 0)
            {
                DLLProgram.Payment_orgAuthorisationIdentification(intPtrPayment, _param.orgAuthorisationIdentification);
            }
            if (_param.orgIssuerReferenceData != null && _param.orgIssuerReferenceData.Length > 0)
            {
                DLLProgram.Payment_orgIssuerReferenceData(intPtrPayment, _param.orgIssuerReferenceData);
            }
            if (_param.orgPoiIdentificationId != null && _param.orgPoiIdentificationId.Length > 0)
            {
                DLLProgram.Payment_orgPoiIdentificationId(intPtrPayment, _param.orgPoiIdentificationId);
            }
            if (_param.orgPoiTransactionIdentification != null && _param.orgPoiTransactionIdentification.Length > 0)
            {
                DLLProgram.Payment_orgPoiTransactionIdentification(intPtrPayment, _param.orgPoiTransactionIdentification);
            }
            if (_param.orgTransactionDateTime != null && _param.orgTransactionDateTime.Length > 0)
            {
                DLLProgram.Payment_orgTransactionDateTime(intPtrPayment, _param.orgTransactionDateTime);
            }
            if (_param.orgTransactionReference != null && _param.orgTransactionReference.Length > 0)
            {
                DLLProgram.Payment_orgTransactionReference(intPtrPayment, _param.orgTransactionReference);
            }
            if (_param.orgExchangeIdentification != null && _param.orgExchangeIdentification.Length > 0)
            {
                DLLProgram.Payment_orgExchangeIdentification(intPtrPayment, _param.orgExchangeIdentification);
            }
            // Always sent, unlike the reversal reason and amount that follow, which are skipped
            // when empty.
            DLLProgram.Payment_isFullReversal(intPtrPayment, _param.isFullReversal);
            if (_param.reversalReason != null && _param.reversalReason.Length > 0)
            {
                DLLProgram.Payment_reversalReason(intPtrPayment, _param.reversalReason);
            }
            if (_param.reversedAmount != null && _param.reversedAmount.Length > 0)
            {
                DLLProgram.Payment_reversedAmount(intPtrPayment, _param.reversedAmount);
            }
            if (_param.amountQualifier != null && _param.amountQualifier.Length > 0)
            {
                DLLProgram.Payment_amountQualifierByString(intPtrPayment, _param.amountQualifier);
            }
            if (_param.cumulativeAmount != null && _param.cumulativeAmount.Length > 0)
            {
                DLLProgram.Payment_cumulativeAmount(intPtrPayment, _param.cumulativeAmount);
            }
            if (_param.invoiceNumber != null && _param.invoiceNumber.Length > 0)
            {
                DLLProgram.Payment_invoiceNumber(intPtrPayment, _param.invoiceNumber);
            }
            if (_param.merchantCategoryCode != null && _param.merchantCategoryCode.Length > 0)
            {
                DLLProgram.Payment_merchantCategoryCode(intPtrPayment, _param.merchantCategoryCode);
            }
            if (_param.additionalService != null && _param.additionalService.Length > 0)
            {
                DLLProgram.Payment_additionalService(intPtrPayment, _param.additionalService);
            }
            if (_param.accountReference != null && _param.accountReference.Length > 0)
            {
                DLLProgram.Payment_accountReference(intPtrPayment, _param.accountReference);
            }
            // Text form of the reconciliation type. RcncltnTp below is the numeric form.
            if (_param.reconciliationType != null && _param.reconciliationType.Length > 0)
            {
                DLLProgram.Payment_reconciliationTypeByString(intPtrPayment, _param.reconciliationType);
            }
            if (_param.acquirerIdentification != null && _param.acquirerIdentification.Length > 0)
            {
                DLLProgram.Payment_acquirerIdentification(intPtrPayment, _param.acquirerIdentification);
            }
            if (_param.poiReconciliationIdentification != null && _param.poiReconciliationIdentification.Length > 0)
            {
                DLLProgram.Payment_poiReconciliationIdentification(intPtrPayment, _param.poiReconciliationIdentification);
            }
            // For the numeric codes, a negative value means unset, so 0 is a real code and is
            // sent. For example, Ccy = -1 makes no call, while Ccy = 0 calls Payment_currency with
            // 0. These calls run after the ByString setters, so when a caller gives both forms,
            // the numeric one reaches the native object last.
            if (_param.Ccy >= 0)
            {
                DLLProgram.Payment_currency(intPtrPayment, _param.Ccy);
            }
            if (_param.AcctTp >= 0)
            {
                DLLProgram.Payment_accountType(intPtrPayment, _param.AcctTp);
            }
            if (_param.TxTp >= 0)
            {
                DLLProgram.Payment_transactionType(intPtrPayment, _param.TxTp);
            }
            if (_param.AmtQlfr >= 0)
            {
                DLLProgram.Payment_amountQualifier(intPtrPayment, _param.AmtQlfr);
            }
            if (_param.RcncltnTp >= 0)
            {
                DLLProgram.Payment_reconciliationType(intPtrPayment, _param.RcncltnTp);
            }
            if (_param.CrdDataEntryMd >= 0)
            {
                DLLProgram.Payment_cardDataEntryMode(intPtrPayment, _param.CrdDataEntryMd);
            }
            // The destination setters do not exclude each other. With destSN = "A" and
            // destServiceId = "B", three calls are made in turn: Payment_terminal("A"),
            // Payment_serviceIdSNDestination("B", "A") and Payment_serviceDestination("B"). LAN,
            // serial and Bluetooth routes are then added as well when their fields are set.
            if (_param.destSN != null && _param.destSN.Length > 0)
            {
                DLLProgram.Payment_terminal(intPtrPayment, _param.destSN);
            }
            if (_param.destSN != null && _param.destSN.Length > 0 && _param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.Payment_serviceIdSNDestination(intPtrPayment, _param.destServiceId, _param.destSN);
            }
            if (_param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.Payment_serviceDestination(intPtrPayment, _param.destServiceId);
            }
            // Both address and port are needed. If only one of them is given, the LAN route is
            // skipped completely.
            if (_param.destIp != null && _param.destIp.Length > 0 && _param.destPort != null && _param.destPort.Length > 0)
            {
                DLLProgram.Payment_terminalOnLan(intPtrPayment, _param.destIp, _param.destPort);
            }
            // The same destSerialPort value goes to both the USB setter and the UART setter below,
            // one after the other.
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.Payment_terminalOnUsb(intPtrPayment, _param.destSerialPort);
            }
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.Payment_terminalOnUart(intPtrPayment, _param.destSerialPort);
            }
            if (_param.destBtMac != null && _param.destBtMac.Length > 0)
            {
                DLLProgram.Payment_terminalOnBluetooth(intPtrPayment, _param.destBtMac);
            }
        }

        /// <summary>
        /// Makes the Dispose(bool) path run its release at most once per object.
        /// </summary>
        private bool disposed = false;

        public void Dispose()
        {
            // GC.SuppressFinalize runs after the release, so an object disposed by hand is not
            // finalized later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The handle is released whether the call comes from Dispose or from the finalizer,
        /// because it is unmanaged memory and no managed objects need the disposing distinction.
        /// After the first call, later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (intPtrPayment != IntPtr.Zero)
                {
                    DLLProgram.DestroyPayment(intPtrPayment);
                    intPtrPayment = IntPtr.Zero;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Fallback for callers that never dispose: the native payment is still destroyed when the
        /// object is collected.
        /// </summary>
        ~PaymentExchange()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the handle without setting disposed. A later Dispose still runs its path, but
        /// it finds IntPtr.Zero and skips the native destroy, so these methods together never
        /// destroy the handle twice.
        /// </summary>
        public void DestroyPayment()
        {
            if (intPtrPayment != IntPtr.Zero)
            {
                DLLProgram.DestroyPayment(intPtrPayment);
                intPtrPayment = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Starts the exchange on the handle built by the constructor, then asks the same handle
        /// for its identifier, which can only be read after the start call. The result is an empty
        /// string if the native side writes nothing or if either call throws. So an empty return
        /// means no identifier was obtained, and the caller cannot tell the two causes apart.
        /// </summary>
        public string StartAsyncExchange(ST_Payment_Callback_Func callbacks)
        {
            string exchangeIdentification = "";
            try
            {
                // Buffer with a starting capacity of 256 that Payment_exchangeIdentification
                // fills.
                StringBuilder res = new StringBuilder(256);
                // The callbacks are handed to native code here; results come back through them,
                // not through this return value.
                DLLProgram.Payment_startAsyncExchange(intPtrPayment, callbacks);
                DLLProgram.Payment_exchangeIdentification(intPtrPayment, res);
                // Only a non-empty buffer replaces the initial empty string.
                if (res != null && res.Length > 0)
                {
                    exchangeIdentification = res.ToString();
                }
                return exchangeIdentification;
            }
            catch (Exception)
            {
                // Every exception is swallowed here, so callers get the same empty result as when
                // no identifier came back.
                return exchangeIdentification;
            }
        }
    }
}
