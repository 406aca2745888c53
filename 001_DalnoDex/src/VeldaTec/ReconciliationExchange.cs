/*
 * Builds a reconciliation request inside the native payment library and starts it as an
 * asynchronous exchange. The constructor creates a native reconciliation object and copies the
 * fields of a ReconciliationParam into it, one native setter per field. It then adds every
 * terminal destination that the filled destination fields allow. StartAsyncExchange works on the
 * same handle, so it can only run after construction and before release, and it reads back the
 * exchange identifier once the start call returns. The instance owns the handle and frees it
 * through Dispose or, if Dispose is never called, through the finalizer.
 */
using System;
using System.Text;

namespace VeldaTec
{
    /// <summary>
    /// Reconciliation consists in collecting all payment transactions taken place within 
    /// some specified period of time. By the amounts of these transactions Processor reconciles accounts 
    /// with the Acquirer and with the Issuers. 
    /// </summary>
    public class ReconciliationExchange
    {
        /// <summary>
        /// The caller's parameter object. It is kept for the instance's lifetime but read only by
        /// the constructor, so changes made to it after construction are never sent to the native
        /// object.
        /// </summary>
        private readonly ReconciliationParam _param;
        /// <summary>
        /// object ptr for dll
        /// </summary>
        public IntPtr intPtrReconciliation;
        /// <summary>
        /// Set on the first pass through Dispose(bool), so the release block runs at most once
        /// whether it is reached from Dispose or from the finalizer.
        /// </summary>
        private bool disposed;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="param"></param>
        public ReconciliationExchange(ReconciliationParam param)
        {
            _param = param;
            // The native object must exist before any setter runs, because every call below takes
            // this handle as its first argument.
            intPtrReconciliation = DLLProgram.CreateReconciliation();
            
            // Optional text fields follow one rule. A null or empty string skips the setter, so
            // the native object keeps its own setting for that field. Any non-empty string, even
            // whitespace, is passed unchanged.
            if (_param.cashierIdentification != null && _param.cashierIdentification.Length > 0)
            {
                DLLProgram.Reconciliation_cashierIdentification(intPtrReconciliation, _param.cashierIdentification);
            }
            // Flags and arrays are sent unconditionally. Each array goes with a separate count
            // field (vatNum, feesNum, receiptItemNum, mobileNum), which is passed next to the
            // array rather than taken from its length.
            DLLProgram.Reconciliation_runInBackground(intPtrReconciliation, _param.runInBackground);
            DLLProgram.Reconciliation_valueAddedTax(intPtrReconciliation,_param.valueAddedTax,_param.vatNum);
            DLLProgram.Reconciliation_fees(intPtrReconciliation,_param.fees,_param.feesNum);
            
            if (_param.additionalSaleData != null && _param.additionalSaleData.Length > 0)
            {
                DLLProgram.Reconciliation_additionalSaleData(intPtrReconciliation, _param.additionalSaleData);
            }
            if (_param.additionalSaleData1 != null && _param.additionalSaleData1.Length > 0)
            {
                DLLProgram.Reconciliation_additionalSaleData1(intPtrReconciliation, _param.additionalSaleData1);
            }
            if (_param.additionalSaleData2 != null && _param.additionalSaleData2.Length > 0)
            {
                DLLProgram.Reconciliation_additionalSaleData2(intPtrReconciliation, _param.additionalSaleData2);
            }
            if (_param.cardBrand != null && _param.cardBrand.Length > 0)
            {
                DLLProgram.Reconciliation_cardBrand(intPtrReconciliation, _param.cardBrand);
            }
            if (_param.cardDataEntryMode != null && _param.cardDataEntryMode.Length > 0)
            {
                // Card data entry mode can be given as this string or as the CrdDataEntryMd enum
                // further down. The enum setter runs later, so when both are filled the native
                // object receives the enum call last.
                DLLProgram.Reconciliation_cardDataEntryModeByString(intPtrReconciliation, _param.cardDataEntryMode);
            }
            // These flags, like requiredESignFlag and isFullReversal further on, are passed
            // whatever value the parameter object holds, including its default when the caller
            // never set them.
            DLLProgram.Reconciliation_forceOnlineFlag(intPtrReconciliation, _param.forceOnlineFlag);
            DLLProgram.Reconciliation_partialApproval(intPtrReconciliation, _param.partialApproval);
            DLLProgram.Reconciliation_receiptConstruct(intPtrReconciliation,_param.receiptConstruct,_param.receiptItemNum);
            DLLProgram.Reconciliation_mobilePhone(intPtrReconciliation,_param.mobilePhone,_param.mobileNum);
            
            if (_param.emailAddress != null && _param.emailAddress.Length > 0)
            {
                DLLProgram.Reconciliation_emailAddress(intPtrReconciliation, _param.emailAddress);
            }
            if (_param.merchantIdentification != null && _param.merchantIdentification.Length > 0)
            {
                DLLProgram.Reconciliation_merchantIdentification(intPtrReconciliation, _param.merchantIdentification);
            }
            if (_param.merchantIdentificationName != null && _param.merchantIdentificationName.Length > 0)
            {
                DLLProgram.Reconciliation_merchantIdentificationName(intPtrReconciliation, _param.merchantIdentificationName);
            }
            if (_param.poiIdentificationId != null && _param.poiIdentificationId.Length > 0)
            {
                DLLProgram.Reconciliation_poiIdentificationId(intPtrReconciliation, _param.poiIdentificationId);
            }
            
            if (_param.tokenIdentification != null && _param.tokenIdentification.Length > 0)
            {
                DLLProgram.Reconciliation_tokenIdentification(intPtrReconciliation,_param.tokenIdentification);
            }
            DLLProgram.Reconciliation_requiredESignFlag(intPtrReconciliation, _param.requiredESignFlag);

            if (_param.transactionReference != null && _param.transactionReference.Length > 0)
            {
                DLLProgram.Reconciliation_transactionReference(intPtrReconciliation, _param.transactionReference);
            }
            if (_param.totalAmount != null && _param.totalAmount.Length > 0)
            {
                DLLProgram.Reconciliation_totalAmount(intPtrReconciliation, _param.totalAmount);
            }
            if (_param.transactionType != null && _param.transactionType.Length > 0)
            {
                DLLProgram.Reconciliation_transactionTypeByString(intPtrReconciliation, _param.transactionType);
            }
            // Amounts travel as strings. Nothing here parses them or checks their range, so any
            // format rules are enforced only by the native library.
            if (_param.requestedAmount != null && _param.requestedAmount.Length > 0)
            {
                DLLProgram.Reconciliation_requestedAmount(intPtrReconciliation, _param.requestedAmount);
            }
            if (_param.gratuity != null && _param.gratuity.Length > 0)
            {
                DLLProgram.Reconciliation_gratuity(intPtrReconciliation, _param.gratuity);
            }
            // Sale items are always sent with saleItemNum as their count, even when the caller
            // filled none.
            DLLProgram.Reconciliation_addSaleItem(intPtrReconciliation, _param.saleItems, _param.saleItemNum);
            if (_param.cashBack != null && _param.cashBack.Length > 0)
            {
                DLLProgram.Reconciliation_cashback(intPtrReconciliation, _param.cashBack);
            }
            if (_param.currency != null && _param.currency.Length > 0)
            {
                // Currency, account type, transaction type, amount qualifier and reconciliation
                // type each have a string setter here and an enum setter after this block. The
                // enum call always comes second.
                DLLProgram.Reconciliation_currencyByString(intPtrReconciliation, _param.currency);
            }
            if (_param.accountType != null && _param.accountType.Length > 0)
            {
                DLLProgram.Reconciliation_accountTypeByString(intPtrReconciliation, _param.accountType);
            }

            if (_param.maskedPAN != null && _param.maskedPAN.Length > 0)
            {
                DLLProgram.Reconciliation_maskedPAN(intPtrReconciliation, _param.maskedPAN);
            }
            if (_param.expiryDate != null && _param.expiryDate.Length > 0)
            {
                DLLProgram.Reconciliation_expiryDate(intPtrReconciliation, _param.expiryDate);
            }
            if (_param.pan != null && _param.pan.Length > 0)
            {
                DLLProgram.Reconciliation_pan(intPtrReconciliation, _param.pan);
            }
            if (_param.postCode != null && _param.postCode.Length > 0)
            {
                DLLProgram.Reconciliation_postCode(intPtrReconciliation, _param.postCode);
            }
            if (_param.addressLine != null && _param.addressLine.Length > 0)
            {
                DLLProgram.Reconciliation_addressLine(intPtrReconciliation, _param.addressLine);
            }
            if (_param.cvv2 != null && _param.cvv2.Length > 0)
            {
                DLLProgram.Reconciliation_cvv2(intPtrReconciliation, _param.cvv2);
            }
            if (_param.track1 != null && _param.track1.Length > 0)
            {
                DLLProgram.Reconciliation_track1(intPtrReconciliation, _param.track1);
            }
            if (_param.track2 != null && _param.track2.Length > 0)
            {
                DLLProgram.Reconciliation_track2(intPtrReconciliation, _param.track2);
            }
            if (_param.track3 != null && _param.track3.Length > 0)
            {
                DLLProgram.Reconciliation_track3(intPtrReconciliation,_param.track3);
                
            }
            if (_param.orgAuthorisationCode != null && _param.orgAuthorisationCode.Length > 0)
            {
                DLLProgram.Reconciliation_orgAuthorisationCode(intPtrReconciliation, _param.orgAuthorisationCode);
            }
            if (_param.orgAuthorisationIdentification != null && _param.orgAuthorisationIdentification.Length > 0)
            {
                DLLProgram.Reconciliation_orgAuthorisationIdentification(intPtrReconciliation, _param.orgAuthorisationIdentification);
            }
            
            if (_param.orgIssuerReferenceData != null && _param.orgIssuerReferenceData.Length > 0)
            {
                DLLProgram.Reconciliation_orgIssuerReferenceData(intPtrReconciliation, _param.orgIssuerReferenceData);
            }
            if (_param.orgPoiIdentificationId != null && _param.orgPoiIdentificationId.Length > 0)
            {
                DLLProgram.Reconciliation_orgPoiIdentificationId(intPtrReconciliation, _param.orgPoiIdentificationId);
            }
            if (_param.orgPoiTransactionIdentification != null && _param.orgPoiTransactionIdentification.Length > 0)
            {
                DLLProgram.Reconciliation_orgPoiTransactionIdentification(intPtrReconciliation, _param.orgPoiTransactionIdentification);
            }

            if (_param.orgTransactionDateTime != null && _param.orgTransactionDateTime.Length > 0)
            {
                DLLProgram.Reconciliation_orgTransactionDateTime(intPtrReconciliation, _param.orgTransactionDateTime);
            }
            if (_param.orgTransactionReference != null && _param.orgTransactionReference.Length > 0)
            {
                DLLProgram.Reconciliation_orgTransactionReference(intPtrReconciliation, _param.orgTransactionReference);
            }
            if (_param.orgExchangeIdentification != null && _param.orgExchangeIdentification.Length > 0)
            {
                DLLProgram.Reconciliation_orgExchangeIdentification(intPtrReconciliation, _param.orgExchangeIdentification);
            }

            DLLProgram.Reconciliation_isFullReversal(intPtrReconciliation, _param.isFullReversal);

            if (_param.reversalReason != null && _param.reversalReason.Length > 0)
            {
                DLLProgram.Reconciliation_reversalReason(intPtrReconciliation, _param.reversalReason);
            }
            if (_param.reversedAmount != null && _param.reversedAmount.Length > 0)
            {
                DLLProgram.Reconciliation_reversedAmount(intPtrReconciliation, _param.reversedAmount);
            }
            if (_param.amountQualifier != null && _param.amountQualifier.Length > 0)
            {
                DLLProgram.Reconciliation_amountQualifierByString(intPtrReconciliation, _param.amountQualifier);
            }
            if (_param.cumulativeAmount != null && _param.cumulativeAmount.Length > 0)
            {
                DLLProgram.Reconciliation_cumulativeAmount(intPtrReconciliation, _param.cumulativeAmount);
            }
            if (_param.invoiceNumber != null && _param.invoiceNumber.Length > 0)
            {
                DLLProgram.Reconciliation_invoiceNumber(intPtrReconciliation, _param.invoiceNumber);
            }
            if (_param.merchantCategoryCode != null && _param.merchantCategoryCode.Length > 0)
            {
                DLLProgram.Reconciliation_merchantCategoryCode(intPtrReconciliation, _param.merchantCategoryCode);
            }
            if (_param.additionalService != null && _param.additionalService.Length > 0)
            {
                DLLProgram.Reconciliation_additionalService(intPtrReconciliation, _param.additionalService);
            }
            if (_param.accountReference != null && _param.accountReference.Length > 0)
            {
                DLLProgram.Reconciliation_accountReference(intPtrReconciliation, _param.accountReference);
            }
            
            if (_param.reconciliationType != null && _param.reconciliationType.Length > 0)
            {
                DLLProgram.Reconciliation_reconciliationTypeByString(intPtrReconciliation,_param.reconciliationType);
            }
            
            if (_param.acquirerIdentification != null && _param.acquirerIdentification.Length > 0)
            {
                DLLProgram.Reconciliation_acquirerIdentification(intPtrReconciliation, _param.acquirerIdentification);
            }
            if (_param.poiReconciliationIdentification != null && _param.poiReconciliationIdentification.Length > 0)
            {
                DLLProgram.Reconciliation_poiReconciliationIdentification(intPtrReconciliation, _param.poiReconciliationIdentification);
            }
            // Each enum field is sent only when its integer value is zero or more. A value of -1,
            // for example, skips the call and leaves any string form set above as the last value
            // given for that field.
            if ((int) _param.Ccy >=0)
            {
                DLLProgram.Reconciliation_currency(intPtrReconciliation, _param.Ccy);
            }
            if ((int)_param.AcctTp >= 0)
            {
                DLLProgram.Reconciliation_accountType(intPtrReconciliation, _param.AcctTp);
            }
            if ((int)_param.TxTp >= 0)
            {
                DLLProgram.Reconciliation_transactionType(intPtrReconciliation, _param.TxTp);
            }
            if ((int)_param.AmtQlfr >= 0)
            {
                DLLProgram.Reconciliation_amountQualifier(intPtrReconciliation, _param.AmtQlfr);
            }
            if ((int)_param.RcncltnTp >= 0)
            {
                DLLProgram.Reconciliation_reconciliationType(intPtrReconciliation, _param.RcncltnTp);
            }
            if ((int)_param.CrdDataEntryMd >= 0)
            {
                DLLProgram.Reconciliation_cardDataEntryMode(intPtrReconciliation, _param.CrdDataEntryMd);
            }
            // Destination setup starts here. A non-empty destSN names the target terminal by
            // serial number.
            if (_param.destSN!=null && _param.destSN.Length>0)
            {
                DLLProgram.Reconciliation_terminal(intPtrReconciliation,_param.destSN);
            }
            // When destSN and destServiceId are both filled, the native object receives three
            // destination calls in this order: the serial-number call above, this combined call,
            // and the service-only call below.
            if (_param.destSN != null && _param.destSN.Length > 0&& _param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.Reconciliation_serviceIdSNDestination(intPtrReconciliation,_param.destServiceId,_param.destSN);
            }
            if (_param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                DLLProgram.Reconciliation_serviceDestination(intPtrReconciliation,_param.destServiceId);
            }
            // A LAN destination needs both destIp and destPort. If either one is null or empty, no
            // LAN call is made.
            if (_param.destIp != null && _param.destIp.Length > 0&& _param.destPort != null && _param.destPort.Length > 0)
            {
                DLLProgram.Reconciliation_terminalOnLan(intPtrReconciliation,_param.destIp,_param.destPort);
            }
            // The same destSerialPort string is passed to this USB setter and then, just below, to
            // the UART setter.
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.Reconciliation_terminalOnUsb(intPtrReconciliation,_param.destSerialPort);
            }
            if (_param.destSerialPort != null && _param.destSerialPort.Length > 0)
            {
                DLLProgram.Reconciliation_terminalOnUart(intPtrReconciliation,_param.destSerialPort);
            }
            if (_param.destBtMac != null && _param.destBtMac.Length > 0)
            {
                // Bluetooth is set last, after every serial-number, service, LAN, USB or UART
                // destination set above.
                DLLProgram.Reconciliation_terminalOnBluetooth(intPtrReconciliation,_param.destBtMac);
            }

        }

        #region resource release
        /// <summary>
        /// Resource release
        /// </summary>
        public void Dispose()
        {
            // Releases the native object now, then stops the finalizer so it cannot repeat the
            // release later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Call Dispose method
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The explicit path and the finalizer path take the same steps, because the disposing
            // argument does not change what is released.
            if (!this.disposed)
            {
                if (intPtrReconciliation != IntPtr.Zero)
                {
                    DLLProgram.DestroyReconciliation(intPtrReconciliation);
                    // Zeroing the handle right after the destroy call keeps it from being passed
                    // to that call again by a later Dispose or by the finalizer.
                    intPtrReconciliation = IntPtr.Zero;
                }
                // Note disposing has been done.
                disposed = true;
            }
        }
        /// <summary>
        /// end of Dispose
        /// </summary>
        ~ReconciliationExchange()
        {
            // Runs only when Dispose was never called, so the native object is still released when
            // the instance is collected.
            Dispose(false);
        }
        #endregion

        /// <summary>
        /// destroy
        /// </summary>
        public void DestroyReconciliation()
        {
            DLLProgram.DestroyReconciliation(intPtrReconciliation);
            intPtrReconciliation = IntPtr.Zero;
        }
        /// <summary>
        /// start AsyncExchange
        /// </summary>
        /// <param name="callbacks"></param>
        /// <returns></returns>
        public string StartAsyncExchange(ST_Reconciliation_Callback_Func callbacks)
        {
            // Stays empty unless the native getter writes an identifier. Callers therefore get an
            // empty string both when no identifier is written and when either native call throws.
            string exchangeIdentification = "";
            try
            {
                // Buffer with a capacity of 256 characters, handed to the native identifier getter
                // to fill.
                StringBuilder exchangeIdentification1 = new StringBuilder(256);
                // The callbacks go to the native start call. The identifier is read only after
                // that call returns, so it reflects the state after the exchange has started.
                DLLProgram.Reconciliation_startAsyncExchange(intPtrReconciliation, callbacks);
                DLLProgram.Reconciliation_exchangeIdentification(intPtrReconciliation, exchangeIdentification1);
                if (exchangeIdentification1 != null && exchangeIdentification1.Length > 0)
                {
                    exchangeIdentification = exchangeIdentification1.ToString();
                }
                return exchangeIdentification;
            }
            catch (Exception e)
            {
                // Any exception from the two native calls ends here, and the method returns the
                // empty or partly set result instead of rethrowing.
                return exchangeIdentification;
            }
        }
        
        
    }
}
