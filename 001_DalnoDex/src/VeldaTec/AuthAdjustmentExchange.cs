/*
 * Builds and sends a native request that adjusts an earlier authorisation, taking every value from
 * one AuthorizationAdjustmentParam. The constructor creates the native request, then copies fields
 * in a fixed order: cashier and flags, amount lists, sale and card data, references to the
 * original transaction, reversal and reconciliation data, numeric enumeration codes, and last the
 * terminal to reach. Strings are sent only when non-empty and integer codes only when zero or
 * above, so anything left out stays at the native default. StartAsyncExchange sends the built
 * request and returns its identifier. Dispose, DestroyAuthAdjustment or the finalizer release the
 * native handle, and it must not be used after that.
 */
using System;
using System.Text;

namespace VeldaTec
{
    public class AuthAdjustmentExchange
    {
        private readonly AuthorizationAdjustmentParam _param;
        /// <summary>
        /// Native request handle owned by this instance; every setter in the constructor writes to
        /// it, and it becomes IntPtr.Zero once released.
        /// </summary>
        public IntPtr intPtrAuthAdjustment;
        private bool disposed;

        /// <summary>
        /// A null param throws at the first field access, after the native request has already been
        /// created; that request is then freed only by the finalizer.
        /// </summary>
        public AuthAdjustmentExchange(AuthorizationAdjustmentParam param)
        {
            _param = param;
            intPtrAuthAdjustment = DLLProgram.CreateAuthorizationAdjustment();
            if (_param.cashierIdentification != null && _param.cashierIdentification.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_cashierIdentification(intPtrAuthAdjustment, _param.cashierIdentification);
            }
            // Flags and counted lists are sent unconditionally, unlike the strings. Each count
            // (vatNum, feesNum and, further down, receiptItemNum, mobileNum and saleItemNum) is
            // read from the param as given rather than taken from the array's length, so the
            // caller must keep each count matching its array.
            DLLProgram.AuthorizationAdjustment_runInBackground(intPtrAuthAdjustment, _param.runInBackground);
            DLLProgram.AuthorizationAdjustment_valueAddedTax(intPtrAuthAdjustment, _param.valueAddedTax, _param.vatNum);
            DLLProgram.AuthorizationAdjustment_fees(intPtrAuthAdjustment, _param.fees, _param.feesNum);
            if (_param.additionalSaleData != null && _param.additionalSaleData.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_additionalSaleData(intPtrAuthAdjustment, _param.additionalSaleData);
            }
            if (_param.additionalSaleData1 != null && _param.additionalSaleData1.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_additionalSaleData1(intPtrAuthAdjustment, _param.additionalSaleData1);
            }
            if (_param.additionalSaleData2 != null && _param.additionalSaleData2.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_additionalSaleData2(intPtrAuthAdjustment, _param.additionalSaleData2);
            }
            if (_param.cardBrand != null && _param.cardBrand.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_cardBrand(intPtrAuthAdjustment, _param.cardBrand);
            }
            if (_param.cardDataEntryMode != null && _param.cardDataEntryMode.Length > 0)
            {
                // The text form of the entry mode is sent here. The numeric form CrdDataEntryMd is
                // sent near the end of the constructor, so when both are set the numeric one
                // reaches the native request last. The same order holds for currency, account
                // type, transaction type, amount qualifier and reconciliation type.
                DLLProgram.AuthorizationAdjustment_cardDataEntryModeByString(intPtrAuthAdjustment, _param.cardDataEntryMode);
            }
            DLLProgram.AuthorizationAdjustment_forceOnlineFlag(intPtrAuthAdjustment, _param.forceOnlineFlag);
            DLLProgram.AuthorizationAdjustment_partialApproval(intPtrAuthAdjustment, _param.partialApproval);
            DLLProgram.AuthorizationAdjustment_receiptConstruct(intPtrAuthAdjustment, _param.receiptConstruct, _param.receiptItemNum);
            DLLProgram.AuthorizationAdjustment_mobilePhone(intPtrAuthAdjustment, _param.mobilePhone, _param.mobileNum);
            if (_param.emailAddress != null && _param.emailAddress.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_emailAddress(intPtrAuthAdjustment, _param.emailAddress);
            }
            if (_param.merchantIdentification != null && _param.merchantIdentification.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_merchantIdentification(intPtrAuthAdjustment, _param.merchantIdentification);
            }
            if (_param.merchantIdentificationName != null && _param.merchantIdentificationName.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_merchantIdentificationName(intPtrAuthAdjustment, _param.merchantIdentificationName);
            }
            if (_param.poiIdentificationId != null && _param.poiIdentificationId.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_poiIdentificationId(intPtrAuthAdjustment, _param.poiIdentificationId);
            }
            if (_param.tokenIdentification != null && _param.tokenIdentification.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_tokenIdentification(intPtrAuthAdjustment, _param.tokenIdentification);
            }
            DLLProgram.AuthorizationAdjustment_requiredESignFlag(intPtrAuthAdjustment, _param.requiredESignFlag);
            if (_param.transactionReference != null && _param.transactionReference.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_transactionReference(intPtrAuthAdjustment, _param.transactionReference);
            }
            if (_param.totalAmount != null && _param.totalAmount.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_totalAmount(intPtrAuthAdjustment, _param.totalAmount);
            }
            if (_param.transactionType != null && _param.transactionType.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_transactionTypeByString(intPtrAuthAdjustment, _param.transactionType);
            }
            if (_param.requestedAmount != null && _param.requestedAmount.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_requestedAmount(intPtrAuthAdjustment, _param.requestedAmount);
            }
            if (_param.gratuity != null && _param.gratuity.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_gratuity(intPtrAuthAdjustment, _param.gratuity);
            }
            // Sale items are passed as a list with an explicit count, unconditionally, like the
            // VAT, fee, receipt and mobile lists above.
            DLLProgram.AuthorizationAdjustment_addSaleItem(intPtrAuthAdjustment, _param.saleItems, _param.saleItemNum);
            if (_param.cashBack != null && _param.cashBack.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_cashback(intPtrAuthAdjustment, _param.cashBack);
            }
            if (_param.currency != null && _param.currency.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_currencyByString(intPtrAuthAdjustment, _param.currency);
            }
            if (_param.accountType != null && _param.accountType.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_accountTypeByString(intPtrAuthAdjustment, _param.accountType);
            }
            if (_param.maskedPAN != null && _param.maskedPAN.Length > 0)
            {
                // Card data is passed as plain strings exactly as supplied; the wrapper does no
                // masking or format checking.
                DLLProgram.AuthorizationAdjustment_maskedPAN(intPtrAuthAdjustment, _param.maskedPAN);
            }
            if (_param.expiryDate != null && _param.expiryDate.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_expiryDate(intPtrAuthAdjustment, _param.expiryDate);
            }
            if (_param.pan != null && _param.pan.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_pan(intPtrAuthAdjustment, _param.pan);
            }
            if (_param.postCode != null && _param.postCode.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_postCode(intPtrAuthAdjustment, _param.postCode);
            }
            if (_param.addressLine != null && _param.addressLine.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_addressLine(intPtrAuthAdjustment, _param.addressLine);
            }
            if (_param.cvv2 != null && _param.cvv2.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_cvv2(intPtrAuthAdjustment, _param.cvv2);
            }
            if (_param.track1 != null && _param.track1.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_track1(intPtrAuthAdjustment, _param.track1);
            }
            if (_param.track2 != null && _param.track2.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_track2(intPtrAuthAdjustment, _param.track2);
            }
            if (_param.track3 != null && _param.track3.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_track3(intPtrAuthAdjustment, _param.track3);
            }
            // These fields identify the original authorisation being adjusted; each is sent only
            // when it holds text.
            if (_param.orgAuthorisationCode != null && _param.orgAuthorisationCode.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_orgAuthorisationCode(intPtrAuthAdjustment, _param.orgAuthorisationCode);
            }
            if (_param.orgAuthorisationIdentification != null && _param.orgAuthorisationIdentification.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_orgAuthorisationIdentification(intPtrAuthAdjustment, _param.orgAuthorisationIdentification);
            }
            if (_param.orgIssuerReferenceData != null && _param.orgIssuerReferenceData.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_orgIssuerReferenceData(intPtrAuthAdjustment, _param.orgIssuerReferenceData);
            }
            if (_param.orgPoiIdentificationId != null && _param.orgPoiIdentificationId.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_orgPoiIdentificationId(intPtrAuthAdjustment, _param.orgPoiIdentificationId);
            }
            if (_param.orgPoiTransactionIdentification != null && _param.orgPoiTransactionIdentification.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_orgPoiTransactionIdentification(intPtrAuthAdjustment, _param.orgPoiTransactionIdentification);
            }
            if (_param.orgTransactionDateTime != null && _param.orgTransactionDateTime.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_orgTransactionDateTime(intPtrAuthAdjustment, _param.orgTransactionDateTime);
            }
            if (_param.orgTransactionReference != null && _param.orgTransactionReference.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_orgTransactionReference(intPtrAuthAdjustment, _param.orgTransactionReference);
            }
            if (_param.orgExchangeIdentification != null && _param.orgExchangeIdentification.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_orgExchangeIdentification(intPtrAuthAdjustment, _param.orgExchangeIdentification);
            }
            // The full-reversal flag is always sent; reason and reversed amount follow only when
            // non-empty.
            DLLProgram.AuthorizationAdjustment_isFullReversal(intPtrAuthAdjustment, _param.isFullReversal);
            if (_param.reversalReason != null && _param.reversalReason.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_reversalReason(intPtrAuthAdjustment, _param.reversalReason);
            }
            if (_param.reversedAmount != null && _param.reversedAmount.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_reversedAmount(intPtrAuthAdjustment, _param.reversedAmount);
            }
            if (_param.amountQualifier != null && _param.amountQualifier.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_amountQualifierByString(intPtrAuthAdjustment, _param.amountQualifier);
            }
            if (_param.cumulativeAmount != null && _param.cumulativeAmount.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_cumulativeAmount(intPtrAuthAdjustment, _param.cumulativeAmount);
            }
            if (_param.invoiceNumber != null && _param.invoiceNumber.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_invoiceNumber(intPtrAuthAdjustment, _param.invoiceNumber);
            }
            if (_param.merchantCategoryCode != null && _param.merchantCategoryCode.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_merchantCategoryCode(intPtrAuthAdjustment, _param.merchantCategoryCode);
            }
            if (_param.additionalService != null && _param.additionalService.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_additionalService(intPtrAuthAdjustment, _param.additionalService);
            }
            if (_param.accountReference != null && _param.accountReference.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_accountReference(intPtrAuthAdjustment, _param.accountReference);
            }
            if (_param.reconciliationType != null && _param.reconciliationType.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_reconciliationTypeByString(intPtrAuthAdjustment, _param.reconciliationType);
            }
            if (_param.acquirerIdentification != null && _param.acquirerIdentification.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_acquirerIdentification(intPtrAuthAdjustment, _param.acquirerIdentification);
            }
            if (_param.poiReconciliationIdentification != null && _param.poiReconciliationIdentification.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_poiReconciliationIdentification(intPtrAuthAdjustment, _param.poiReconciliationIdentification);
            }
            // A negative code means the field is unset. For example, Ccy = -1 is skipped, while
            // Ccy = 0 is sent as a real value. Each code here is sent after its string
            // counterpart.
            if (_param.Ccy >= 0)
            {
                DLLProgram.AuthorizationAdjustment_currency(intPtrAuthAdjustment, _param.Ccy);
            }
            if (_param.AcctTp >= 0)
            {
                DLLProgram.AuthorizationAdjustment_accountType(intPtrAuthAdjustment, _param.AcctTp);
            }
            if (_param.TxTp >= 0)
            {
                DLLProgram.AuthorizationAdjustment_transactionType(intPtrAuthAdjustment, _param.TxTp);
            }
            if (_param.AmtQlfr >= 0)
            {
                DLLProgram.AuthorizationAdjustment_amountQualifier(intPtrAuthAdjustment, _param.AmtQlfr);
            }
            if (_param.RcncltnTp >= 0)
            {
                DLLProgram.AuthorizationAdjustment_reconciliationType(intPtrAuthAdjustment, _param.RcncltnTp);
            }
            if (_param.CrdDataEntryMd >= 0)
            {
                DLLProgram.AuthorizationAdjustment_cardDataEntryMode(intPtrAuthAdjustment, _param.CrdDataEntryMd);
            }
            // Destination setters run in this fixed order. With only destSN, one terminal call is
            // made. With destSN and destServiceId together, three calls follow: terminal,
            // serviceIdSNDestination and serviceDestination. With only destServiceId, just
            // serviceDestination is called.
            if (_param.destSN != null && _param.destSN.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_terminal(intPtrAuthAdjustment, _param.destSN);
            }
            if (_param.destSN != null && _param.destSN.Length > 0 && _param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_serviceIdSNDestination(intPtrAuthAdjustment, _param.destServiceId, _param.destSN);
            }
            if (_param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_serviceDestination(intPtrAuthAdjustment, _param.destServiceId);
            }
            // The LAN target needs both address and port; if either one is empty, no LAN call is
            // made.
            if (_param.destIp != null && _param.destIp.Length > 0 && _param.destPort != null && _param.destPort.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_terminalOnLan(intPtrAuthAdjustment, _param.destIp, _param.destPort);
            }
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_terminalOnUsb(intPtrAuthAdjustment, _param.destSerialPort);
            }
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_terminalOnUart(intPtrAuthAdjustment, _param.destSerialPort);
            }
            // The Bluetooth address is the last value set, after every other destination call.
            if (_param.destBtMac != null && _param.destBtMac.Length > 0)
            {
                DLLProgram.AuthorizationAdjustment_terminalOnBluetooth(intPtrAuthAdjustment, _param.destBtMac);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Guarded by disposed and by the zero-handle check, so calling it again, or after
        /// DestroyAuthAdjustment, does not free the handle twice.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Free unmanaged resources
                if (intPtrAuthAdjustment != IntPtr.Zero)
                {
                    DLLProgram.DestroyAuthorizationAdjustment(intPtrAuthAdjustment);
                    intPtrAuthAdjustment = IntPtr.Zero;
                }

                disposed = true;
            }
        }

        /// <summary>
        /// Runs only if Dispose was not called, because Dispose suppresses finalization.
        /// </summary>
        ~AuthAdjustmentExchange()
        {
            Dispose(false);
        }

        /// <summary>
        /// Frees the native request without marking the object disposed. It zeroes the handle, so a
        /// later Dispose finds nothing to free.
        /// </summary>
        public void DestroyAuthAdjustment()
        {
            if (intPtrAuthAdjustment != IntPtr.Zero)
            {
                DLLProgram.DestroyAuthorizationAdjustment(intPtrAuthAdjustment);
                intPtrAuthAdjustment = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Starts the exchange with the supplied callbacks, then reads the identifier the native
        /// side assigned. The result is an empty string when none is written or any exception is
        /// thrown.
        /// </summary>
        public string StartAsyncExchange(ST_AuthorizationAdjustment_Callback_Func callbacks)
        {
            string result = "";

            try
            {
                // Sized for up to 256 characters; the native call fills it in place.
                StringBuilder pStr = new StringBuilder(256); // Allocate buffer
                DLLProgram.AuthorizationAdjustment_startAsyncExchange(intPtrAuthAdjustment, callbacks);
                DLLProgram.AuthorizationAdjustment_exchangeIdentification(intPtrAuthAdjustment, pStr);
                if (pStr != null && pStr.Length > 0)
                {
                    result = pStr.ToString();
                }
                return result;
            }
            catch (Exception)
            {
                return result;
            }
        }
    }
}
