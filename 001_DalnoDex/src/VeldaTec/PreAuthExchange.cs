/*
 * Builds a native pre-authorisation request from a PreAuthParam and starts it. The parameters
 * carry amounts, card and cardholder data, org-prefixed references, reversal details and
 * reconciliation data. The constructor creates the native object behind intPtrPreAuth and pushes
 * values in a fixed order. Text fields are sent only when non-empty, flags and array-with-count
 * pairs always, enum settings only when non-negative, and destination and link settings last.
 * StartAsyncExchange then starts the exchange and returns the identifier the native side writes
 * back, or an empty string on failure. Dispose, the finalizer and DestroyPreAuth each release the
 * native object and clear the handle.
 */
using System;
using System.Text;

namespace VeldaTec
{
    public class PreAuthExchange
    {
        private readonly PreAuthParam _param;

        /// <summary>
        /// Handle to the native pre-authorisation object that every setter and StartAsyncExchange
        /// act on. It is IntPtr.Zero once released.
        /// </summary>
        public IntPtr intPtrPreAuth;
        
        /// <summary>
        /// Makes Dispose idempotent: the second and later calls find it true and do nothing.
        /// </summary>
        private bool disposed = false;
        
        public PreAuthExchange(PreAuthParam param)
        {
            _param = param;

            // Has to come first, because every later call takes the handle it returns.
            intPtrPreAuth = DLLProgram.CreatePreAuth();

            // As with every text field below, null and empty are both treated as absent and the
            // setter is skipped.
            if (_param.cashierIdentification != null && _param.cashierIdentification.Length > 0)
            {
                DLLProgram.PreAuth_cashierIdentification(intPtrPreAuth, _param.cashierIdentification);
            }
            
            // Sent on every construction, so a false value is passed explicitly rather than left
            // out.
            DLLProgram.PreAuth_runInBackground(intPtrPreAuth, _param.runInBackground);
           
            // Tax entries go to the native call together with vatNum, with no guard here. An empty
            // or null array and whatever count the caller set are passed through as they are.
            DLLProgram.PreAuth_valueAddedTax(intPtrPreAuth, _param.valueAddedTax, _param.vatNum);
            
            // Fees follow the same pattern, passed with feesNum and never skipped.
            DLLProgram.PreAuth_fees(intPtrPreAuth, _param.fees, _param.feesNum);

            // Three separate additional sale data slots, each sent on its own when non-empty.
            if (_param.additionalSaleData != null && _param.additionalSaleData.Length > 0)
            {
                DLLProgram.PreAuth_additionalSaleData(intPtrPreAuth, _param.additionalSaleData);
            }
            
            if (_param.additionalSaleData1 != null && _param.additionalSaleData1.Length > 0)
            {
                DLLProgram.PreAuth_additionalSaleData1(intPtrPreAuth, _param.additionalSaleData1);
            }
            
            if (_param.additionalSaleData2 != null && _param.additionalSaleData2.Length > 0)
            {
                DLLProgram.PreAuth_additionalSaleData2(intPtrPreAuth, _param.additionalSaleData2);
            }
            
            if (_param.cardBrand != null && _param.cardBrand.Length > 0)
            {
                DLLProgram.PreAuth_cardBrand(intPtrPreAuth, _param.cardBrand);
            }
            
            // The entry mode as text. The enum CrdDataEntryMd is applied much later, after all the
            // text setters, so when both are set the enum call comes second.
            if (_param.cardDataEntryMode != null && _param.cardDataEntryMode.Length > 0)
            {
                DLLProgram.PreAuth_cardDataEntryModeByString(intPtrPreAuth, _param.cardDataEntryMode);
            }
            
            // forceOnlineFlag, partialApproval and requiredESignFlag are all sent on every
            // construction, whatever their value.
            DLLProgram.PreAuth_forceOnlineFlag(intPtrPreAuth, _param.forceOnlineFlag);
            
            DLLProgram.PreAuth_partialApproval(intPtrPreAuth, _param.partialApproval);
            
            // Receipt lines are passed with receiptItemNum, and mobile numbers with mobileNum just
            // below. Both follow the unconditional array-and-count pattern used for tax and fees.
            DLLProgram.PreAuth_receiptConstruct(intPtrPreAuth, _param.receiptConstruct,_param.receiptItemNum);

            DLLProgram.PreAuth_mobilePhone(intPtrPreAuth, _param.mobilePhone,_param.mobileNum);

            if (_param.emailAddress != null && _param.emailAddress.Length > 0)
            {
                DLLProgram.PreAuth_emailAddress(intPtrPreAuth, _param.emailAddress);
            }
            
            if (_param.merchantIdentification != null && _param.merchantIdentification.Length > 0)
            {
                DLLProgram.PreAuth_merchantIdentification(intPtrPreAuth, _param.merchantIdentification);
            }
            
            if (_param.merchantIdentificationName != null && _param.merchantIdentificationName.Length > 0)
            {
                DLLProgram.PreAuth_merchantIdentificationName(intPtrPreAuth, _param.merchantIdentificationName);
            }
            
            if (_param.poiIdentificationId != null && _param.poiIdentificationId.Length > 0)
            {
                DLLProgram.PreAuth_poiIdentificationId(intPtrPreAuth, _param.poiIdentificationId);
            }
            
            if (_param.tokenIdentification != null && _param.tokenIdentification.Length > 0)
            {
                DLLProgram.PreAuth_tokenIdentification(intPtrPreAuth, _param.tokenIdentification);
            }
            
            DLLProgram.PreAuth_requiredESignFlag(intPtrPreAuth, _param.requiredESignFlag);
            
            // Transaction reference and type are optional. The type here is text, and TxTp later
            // goes through a separate enum setter.
            if (_param.transactionReference != null && _param.transactionReference.Length > 0)
            {
                DLLProgram.PreAuth_transactionReference(intPtrPreAuth, _param.transactionReference);
            }
            if (_param.totalAmount != null && _param.totalAmount.Length > 0)
            {
                DLLProgram.PreAuth_totalAmount(intPtrPreAuth, _param.totalAmount);
            }
            
            if (_param.transactionType != null && _param.transactionType.Length > 0)
            {
                DLLProgram.PreAuth_transactionTypeByString(intPtrPreAuth, _param.transactionType);
            }

            // Amount fields are passed as the caller's strings, unparsed, so their format is not
            // checked or changed here.
            if (_param.requestedAmount != null && _param.requestedAmount.Length > 0)
            {
                DLLProgram.PreAuth_requestedAmount(intPtrPreAuth, _param.requestedAmount);
            }

            if (_param.gratuity != null && _param.gratuity.Length > 0)
            {
                DLLProgram.PreAuth_gratuity(intPtrPreAuth, _param.gratuity);
            }
            
            // Sale items always go through as the array plus saleItemNum, even when the optional
            // amount fields around them are skipped.
            DLLProgram.PreAuth_addSaleItem(intPtrPreAuth, _param.saleItems,_param.saleItemNum);

            if (_param.cashBack != null && _param.cashBack.Length > 0)
            {
                DLLProgram.PreAuth_cashback(intPtrPreAuth, _param.cashBack);
            }

            // Currency as text. Ccy later sends the enum form through its own setter.
            if (_param.currency != null && _param.currency.Length > 0)
            {
                DLLProgram.PreAuth_currencyByString(intPtrPreAuth, _param.currency);
            }
            
            if (_param.accountType != null && _param.accountType.Length > 0)
            {
                DLLProgram.PreAuth_accountTypeByString(intPtrPreAuth, _param.accountType);
            }

            // Card details follow: masked PAN, expiry, PAN, postcode, address line and CVV2. Each
            // is independent and sent only when present, and nothing here compares them with one
            // another.
            if (_param.maskedPAN != null && _param.maskedPAN.Length > 0)
            {
                DLLProgram.PreAuth_maskedPAN(intPtrPreAuth, _param.maskedPAN);
            }
            
            if (_param.expiryDate != null && _param.expiryDate.Length > 0)
            {
                DLLProgram.PreAuth_expiryDate(intPtrPreAuth, _param.expiryDate);
            }
            
            if (_param.pan != null && _param.pan.Length > 0)
            {
                DLLProgram.PreAuth_pan(intPtrPreAuth, _param.pan);
            }
            
            if (_param.postCode != null && _param.postCode.Length > 0)
            {
                DLLProgram.PreAuth_postCode(intPtrPreAuth, _param.postCode);
            }
            
            if (_param.addressLine != null && _param.addressLine.Length > 0)
            {
                DLLProgram.PreAuth_addressLine(intPtrPreAuth, _param.addressLine);
            }
            
            if (_param.cvv2 != null && _param.cvv2.Length > 0)
            {
                DLLProgram.PreAuth_cvv2(intPtrPreAuth, _param.cvv2);
            }

            // Up to three magnetic-track strings, each checked and sent independently.
            if (_param.track1 != null && _param.track1.Length > 0)
            {
                DLLProgram.PreAuth_track1(intPtrPreAuth, _param.track1);
            }
            if (_param.track2 != null && _param.track2.Length > 0)
            {
                DLLProgram.PreAuth_track2(intPtrPreAuth, _param.track2);
            }
            if (_param.track3 != null && _param.track3.Length > 0)
            {
                DLLProgram.PreAuth_track3(intPtrPreAuth, _param.track3);
            }

            // The org-prefixed fields are a group of optional values, each sent only when filled
            // in and in the order written here.
            if (_param.orgAuthorisationCode != null && _param.orgAuthorisationCode.Length > 0)
            {
                DLLProgram.PreAuth_orgAuthorisationCode(intPtrPreAuth, _param.orgAuthorisationCode);
            }
            
            if (_param.orgAuthorisationIdentification != null && _param.orgAuthorisationIdentification.Length > 0)
            {
                DLLProgram.PreAuth_orgAuthorisationIdentification(intPtrPreAuth, _param.orgAuthorisationIdentification);
            }
            
            if (_param.orgIssuerReferenceData != null && _param.orgIssuerReferenceData.Length > 0)
            {
                DLLProgram.PreAuth_orgIssuerReferenceData(intPtrPreAuth, _param.orgIssuerReferenceData);
            }
            
            if (_param.orgPoiIdentificationId != null && _param.orgPoiIdentificationId.Length > 0)
            {
                DLLProgram.PreAuth_orgPoiIdentificationId(intPtrPreAuth, _param.orgPoiIdentificationId);
            }
            
            if (_param.orgPoiTransactionIdentification != null && _param.orgPoiTransactionIdentification.Length > 0)
            {
                DLLProgram.PreAuth_orgPoiTransactionIdentification(intPtrPreAuth, _param.orgPoiTransactionIdentification);
            }

            // The date and time are passed as text, with no parsing or validation in this class.
            if (_param.orgTransactionDateTime != null && _param.orgTransactionDateTime.Length > 0)
            {
                DLLProgram.PreAuth_orgTransactionDateTime(intPtrPreAuth, _param.orgTransactionDateTime);
            }
            
            if (_param.orgTransactionReference != null && _param.orgTransactionReference.Length > 0)
            {
                DLLProgram.PreAuth_orgTransactionReference(intPtrPreAuth, _param.orgTransactionReference);
            }
            
            if (_param.orgExchangeIdentification != null && _param.orgExchangeIdentification.Length > 0)
            {
                DLLProgram.PreAuth_orgExchangeIdentification(intPtrPreAuth, _param.orgExchangeIdentification);
            }
            
            // isFullReversal is always sent, while reversalReason and reversedAmount follow only
            // when non-empty. A false flag therefore reaches the native object even when no
            // reversal data is given.
            DLLProgram.PreAuth_isFullReversal(intPtrPreAuth, _param.isFullReversal);
            
            if (_param.reversalReason != null && _param.reversalReason.Length > 0)
            {
                DLLProgram.PreAuth_reversalReason(intPtrPreAuth, _param.reversalReason);
            }
            
            if (_param.reversedAmount != null && _param.reversedAmount.Length > 0)
            {
                DLLProgram.PreAuth_reversedAmount(intPtrPreAuth, _param.reversedAmount);
            }
            
            // Amount qualifier as text. AmtQlfr later supplies the enum form.
            if (_param.amountQualifier != null && _param.amountQualifier.Length > 0)
            {
                DLLProgram.PreAuth_amountQualifierByString(intPtrPreAuth, _param.amountQualifier);
            }
            
            // Cumulative amount, invoice number and merchant category code are plain optional
            // strings, each sent without conversion.
            if (_param.cumulativeAmount != null && _param.cumulativeAmount.Length > 0)
            {
                DLLProgram.PreAuth_cumulativeAmount(intPtrPreAuth, _param.cumulativeAmount);
            }
            
            if (_param.invoiceNumber != null && _param.invoiceNumber.Length > 0)
            {
                DLLProgram.PreAuth_invoiceNumber(intPtrPreAuth, _param.invoiceNumber);
            }
            
            if (_param.merchantCategoryCode != null && _param.merchantCategoryCode.Length > 0)
            {
                DLLProgram.PreAuth_merchantCategoryCode(intPtrPreAuth, _param.merchantCategoryCode);
            }
            
            if (_param.additionalService != null && _param.additionalService.Length > 0)
            {
                DLLProgram.PreAuth_additionalService(intPtrPreAuth, _param.additionalService);
            }
            
            if (_param.accountReference != null && _param.accountReference.Length > 0)
            {
                DLLProgram.PreAuth_accountReference(intPtrPreAuth, _param.accountReference);
            }
            
            // Reconciliation type as text. RcncltnTp later sends the enum form, followed by
            // nothing else in this group.
            if (_param.reconciliationType != null && _param.reconciliationType.Length > 0)
            {
                DLLProgram.PreAuth_reconciliationTypeByString(intPtrPreAuth, _param.reconciliationType);
            }
            
            if (_param.acquirerIdentification != null && _param.acquirerIdentification.Length > 0)
            {
                DLLProgram.PreAuth_acquirerIdentification(intPtrPreAuth, _param.acquirerIdentification);
            }
            
            if (_param.poiReconciliationIdentification != null && _param.poiReconciliationIdentification.Length > 0)
            {
                DLLProgram.PreAuth_poiReconciliationIdentification(intPtrPreAuth, _param.poiReconciliationIdentification);
            }

            // The enum settings start here, after every text setter. A negative value means unset.
            // If currency is given both as text and as Ccy, two native calls happen, the text one
            // earlier and this one now.
            if ((int)_param.Ccy >= 0)
            {
                DLLProgram.PreAuth_currency(intPtrPreAuth, _param.Ccy);
            }
            
            // Account type uses the same rule: sent only when the enum value is zero or more.
            if ((int)_param.AcctTp >= 0)
            {
                DLLProgram.PreAuth_accountType(intPtrPreAuth, _param.AcctTp);
            }
            
            // A TxTp of 0 is sent, while any negative value skips the call.
            if ((int)_param.TxTp >= 0)
            {
                DLLProgram.PreAuth_transactionType(intPtrPreAuth, _param.TxTp);
            }
            
            if ((int)_param.AmtQlfr >= 0)
            {
                DLLProgram.PreAuth_amountQualifier(intPtrPreAuth, _param.AmtQlfr);
            }
            
            if ((int)_param.RcncltnTp >= 0)
            {
                DLLProgram.PreAuth_reconciliationType(intPtrPreAuth, _param.RcncltnTp);
            }
            
            // Last of the enum group. When a text entry mode was also supplied, this call follows
            // it.
            if ((int)_param.CrdDataEntryMd >= 0)
            {
                DLLProgram.PreAuth_cardDataEntryMode(intPtrPreAuth, _param.CrdDataEntryMd);
            }
            
            #region serial number and service ID

            // Destination addressing is applied only after all transaction fields have been
            // pushed.
            if (_param.destSN != null && _param.destSN.Length > 0)
            {
                DLLProgram.PreAuth_terminal(intPtrPreAuth, _param.destSN);
            }
            
            // With serial number "A" and service ID "B", three calls run in order: terminal with
            // "A", the combined call with "B" and "A", then serviceDestination with "B".
            if (_param.destSN != null && _param.destSN.Length > 0 && 
                _param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.PreAuth_serviceIdSNDestination(intPtrPreAuth, _param.destServiceId,_param.destSN);
            }
            
            if (_param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.PreAuth_serviceDestination(intPtrPreAuth, _param.destServiceId);
            }

            #endregion

            #region Communication Mode

            // A LAN destination requires both address and port to be non-empty.
            if (_param.destIp != null && _param.destIp.Length > 0 && 
                _param.destPort != null && _param.destPort.Length > 0)
            {
                DLLProgram.PreAuth_terminalOnLan(intPtrPreAuth, _param.destIp, _param.destPort);
            }

            // The same destSerialPort value is sent to both the USB and the UART setter whenever
            // it is set.
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.PreAuth_terminalOnUsb(intPtrPreAuth, _param.destSerialPort);
            }

            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.PreAuth_terminalOnUart(intPtrPreAuth, _param.destSerialPort);
            }

            // The Bluetooth destination is set from destBtMac alone, independent of the LAN and
            // serial values.
            if (_param.destBtMac != null && _param.destBtMac.Length > 0)
            {
                DLLProgram.PreAuth_terminalOnBluetooth(intPtrPreAuth, _param.destBtMac);
            }

            #endregion
        }
        
        public void Dispose()
        {
            Dispose(true);
            // After an explicit release the finalizer has nothing to free, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // A handle already zeroed by DestroyPreAuth is skipped here, so the native destroy
                // runs at most once on this path.
                if (intPtrPreAuth != IntPtr.Zero)
                {
                    DLLProgram.DestroyPreAuth(intPtrPreAuth);
                    intPtrPreAuth = IntPtr.Zero;
                }

                disposed = true;
            }
        }
        
        /// <summary>
        /// Runs the same release code as Dispose, so an instance that is never disposed still frees
        /// its native object when collected.
        /// </summary>
        ~PreAuthExchange()
        {
            Dispose(false);
        }
        
        /// <summary>
        /// Frees the native object immediately and clears the handle. A later Dispose or finalizer
        /// then sees IntPtr.Zero and does not destroy again.
        /// </summary>
        public void DestroyPreAuth()
        {
            DLLProgram.DestroyPreAuth(intPtrPreAuth);
            intPtrPreAuth = IntPtr.Zero;
        }

        public string StartAsyncExchange(ST_PreAuth_Callback_Func callbacks)
        {
            string exchangeId = "";

            try
            {
                // A buffer with room for 256 characters that the identifier call fills in.
                StringBuilder _exchangeIdentification = new StringBuilder(256);
                
                DLLProgram.PreAuth_startAsyncExchange(intPtrPreAuth,callbacks);
                // Uses the same handle as the start call, immediately after it returns.
                DLLProgram.PreAuth_exchangeIdentification(intPtrPreAuth,_exchangeIdentification);

                if (_exchangeIdentification != null && _exchangeIdentification.Length > 0)
                {
                    exchangeId = _exchangeIdentification.ToString();
                }
                
                return exchangeId;
            }
            catch (Exception)
            {
                // Any exception from the two native calls gives back the empty string, the same
                // value returned when no identifier was written.
                return exchangeId;
            }
        }
    }
}
