/*
 * Builds a native pre-authorisation completion request from a PreAuthCompletionParam, starts it as
 * an asynchronous exchange, and releases it. The constructor creates the native handle first and
 * then forwards each populated field to it. String fields are sent only when non-null and
 * non-empty, while flags and array/count pairs are always sent. StartAsyncExchange starts the
 * exchange on that same handle and then reads back its identifier. Dispose, the finalizer and
 * DestroyPreAuthCompletion each zero the handle after destroying it, so a second release finds
 * IntPtr.Zero and frees nothing.
 */
using System;
using System.Text;

namespace VeldaTec
{
    /// <summary>
    /// Owns one native pre-authorisation completion object; every setter call, the exchange start
    /// and the destroy call act on the handle held in intPtrPreAuthCompletion.
    /// </summary>
    public class PreAuthCompletionExchange
    {
        /// <summary>
        /// Read only inside the constructor, so changes made to the param object after construction
        /// never reach the native request.
        /// </summary>
        readonly PreAuthCompletionParam _param;
        /// <summary>
        /// Handle returned by CreatePreAuthCompletion; IntPtr.Zero marks it as released, and every
        /// destroy path tests for that value before freeing.
        /// </summary>
        public IntPtr intPtrPreAuthCompletion;
        /// <summary>
        /// Set once Dispose(bool) has run, so a repeated Dispose or a later finalizer run skips the
        /// release block.
        /// </summary>
        bool disposed = false;

        /// <summary>
        /// The param argument must not be null, since its fields are read with no check. Each
        /// optional string is guarded by the same null-and-length test, so an empty string behaves
        /// exactly like null and that setter is never called.
        /// </summary>
        public PreAuthCompletionExchange(PreAuthCompletionParam param)
        {
            _param = param;
            // The handle must exist before any setter runs, because every following call passes it
            // as its first argument.
            intPtrPreAuthCompletion = DLLProgram.CreatePreAuthCompletion();


            if (_param.cashierIdentification != null && (_param.cashierIdentification.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_cashierIdentification(intPtrPreAuthCompletion, _param.cashierIdentification);
            }


            // Boolean flags are sent unconditionally, so false is passed explicitly rather than
            // skipped.
            DLLProgram.PreAuthCompletion_runInBackground(intPtrPreAuthCompletion, _param.runInBackground);


            // The array and its count are passed as a pair. The count comes from vatNum as given
            // and is not computed from the array here, so the caller must keep the two in
            // agreement.
            DLLProgram.PreAuthCompletion_valueAddedTax(intPtrPreAuthCompletion, _param.valueAddedTax, _param.vatNum);


            // Same array/count pairing as VAT: fees goes with feesNum, and the pair is always
            // sent, even when empty.
            DLLProgram.PreAuthCompletion_fees(intPtrPreAuthCompletion, _param.fees, _param.feesNum);


            if (_param.additionalSaleData != null && (_param.additionalSaleData.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_additionalSaleData(intPtrPreAuthCompletion, _param.additionalSaleData);
            }


            if (_param.additionalSaleData1 != null && (_param.additionalSaleData1.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_additionalSaleData1(intPtrPreAuthCompletion, _param.additionalSaleData1);
            }


            if (_param.additionalSaleData2 != null && (_param.additionalSaleData2.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_additionalSaleData2(intPtrPreAuthCompletion, _param.additionalSaleData2);
            }


            if (_param.cardBrand != null && (_param.cardBrand.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_cardBrand(intPtrPreAuthCompletion, _param.cardBrand);
            }


            if (_param.cardDataEntryMode != null && (_param.cardDataEntryMode.Length) > 0)
            {
                // String form of the card data entry mode. The enum form, CrdDataEntryMd, is sent
                // further down, so when both are set the enum call is the one made last.
                DLLProgram.PreAuthCompletion_cardDataEntryModeByString(intPtrPreAuthCompletion, _param.cardDataEntryMode);
            }


            DLLProgram.PreAuthCompletion_forceOnlineFlag(intPtrPreAuthCompletion, _param.forceOnlineFlag);


            DLLProgram.PreAuthCompletion_partialApproval(intPtrPreAuthCompletion, _param.partialApproval);


            // Always sent, together with receiptItemNum as its count, even when no receipt items
            // are given.
            DLLProgram.PreAuthCompletion_receiptConstruct(intPtrPreAuthCompletion, _param.receiptConstruct, _param.receiptItemNum);


            // mobilePhone goes with mobileNum as its count, and the pair is sent unconditionally.
            DLLProgram.PreAuthCompletion_mobilePhone(intPtrPreAuthCompletion, _param.mobilePhone, _param.mobileNum);


            if (_param.emailAddress != null && (_param.emailAddress.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_emailAddress(intPtrPreAuthCompletion, _param.emailAddress);
            }


            if (_param.merchantIdentification != null && (_param.merchantIdentification.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_merchantIdentification(intPtrPreAuthCompletion, _param.merchantIdentification);
            }


            if (_param.merchantIdentificationName != null && (_param.merchantIdentificationName.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_merchantIdentificationName(intPtrPreAuthCompletion, _param.merchantIdentificationName);
            }


            if (_param.poiIdentificationId != null && (_param.poiIdentificationId.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_poiIdentificationId(intPtrPreAuthCompletion, _param.poiIdentificationId);
            }


            if (_param.tokenIdentification != null && (_param.tokenIdentification.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_tokenIdentification(intPtrPreAuthCompletion, _param.tokenIdentification);
            }


            // Sent whether true or false, like the other flags.
            DLLProgram.PreAuthCompletion_requiredESignFlag(intPtrPreAuthCompletion, _param.requiredESignFlag);


            if (_param.transactionReference != null && (_param.transactionReference.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_transactionReference(intPtrPreAuthCompletion, _param.transactionReference);
            }
            if (_param.totalAmount != null && _param.totalAmount.Length > 0)
            {
                DLLProgram.PreAuthCompletion_totalAmount(intPtrPreAuthCompletion, _param.totalAmount);
            }


            if (_param.transactionType != null && (_param.transactionType.Length) > 0)
            {
                // String form of the transaction type; the TxTp enum form is also sent later when
                // it is 0 or above.
                DLLProgram.PreAuthCompletion_transactionTypeByString(intPtrPreAuthCompletion, _param.transactionType);
            }


            if (_param.requestedAmount != null && (_param.requestedAmount.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_requestedAmount(intPtrPreAuthCompletion, _param.requestedAmount);
            }


            if (_param.gratuity != null && (_param.gratuity.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_gratuity(intPtrPreAuthCompletion, _param.gratuity);
            }


            // The sale items travel with saleItemNum and are always sent, so a zero count still
            // reaches the native side.
            DLLProgram.PreAuthCompletion_addSaleItem(intPtrPreAuthCompletion, _param.saleItems, _param.saleItemNum);


            if (_param.cashBack != null && (_param.cashBack.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_cashback(intPtrPreAuthCompletion, _param.cashBack);
            }


            if (_param.currency != null && (_param.currency.Length) > 0)
            {
                // Currency, account type, amount qualifier and reconciliation type each have a
                // string setter here and an enum setter below; both can be called for the same
                // request.
                DLLProgram.PreAuthCompletion_currencyByString(intPtrPreAuthCompletion, _param.currency);
            }


            if (_param.accountType != null && (_param.accountType.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_accountTypeByString(intPtrPreAuthCompletion, _param.accountType);
            }


            if (_param.maskedPAN != null && (_param.maskedPAN.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_maskedPAN(intPtrPreAuthCompletion, _param.maskedPAN);
            }


            if (_param.expiryDate != null && (_param.expiryDate.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_expiryDate(intPtrPreAuthCompletion, _param.expiryDate);
            }


            if (_param.pan != null && (_param.pan.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_pan(intPtrPreAuthCompletion, _param.pan);
            }


            if (_param.postCode != null && (_param.postCode.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_postCode(intPtrPreAuthCompletion, _param.postCode);
            }


            if (_param.addressLine != null && (_param.addressLine.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_addressLine(intPtrPreAuthCompletion, _param.addressLine);
            }


            if (_param.cvv2 != null && (_param.cvv2.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_cvv2(intPtrPreAuthCompletion, _param.cvv2);
            }


            if (_param.track1 != null && (_param.track1.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_track1(intPtrPreAuthCompletion, _param.track1);
            }


            if (_param.track2 != null && (_param.track2.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_track2(intPtrPreAuthCompletion, _param.track2);
            }


            if (_param.track3 != null && (_param.track3.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_track3(intPtrPreAuthCompletion, _param.track3);
            }


            if (_param.orgAuthorisationCode != null && (_param.orgAuthorisationCode.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_orgAuthorisationCode(intPtrPreAuthCompletion, _param.orgAuthorisationCode);
            }


            if (_param.orgAuthorisationIdentification != null && (_param.orgAuthorisationIdentification.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_orgAuthorisationIdentification(intPtrPreAuthCompletion, _param.orgAuthorisationIdentification);
            }


            if (_param.orgIssuerReferenceData != null && (_param.orgIssuerReferenceData.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_orgIssuerReferenceData(intPtrPreAuthCompletion, _param.orgIssuerReferenceData);
            }


            if (_param.orgPoiIdentificationId != null && (_param.orgPoiIdentificationId.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_orgPoiIdentificationId(intPtrPreAuthCompletion, _param.orgPoiIdentificationId);
            }


            if (_param.orgPoiTransactionIdentification != null && (_param.orgPoiTransactionIdentification.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_orgPoiTransactionIdentification(intPtrPreAuthCompletion, _param.orgPoiTransactionIdentification);
            }


            if (_param.orgTransactionDateTime != null && (_param.orgTransactionDateTime.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_orgTransactionDateTime(intPtrPreAuthCompletion, _param.orgTransactionDateTime);
            }


            if (_param.orgTransactionReference != null && (_param.orgTransactionReference.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_orgTransactionReference(intPtrPreAuthCompletion, _param.orgTransactionReference);
            }


            if (_param.orgExchangeIdentification != null && (_param.orgExchangeIdentification.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_orgExchangeIdentification(intPtrPreAuthCompletion, _param.orgExchangeIdentification);
            }


            // Sent unconditionally, so a non-reversal completion passes false explicitly.
            DLLProgram.PreAuthCompletion_isFullReversal(intPtrPreAuthCompletion, _param.isFullReversal);


            if (_param.reversalReason != null && (_param.reversalReason.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_reversalReason(intPtrPreAuthCompletion, _param.reversalReason);
            }


            if (_param.reversedAmount != null && (_param.reversedAmount.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_reversedAmount(intPtrPreAuthCompletion, _param.reversedAmount);
            }


            if (_param.amountQualifier != null && (_param.amountQualifier.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_amountQualifierByString(intPtrPreAuthCompletion, _param.amountQualifier);
            }


            if (_param.cumulativeAmount != null && (_param.cumulativeAmount.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_cumulativeAmount(intPtrPreAuthCompletion, _param.cumulativeAmount);
            }


            if (_param.invoiceNumber != null && (_param.invoiceNumber.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_invoiceNumber(intPtrPreAuthCompletion, _param.invoiceNumber);
            }


            if (_param.merchantCategoryCode != null && (_param.merchantCategoryCode.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_merchantCategoryCode(intPtrPreAuthCompletion, _param.merchantCategoryCode);
            }


            if (_param.additionalService != null && (_param.additionalService.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_additionalService(intPtrPreAuthCompletion, _param.additionalService);
            }


            if (_param.accountReference != null && (_param.accountReference.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_accountReference(intPtrPreAuthCompletion, _param.accountReference);
            }


            if (_param.reconciliationType != null && (_param.reconciliationType.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_reconciliationTypeByString(intPtrPreAuthCompletion, _param.reconciliationType);
            }


            if (_param.acquirerIdentification != null && (_param.acquirerIdentification.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_acquirerIdentification(intPtrPreAuthCompletion, _param.acquirerIdentification);
            }


            if (_param.poiReconciliationIdentification != null && (_param.poiReconciliationIdentification.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_poiReconciliationIdentification(intPtrPreAuthCompletion, _param.poiReconciliationIdentification);
            }


            // Enum fields are sent only when their integer value is 0 or above, so a negative
            // value means "not set". For example, if Ccy casts to -1 this call is skipped, and
            // only a currency string sent earlier, if any, reaches the request.
            if ((int)_param.Ccy >= 0)
            {
                DLLProgram.PreAuthCompletion_currency(intPtrPreAuthCompletion, _param.Ccy);
            }


            if ((int)_param.AcctTp >= 0)
            {
                DLLProgram.PreAuthCompletion_accountType(intPtrPreAuthCompletion, _param.AcctTp);
            }


            if ((int)_param.TxTp >= 0)
            {
                DLLProgram.PreAuthCompletion_transactionType(intPtrPreAuthCompletion, _param.TxTp);
            }


            if ((int)_param.AmtQlfr >= 0)
            {
                DLLProgram.PreAuthCompletion_amountQualifier(intPtrPreAuthCompletion, _param.AmtQlfr);
            }


            if ((int)_param.RcncltnTp >= 0)
            {
                DLLProgram.PreAuthCompletion_reconciliationType(intPtrPreAuthCompletion, _param.RcncltnTp);
            }


            if ((int)_param.CrdDataEntryMd >= 0)
            {
                DLLProgram.PreAuthCompletion_cardDataEntryMode(intPtrPreAuthCompletion, _param.CrdDataEntryMd);
            }


            // Destination calls run in a fixed order. With only destSN set, there is one terminal
            // call. With both destSN and destServiceId non-empty, three calls are made: terminal,
            // serviceIdSNDestination, then serviceDestination.
            if (_param.destSN != null && (_param.destSN.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_terminal(intPtrPreAuthCompletion, _param.destSN);
            }

            if (_param.destSN != null && (_param.destSN.Length) > 0 && _param.destServiceId != null && (_param.destServiceId.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_serviceIdSNDestination(intPtrPreAuthCompletion, _param.destServiceId, _param.destSN);
            }

            if (_param.destServiceId != null && (_param.destServiceId.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_serviceDestination(intPtrPreAuthCompletion, _param.destServiceId);
            }


            // LAN needs both values; an IP with an empty or null port sends no LAN destination at
            // all.
            if (_param.destIp != null && (_param.destIp.Length) > 0 && _param.destPort != null && (_param.destPort.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_terminalOnLan(intPtrPreAuthCompletion, _param.destIp, _param.destPort);
            }


            // A single destSerialPort value is sent through both the USB setter and, just below,
            // the UART setter, USB first.
            if (_param.destSerialPort != null && (_param.destSerialPort.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_terminalOnUsb(intPtrPreAuthCompletion, _param.destSerialPort);
            }


            if (_param.destSerialPort != null && (_param.destSerialPort.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_terminalOnUart(intPtrPreAuthCompletion, _param.destSerialPort);
            }


            // Bluetooth destination by MAC. It is checked independently of the earlier
            // destinations, so it can be sent alongside them.
            if (_param.destBtMac != null && (_param.destBtMac.Length) > 0)
            {
                DLLProgram.PreAuthCompletion_terminalOnBluetooth(intPtrPreAuthCompletion, _param.destBtMac);
            }

        }
        /// <summary>
        /// Frees the native object and then suppresses the finalizer, because nothing is left for
        /// it to release.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing and finalizer paths do the same work, since the only resource held is the
        /// native handle; the flag ensures that work happens once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (intPtrPreAuthCompletion != IntPtr.Zero)
                {
                    DLLProgram.DestroyPreAuthCompletion(intPtrPreAuthCompletion);
                    // Zeroing the handle stops DestroyPreAuthCompletion or a later Dispose from
                    // destroying the same native object twice.
                    intPtrPreAuthCompletion = IntPtr.Zero;
                }

                this.disposed = true;
            }
        }



        /// <summary>
        /// Frees the handle when the caller never called Dispose or DestroyPreAuthCompletion.
        /// </summary>
        ~PreAuthCompletionExchange()
        {
            Dispose(false);
        }
        /// <summary>
        /// Releases the handle without setting disposed. A later Dispose still enters its block,
        /// finds IntPtr.Zero, and only marks the object as disposed.
        /// </summary>
        public void DestroyPreAuthCompletion()
        {
            if (intPtrPreAuthCompletion != IntPtr.Zero)
            {
                DLLProgram.DestroyPreAuthCompletion(intPtrPreAuthCompletion);
                intPtrPreAuthCompletion = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Returns the exchange identifier, or an empty string when none is reported or either
        /// native call throws, so the caller cannot tell those two cases apart from the result.
        /// </summary>
        public string StartAsyncExchange(ST_PreAuthCompletion_Callback_Func callbacks)
        {
            string id = "";
            try
            {
                // Buffer with a capacity of 256 characters that the identifier call writes into.
                StringBuilder sb = new StringBuilder(256);


                DLLProgram.PreAuthCompletion_startAsyncExchange(intPtrPreAuthCompletion, callbacks);

                // The identifier is queried only after the start call on the same handle; this is
                // the only place in the class where it is read.
                DLLProgram.PreAuthCompletion_exchangeIdentification(intPtrPreAuthCompletion, sb);


                // An empty buffer leaves id as the empty string set above.
                if (sb != null && (sb.Length) > 0)
                {
                    id = sb.ToString();
                }


                return id;

            }
            catch (Exception)
            {
                // id is assigned only after both native calls succeed, so any exception caught
                // here returns the empty string.
                return id;
            }
        }

    }
}
