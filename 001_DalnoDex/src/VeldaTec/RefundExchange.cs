/*
 * Builds a refund request in the native payment library and starts it as an asynchronous exchange.
 * The constructor creates the native refund object, transfers each filled field of a RefundParam
 * through its own native setter, and then adds every terminal destination the filled fields allow.
 * The handle is shared by all the setters and by StartAsyncExchange, so the exchange can only
 * start after construction and before the handle is released. Dispose, or the finalizer if Dispose
 * is never called, frees the handle once.
 */
using System;
using System.Text;

namespace VeldaTec
{
    /// <summary>
    /// For solving issues arising from erroneous Sale transactions, it is possible to run Refund
    /// transaction, i.e. reimburse payment on the Customer's Card.
    /// </summary>
    public class RefundExchange
    {
        /// <summary>
        /// Parameters supplied by the caller. They are read only while the constructor runs, so
        /// editing them afterwards has no effect on the native refund object.
        /// </summary>
        private readonly RefundParam _param;
        /// <summary>
        /// object ptr for dll
        /// </summary>
        public IntPtr intPtrRefund;
        /// <summary>
        /// Guards the release block in Dispose(bool), so repeated Dispose calls, or Dispose
        /// followed by the finalizer, release the native object only once.
        /// </summary>
        private bool disposed;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="param"></param>
        public RefundExchange(RefundParam param)
        {
            _param = param;
            // Created first because every setter below needs this handle.
            intPtrRefund = DLLProgram.CreateRefund();
            
            // Each optional string is passed only when it is neither null nor empty. Leaving a
            // field empty means the native default is kept, not overwritten with an empty value.
            if (_param.cashierIdentification != null && _param.cashierIdentification.Length > 0)
            {
                DLLProgram.Refund_cashierIdentification(intPtrRefund, _param.cashierIdentification);
            }
            // Unlike the strings, the background flag and the VAT and fees arrays are always
            // passed. Each array is paired with its own count field instead of its length.
            DLLProgram.Refund_runInBackground(intPtrRefund, _param.runInBackground);
            DLLProgram.Refund_valueAddedTax(intPtrRefund,_param.valueAddedTax,_param.vatNum);
            DLLProgram.Refund_fees(intPtrRefund,_param.fees,_param.feesNum);
            
            if (_param.additionalSaleData != null && _param.additionalSaleData.Length > 0)
            {
                DLLProgram.Refund_additionalSaleData(intPtrRefund, _param.additionalSaleData);
            }
            if (_param.additionalSaleData1 != null && _param.additionalSaleData1.Length > 0)
            {
                DLLProgram.Refund_additionalSaleData1(intPtrRefund, _param.additionalSaleData1);
            }
            if (_param.additionalSaleData2 != null && _param.additionalSaleData2.Length > 0)
            {
                DLLProgram.Refund_additionalSaleData2(intPtrRefund, _param.additionalSaleData2);
            }
            if (_param.cardBrand != null && _param.cardBrand.Length > 0)
            {
                DLLProgram.Refund_cardBrand(intPtrRefund, _param.cardBrand);
            }
            if (_param.cardDataEntryMode != null && _param.cardDataEntryMode.Length > 0)
            {
                // The string form of the entry mode is sent here. If CrdDataEntryMd is also
                // non-negative, the enum setter near the end runs afterwards, so the enum value is
                // the last one the native object receives.
                DLLProgram.Refund_cardDataEntryModeByString(intPtrRefund, _param.cardDataEntryMode);
            }
            DLLProgram.Refund_forceOnlineFlag(intPtrRefund, _param.forceOnlineFlag);
            DLLProgram.Refund_partialApproval(intPtrRefund, _param.partialApproval);
            DLLProgram.Refund_receiptConstruct(intPtrRefund,_param.receiptConstruct,_param.receiptItemNum);
            DLLProgram.Refund_mobilePhone(intPtrRefund,_param.mobilePhone,_param.mobileNum);
            
            if (_param.emailAddress != null && _param.emailAddress.Length > 0)
            {
                DLLProgram.Refund_emailAddress(intPtrRefund, _param.emailAddress);
            }
            if (_param.merchantIdentification != null && _param.merchantIdentification.Length > 0)
            {
                DLLProgram.Refund_merchantIdentification(intPtrRefund, _param.merchantIdentification);
            }
            if (_param.merchantIdentificationName != null && _param.merchantIdentificationName.Length > 0)
            {
                DLLProgram.Refund_merchantIdentificationName(intPtrRefund, _param.merchantIdentificationName);
            }
            if (_param.poiIdentificationId != null && _param.poiIdentificationId.Length > 0)
            {
                DLLProgram.Refund_poiIdentificationId(intPtrRefund, _param.poiIdentificationId);
            }
            
            if (_param.tokenIdentification != null && _param.tokenIdentification.Length > 0)
            {
                DLLProgram.Refund_tokenIdentification(intPtrRefund,_param.tokenIdentification);
            }
            // Passed whatever its value, like forceOnlineFlag, partialApproval and isFullReversal,
            // so the parameter object's default reaches the native side when the caller leaves it
            // alone.
            DLLProgram.Refund_requiredESignFlag(intPtrRefund, _param.requiredESignFlag);

            if (_param.transactionReference != null && _param.transactionReference.Length > 0)
            {
                DLLProgram.Refund_transactionReference(intPtrRefund, _param.transactionReference);
            }
            if (_param.totalAmount != null && _param.totalAmount.Length > 0)
            {
                DLLProgram.Refund_totalAmount(intPtrRefund, _param.totalAmount);
            }
            if (_param.transactionType != null && _param.transactionType.Length > 0)
            {
                DLLProgram.Refund_transactionTypeByString(intPtrRefund, _param.transactionType);
            }
            if (_param.requestedAmount != null && _param.requestedAmount.Length > 0)
            {
                DLLProgram.Refund_requestedAmount(intPtrRefund, _param.requestedAmount);
            }
            if (_param.gratuity != null && _param.gratuity.Length > 0)
            {
                DLLProgram.Refund_gratuity(intPtrRefund, _param.gratuity);
            }
            // Sent every time, together with saleItemNum, even when no sale items were filled in.
            DLLProgram.Refund_addSaleItem(intPtrRefund, _param.saleItems,_param.saleItemNum);
            if (_param.cashBack != null && _param.cashBack.Length > 0)
            {
                DLLProgram.Refund_cashback(intPtrRefund, _param.cashBack);
            }
            if (_param.currency != null && _param.currency.Length > 0)
            {
                DLLProgram.Refund_currencyByString(intPtrRefund, _param.currency);
            }
            if (_param.accountType != null && _param.accountType.Length > 0)
            {
                DLLProgram.Refund_accountTypeByString(intPtrRefund, _param.accountType);
            }

            if (_param.maskedPAN != null && _param.maskedPAN.Length > 0)
            {
                DLLProgram.Refund_maskedPAN(intPtrRefund, _param.maskedPAN);
            }
            if (_param.expiryDate != null && _param.expiryDate.Length > 0)
            {
                DLLProgram.Refund_expiryDate(intPtrRefund, _param.expiryDate);
            }
            if (_param.pan != null && _param.pan.Length > 0)
            {
                DLLProgram.Refund_pan(intPtrRefund, _param.pan);
            }
            if (_param.postCode != null && _param.postCode.Length > 0)
            {
                DLLProgram.Refund_postCode(intPtrRefund, _param.postCode);
            }
            if (_param.addressLine != null && _param.addressLine.Length > 0)
            {
                DLLProgram.Refund_addressLine(intPtrRefund, _param.addressLine);
            }
            if (_param.cvv2 != null && _param.cvv2.Length > 0)
            {
                DLLProgram.Refund_cvv2(intPtrRefund, _param.cvv2);
            }
            if (_param.track1 != null && _param.track1.Length > 0)
            {
                DLLProgram.Refund_track1(intPtrRefund, _param.track1);
            }
            if (_param.track2 != null && _param.track2.Length > 0)
            {
                DLLProgram.Refund_track2(intPtrRefund, _param.track2);
            }
            if (_param.track3 != null && _param.track3.Length > 0)
            {
                DLLProgram.Refund_track3(intPtrRefund,_param.track3);
                
            }
            // The original-transaction fields follow the same rule as every other string: each is
            // skipped when null or empty and sent unchanged otherwise.
            if (_param.orgAuthorisationCode != null && _param.orgAuthorisationCode.Length > 0)
            {
                DLLProgram.Refund_orgAuthorisationCode(intPtrRefund, _param.orgAuthorisationCode);
            }
            if (_param.orgAuthorisationIdentification != null && _param.orgAuthorisationIdentification.Length > 0)
            {
                DLLProgram.Refund_orgAuthorisationIdentification(intPtrRefund, _param.orgAuthorisationIdentification);
            }
            
            if (_param.orgIssuerReferenceData != null && _param.orgIssuerReferenceData.Length > 0)
            {
                DLLProgram.Refund_orgIssuerReferenceData(intPtrRefund, _param.orgIssuerReferenceData);
            }
            if (_param.orgPoiIdentificationId != null && _param.orgPoiIdentificationId.Length > 0)
            {
                DLLProgram.Refund_orgPoiIdentificationId(intPtrRefund, _param.orgPoiIdentificationId);
            }
            if (_param.orgPoiTransactionIdentification != null && _param.orgPoiTransactionIdentification.Length > 0)
            {
                DLLProgram.Refund_orgPoiTransactionIdentification(intPtrRefund, _param.orgPoiTransactionIdentification);
            }

            if (_param.orgTransactionDateTime != null && _param.orgTransactionDateTime.Length > 0)
            {
                DLLProgram.Refund_orgTransactionDateTime(intPtrRefund, _param.orgTransactionDateTime);
            }
            if (_param.orgTransactionReference != null && _param.orgTransactionReference.Length > 0)
            {
                DLLProgram.Refund_orgTransactionReference(intPtrRefund, _param.orgTransactionReference);
            }
            if (_param.orgExchangeIdentification != null && _param.orgExchangeIdentification.Length > 0)
            {
                DLLProgram.Refund_orgExchangeIdentification(intPtrRefund, _param.orgExchangeIdentification);
            }

            DLLProgram.Refund_isFullReversal(intPtrRefund, _param.isFullReversal);

            if (_param.reversalReason != null && _param.reversalReason.Length > 0)
            {
                DLLProgram.Refund_reversalReason(intPtrRefund, _param.reversalReason);
            }
            if (_param.reversedAmount != null && _param.reversedAmount.Length > 0)
            {
                DLLProgram.Refund_reversedAmount(intPtrRefund, _param.reversedAmount);
            }
            if (_param.amountQualifier != null && _param.amountQualifier.Length > 0)
            {
                DLLProgram.Refund_amountQualifierByString(intPtrRefund, _param.amountQualifier);
            }
            if (_param.cumulativeAmount != null && _param.cumulativeAmount.Length > 0)
            {
                DLLProgram.Refund_cumulativeAmount(intPtrRefund, _param.cumulativeAmount);
            }
            if (_param.invoiceNumber != null && _param.invoiceNumber.Length > 0)
            {
                DLLProgram.Refund_invoiceNumber(intPtrRefund, _param.invoiceNumber);
            }
            if (_param.merchantCategoryCode != null && _param.merchantCategoryCode.Length > 0)
            {
                DLLProgram.Refund_merchantCategoryCode(intPtrRefund, _param.merchantCategoryCode);
            }
            if (_param.additionalService != null && _param.additionalService.Length > 0)
            {
                DLLProgram.Refund_additionalService(intPtrRefund, _param.additionalService);
            }
            if (_param.accountReference != null && _param.accountReference.Length > 0)
            {
                DLLProgram.Refund_accountReference(intPtrRefund, _param.accountReference);
            }
            
            // The refund object also takes reconciliation type, acquirer and reconciliation
            // identification fields, sent under the same non-empty rule.
            if (_param.reconciliationType != null && _param.reconciliationType.Length > 0)
            {
                DLLProgram.Refund_reconciliationTypeByString(intPtrRefund,_param.reconciliationType);
            }
            
            if (_param.acquirerIdentification != null && _param.acquirerIdentification.Length > 0)
            {
                DLLProgram.Refund_acquirerIdentification(intPtrRefund, _param.acquirerIdentification);
            }
            if (_param.poiReconciliationIdentification != null && _param.poiReconciliationIdentification.Length > 0)
            {
                DLLProgram.Refund_poiReconciliationIdentification(intPtrRefund, _param.poiReconciliationIdentification);
            }
            // Enum fields are sent only when their integer value is at least zero. A value of -1,
            // for example, skips the setter, and for these fields the string setters above may
            // already have run.
            if ((int) _param.Ccy >=0)
            {
                DLLProgram.Refund_currency(intPtrRefund, _param.Ccy);
            }
            if ((int)_param.AcctTp >= 0)
            {
                DLLProgram.Refund_accountType(intPtrRefund, _param.AcctTp);
            }
            if ((int)_param.TxTp >= 0)
            {
                DLLProgram.Refund_transactionType(intPtrRefund, _param.TxTp);
            }
            if ((int)_param.AmtQlfr >= 0)
            {
                DLLProgram.Refund_amountQualifier(intPtrRefund, _param.AmtQlfr);
            }
            if ((int)_param.RcncltnTp >= 0)
            {
                DLLProgram.Refund_reconciliationType(intPtrRefund, _param.RcncltnTp);
            }
            if ((int)_param.CrdDataEntryMd >= 0)
            {
                DLLProgram.Refund_cardDataEntryMode(intPtrRefund, _param.CrdDataEntryMd);
            }
            // From here on, the destination setters run in a fixed order: serial number, serial
            // number with service, service alone, LAN, USB, UART, Bluetooth. Any of them may be
            // called in the same constructor.
            if (_param.destSN!=null && _param.destSN.Length>0)
            {
                DLLProgram.Refund_terminal(intPtrRefund,_param.destSN);
            }
            // Runs only when destSN and destServiceId are both filled. In that case the
            // serial-number call above and the service-only call below are also made.
            if (_param.destSN != null && _param.destSN.Length > 0&& _param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.Refund_serviceIdSNDestination(intPtrRefund,_param.destServiceId,_param.destSN);
            }
            if (_param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.Refund_serviceDestination(intPtrRefund,_param.destServiceId);
            }
            // The LAN setter needs both destIp and destPort to be non-empty. With only one of them
            // filled, it is skipped.
            if (_param.destIp != null && _param.destIp.Length > 0&& _param.destPort != null && _param.destPort.Length > 0)
            {
                DLLProgram.Refund_terminalOnLan(intPtrRefund,_param.destIp,_param.destPort);
            }
            // A non-empty destSerialPort triggers both this USB call and the UART call that
            // follows, each with the same string.
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.Refund_terminalOnUsb(intPtrRefund,_param.destSerialPort);
            }
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.Refund_terminalOnUart(intPtrRefund,_param.destSerialPort);
            }
            if (_param.destBtMac != null && _param.destBtMac.Length > 0)
            {
                // Bluetooth is added last, after any other destination set above.
                DLLProgram.Refund_terminalOnBluetooth(intPtrRefund,_param.destBtMac);
            }

        }

        #region resource release
        /// <summary>
        /// Resource release
        /// </summary>
        public void Dispose()
        {
            // Releases the handle now and tells the garbage collector not to run the finalizer for
            // this instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Call Dispose method
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The release steps are the same whether disposing is true or false.
            if (!this.disposed)
            {
                if (intPtrRefund != IntPtr.Zero)
                {
                    DLLProgram.DestroyRefund(intPtrRefund);
                    // After destroying the native object the handle is cleared, so a later check
                    // against IntPtr.Zero skips the destroy call.
                    intPtrRefund = IntPtr.Zero;
                }
                // Note disposing has been done.
                disposed = true;
            }
        }
        /// <summary>
        /// end of Dispose
        /// </summary>
        ~RefundExchange()
        {
            // Frees the native refund object when the instance is collected without Dispose having
            // been called.
            Dispose(false);
        }
        #endregion

        /// <summary>
        /// destroy
        /// </summary>
        public void DestroyRefund()
        {
            DLLProgram.DestroyRefund(intPtrRefund);
            intPtrRefund = IntPtr.Zero;
        }
        /// <summary>
        /// start AsyncExchange
        /// </summary>
        /// <param name="callbacks"></param>
        /// <returns></returns>
        public string StartAsyncExchange(ST_Refund_Callback_Func callbacks)
        {
            // Result returned on every path: an empty string unless the native getter writes an
            // identifier.
            string exchangeIdentification = "";
            try
            {
                // Buffer with a capacity of 256 characters that the native identifier getter
                // fills.
                StringBuilder exchangeIdentification1 = new StringBuilder(256);
                // Starting comes first, then the identifier is read from the same handle, so the
                // value returned is the one available once the start call has returned.
                DLLProgram.Refund_startAsyncExchange(intPtrRefund, callbacks);
                DLLProgram.Refund_exchangeIdentification(intPtrRefund, exchangeIdentification1);
                if (exchangeIdentification1 != null && exchangeIdentification1.Length > 0)
                {
                    exchangeIdentification = exchangeIdentification1.ToString();
                }
                return exchangeIdentification;
            }
            catch (Exception e)
            {
                // An exception from either native call is swallowed, and the caller receives the
                // empty or already set identifier instead.
                return exchangeIdentification;
            }
        }
        
        
    }
}
