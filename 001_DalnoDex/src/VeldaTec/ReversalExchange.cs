/*
 * Builds a native reversal request from a ReversalParam and starts it asynchronously on a chosen
 * payment terminal. The constructor creates the native object first and then copies the parameters
 * into it with one setter per field: text fields only when non-null and non-empty, numeric codes
 * only when zero or above, and flags and array/count pairs every time. StartAsyncExchange starts
 * the request with the caller's callbacks, then reads the exchange identification back from the
 * same handle. Every native call goes through intPtrReversal, which Dispose, the finalizer or
 * DestroyReversal release and set to IntPtr.Zero; any later call then passes IntPtr.Zero to the
 * native layer.
 */
using System;
using System.Text;

namespace VeldaTec
{
    //ReversalExchange 撤销交易交互类
    public class ReversalExchange
    {

        private readonly ReversalParam _param;
        /// <summary>
        /// Handle of the native reversal object, created in the constructor and passed to every
        /// native call in this class; it holds IntPtr.Zero once released.
        /// </summary>
        public IntPtr intPtrReversal;
        /// <summary>
        /// Set at the end of Dispose(bool) so the release there runs at most once, whether reached
        /// from Dispose or from the finalizer.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// The native object has to exist before any setter runs, because each setter writes into
        /// it through intPtrReversal. A text field that is null or empty is skipped, so "" behaves
        /// exactly like null and the native object keeps whatever it already holds for that field.
        /// </summary>
        public ReversalExchange(ReversalParam param)
        {
            _param = param;
            intPtrReversal = DLLProgram.CreateReversal();
          
            if ((null != _param.cashierIdentification) && (_param.cashierIdentification.Length > 0))
            {
                DLLProgram.Reversal_cashierIdentification(intPtrReversal, _param.cashierIdentification);
            }
            // Boolean flags such as this one have no unset state here, so they are sent on every
            // construction, false included.
            DLLProgram.Reversal_runInBackground(intPtrReversal, _param.runInBackground);

            //金融类参数
            DLLProgram.Reversal_valueAddedTax(intPtrReversal, _param.valueAddedTax, _param.vatNum);
            // Array setters take their count from the parameter, not from the array length. The
            // receipt, phone and sale-item arrays below follow the same rule and are also sent
            // every time.
            DLLProgram.Reversal_fees(intPtrReversal, _param.fees, _param.feesNum);


            if ((null != _param.additionalSaleData) && (_param.additionalSaleData.Length > 0))
            {
                DLLProgram.Reversal_additionalSaleData(intPtrReversal, _param.additionalSaleData);
            }
            if ((null != _param.additionalSaleData1) && (_param.additionalSaleData1.Length > 0))
            {
                DLLProgram.Reversal_additionalSaleData1(intPtrReversal, _param.additionalSaleData1);
            }
            if ((null != _param.additionalSaleData2) && (_param.additionalSaleData2.Length > 0))
            {
                DLLProgram.Reversal_additionalSaleData2(intPtrReversal, _param.additionalSaleData2);
            }
            if ((null != _param.cardBrand) && (_param.cardBrand.Length > 0))
            {
                DLLProgram.Reversal_cardBrand(intPtrReversal, _param.cardBrand);
            }
            if ((null != _param.cardDataEntryMode) && (_param.cardDataEntryMode.Length > 0))
            {
                // The entry mode can arrive in two forms: this text form, or the CrdDataEntryMd
                // code near the end. When both are set, both setters run and the numeric one runs
                // last.
                DLLProgram.Reversal_cardDataEntryModeByString(intPtrReversal, _param.cardDataEntryMode);
            }
            DLLProgram.Reversal_forceOnlineFlag(intPtrReversal, _param.forceOnlineFlag);
            DLLProgram.Reversal_partialApproval(intPtrReversal, _param.partialApproval);
            DLLProgram.Reversal_receiptConstruct(intPtrReversal, _param.receiptConstruct, _param.receiptItemNum);
            DLLProgram.Reversal_mobilePhone(intPtrReversal, _param.mobilePhone, _param.mobileNum);
            if ((null != _param.emailAddress) && (_param.emailAddress.Length > 0))
            {
                DLLProgram.Reversal_emailAddress(intPtrReversal, _param.emailAddress);
            }
            if ((null != _param.merchantIdentification) && (_param.merchantIdentification.Length > 0))
            {
                DLLProgram.Reversal_merchantIdentification(intPtrReversal, _param.merchantIdentification);
            }
            if ((null != _param.merchantIdentificationName) && (_param.merchantIdentificationName.Length > 0))
            {
                DLLProgram.Reversal_merchantIdentificationName(intPtrReversal, _param.merchantIdentificationName);
            }
            if ((null != _param.poiIdentificationId) && (_param.poiIdentificationId.Length > 0))
            {
                DLLProgram.Reversal_poiIdentificationId(intPtrReversal, _param.poiIdentificationId);
            }
            if ((null != _param.tokenIdentification) && (_param.tokenIdentification.Length > 0))
            {
                DLLProgram.Reversal_tokenIdentification(intPtrReversal, _param.tokenIdentification);
            }
            DLLProgram.Reversal_requiredESignFlag(intPtrReversal, _param.requiredESignFlag);
            if ((null != _param.transactionReference) && (_param.transactionReference.Length > 0))
            {
                DLLProgram.Reversal_transactionReference(intPtrReversal, _param.transactionReference);
            }
            if ((null != _param.transactionType) && (_param.transactionType.Length > 0))
            {
                //交易类型
                DLLProgram.Reversal_transactionTypeByString(intPtrReversal, _param.transactionType);
            }
            if ((null != _param.requestedAmount) && (_param.requestedAmount.Length > 0))
            {
                DLLProgram.Reversal_requestedAmount(intPtrReversal, _param.requestedAmount);
            }
            if ((null != _param.totalAmount) && (_param.totalAmount.Length > 0))
            {
                DLLProgram.Reversal_totalAmount(intPtrReversal, _param.totalAmount);
            }

            if ((null != _param.gratuity) && (_param.gratuity.Length > 0))
            {
                DLLProgram.Reversal_gratuity(intPtrReversal, _param.gratuity);
            }

            DLLProgram.Reversal_addSaleItem(intPtrReversal, _param.saleItems, _param.saleItemNum);

            if ((null != _param.cashBack) && (_param.cashBack.Length > 0))
            {
                DLLProgram.Reversal_cashback(intPtrReversal, _param.cashBack);
            }
            if ((null != _param.currency) && (_param.currency.Length > 0))
            {
                //币种
                DLLProgram.Reversal_currencyByString(intPtrReversal, _param.currency);
            }
            if ((null != _param.accountType) && (_param.accountType.Length > 0))
            {
                //帐户类型
                DLLProgram.Reversal_accountTypeByString(intPtrReversal, _param.accountType);
            }
            if ((null != _param.maskedPAN) && (_param.maskedPAN.Length > 0))
            {
                DLLProgram.Reversal_maskedPAN(intPtrReversal, _param.maskedPAN);
            }
            if ((null != _param.expiryDate) && (_param.expiryDate.Length > 0))
            {
                DLLProgram.Reversal_expiryDate(intPtrReversal, _param.expiryDate);
            }
            if ((null != _param.pan) && (_param.pan.Length > 0))
            {
                DLLProgram.Reversal_pan(intPtrReversal, _param.pan);
            }
            if ((null != _param.postCode) && (_param.postCode.Length > 0))
            {
                DLLProgram.Reversal_postCode(intPtrReversal, _param.postCode);
            }
            if ((null != _param.addressLine) && (_param.addressLine.Length > 0))
            {
                DLLProgram.Reversal_addressLine(intPtrReversal, _param.addressLine);
            }
            if ((null != _param.cvv2) && (_param.cvv2.Length > 0))
            {
                DLLProgram.Reversal_cvv2(intPtrReversal, _param.cvv2);
            }
            if ((null != _param.track1) && (_param.track1.Length > 0))
            {
                DLLProgram.Reversal_track1(intPtrReversal, _param.track1);
            }
            if ((null != _param.track2) && (_param.track2.Length > 0))
            {
                DLLProgram.Reversal_track2(intPtrReversal, _param.track2);
            }
            if ((null != _param.track3) && (_param.track3.Length > 0))
            {
                DLLProgram.Reversal_track3(intPtrReversal, _param.track3);
            }
            //撤销交易

            //原交易行识别码
            if ((null != _param.orgAuthorisationCode) && (_param.orgAuthorisationCode.Length > 0))
            {
                // Each org field is checked and sent on its own, so any subset of them can be set.
                DLLProgram.Reversal_orgAuthorisationCode(intPtrReversal, _param.orgAuthorisationCode);
            }
            if ((null != _param.orgAuthorisationIdentification) && (_param.orgAuthorisationIdentification.Length > 0))
            {
                DLLProgram.Reversal_orgAuthorisationIdentification(intPtrReversal, _param.orgAuthorisationIdentification);
            }
            if ((null != _param.orgIssuerReferenceData) && (_param.orgIssuerReferenceData.Length > 0))
            {
                DLLProgram.Reversal_orgIssuerReferenceData(intPtrReversal, _param.orgIssuerReferenceData);
            }
            if ((null != _param.orgPoiIdentificationId) && (_param.orgPoiIdentificationId.Length > 0))
            {
                DLLProgram.Reversal_orgPoiIdentificationId(intPtrReversal, _param.orgPoiIdentificationId);
            }
            if ((null != _param.orgPoiTransactionIdentification) && (_param.orgPoiTransactionIdentification.Length > 0))
            {
                DLLProgram.Reversal_orgPoiTransactionIdentification(intPtrReversal, _param.orgPoiTransactionIdentification);
            }
            if ((null != _param.orgTransactionDateTime) && (_param.orgTransactionDateTime.Length > 0))
            {
                DLLProgram.Reversal_orgTransactionDateTime(intPtrReversal, _param.orgTransactionDateTime);
            }
            if ((null != _param.orgTransactionReference) && (_param.orgTransactionReference.Length > 0))
            {
                DLLProgram.Reversal_orgTransactionReference(intPtrReversal, _param.orgTransactionReference);
            }
            if ((null != _param.orgExchangeIdentification) && (_param.orgExchangeIdentification.Length > 0))
            {
                DLLProgram.Reversal_orgExchangeIdentification(intPtrReversal, _param.orgExchangeIdentification);
            }
            // isFullReversal is always sent, but reversedAmount just below is sent only when
            // non-empty. A false flag with an empty amount therefore reaches the native object
            // with no reversed amount at all.
            DLLProgram.Reversal_isFullReversal(intPtrReversal, _param.isFullReversal);
            if ((null != _param.reversalReason) && (_param.reversalReason.Length > 0))
            {
                DLLProgram.Reversal_reversalReason(intPtrReversal, _param.reversalReason);
            }
            if ((null != _param.reversedAmount) && (_param.reversedAmount.Length > 0))
            {
                DLLProgram.Reversal_reversedAmount(intPtrReversal, _param.reversedAmount);
            }

            if ((null != _param.amountQualifier) && (_param.amountQualifier.Length > 0))
            {
                DLLProgram.Reversal_amountQualifierByString(intPtrReversal, _param.amountQualifier);
            }
            if ((null != _param.cumulativeAmount) && (_param.cumulativeAmount.Length > 0))
            {
                DLLProgram.Reversal_cumulativeAmount(intPtrReversal, _param.cumulativeAmount);
            }
            if ((null != _param.invoiceNumber) && (_param.invoiceNumber.Length > 0))
            {
                DLLProgram.Reversal_invoiceNumber(intPtrReversal, _param.invoiceNumber);
            }
            if ((null != _param.merchantCategoryCode) && (_param.merchantCategoryCode.Length > 0))
            {
                DLLProgram.Reversal_merchantCategoryCode(intPtrReversal, _param.merchantCategoryCode);
            }
            if ((null != _param.additionalService) && (_param.additionalService.Length > 0))
            {
                DLLProgram.Reversal_additionalService(intPtrReversal, _param.additionalService);
            }
            if ((null != _param.accountReference) && (_param.accountReference.Length > 0))
            {
                DLLProgram.Reversal_accountReference(intPtrReversal, _param.accountReference);
            }
            if ((null != _param.reconciliationType) && (_param.reconciliationType.Length > 0))
            {
                //结算类型
                DLLProgram.Reversal_reconciliationTypeByString(intPtrReversal, _param.reconciliationType);
            }
            if ((null != _param.acquirerIdentification) && (_param.acquirerIdentification.Length > 0))
            {
                DLLProgram.Reversal_acquirerIdentification(intPtrReversal, _param.acquirerIdentification);
            }
            if ((null != _param.poiReconciliationIdentification) && (_param.poiReconciliationIdentification.Length > 0))
            {
                DLLProgram.Reversal_poiReconciliationIdentification(intPtrReversal, _param.poiReconciliationIdentification);
            }

            // Each numeric code treats a negative value as unset, and zero counts as set. These
            // run after the matching text setters. With currency text filled and Ccy = 0,
            // Reversal_currencyByString runs first and Reversal_currency(handle, 0) second; with
            // Ccy = -1 only the text call is made.
            if (_param.Ccy >= 0)
            {
                DLLProgram.Reversal_currency(intPtrReversal, _param.Ccy);
            }

            if (_param.AcctTp >= 0)
            {
                DLLProgram.Reversal_accountType(intPtrReversal, _param.AcctTp);
            }

            if (_param.TxTp >= 0)
            {
                DLLProgram.Reversal_transactionType(intPtrReversal, _param.TxTp);
            }

            if (_param.AmtQlfr >= 0)
            {
                DLLProgram.Reversal_amountQualifier(intPtrReversal, _param.AmtQlfr);
            }

            if (_param.RcncltnTp >= 0)
            {
                DLLProgram.Reversal_reconciliationType(intPtrReversal, _param.RcncltnTp);
            }

            if (_param.CrdDataEntryMd >= 0)
            {
                DLLProgram.Reversal_cardDataEntryMode(intPtrReversal, _param.CrdDataEntryMd);
            }
            //支付目的终端
            //指定支付目的终端,设成""后，解穿透功能有效。SN格式："10000000"
            if ((null != _param.destSN) && (_param.destSN.Length > 0))
            {
                // The destination checks are independent, not alternatives, so one construction
                // can make several destination calls. Example: destSN "10000000" with
                // destServiceId "1" calls Reversal_terminal, then
                // Reversal_serviceIdSNDestination("1", "10000000"), then
                // Reversal_serviceDestination("1"); destSN alone makes only the first call.
                DLLProgram.Reversal_terminal(intPtrReversal, _param.destSN);
            }
            //指定支付目的终端,按SN打印支付目的终端备注信息。
            if (_param.destSN != null && _param.destSN.Length > 0 && 
                _param.destServiceId != null && _param.destServiceId.Length > 0)
            {
                // Needs both destSN and destServiceId. The serviceDestination call below then also
                // runs, because it checks destServiceId alone.
                DLLProgram.Reversal_serviceIdSNDestination(intPtrReversal, _param.destServiceId, _param.destSN);
            }
            //通过模糊匹配方式，指定支付目的终端，设成"1"，依据连接优先级pos直交>蓝牙>rsa>serre
            if ((null != _param.destServiceId) && (_param.destServiceId.Length > 0))
            {
                DLLProgram.Reversal_serviceDestination(intPtrReversal, _param.destServiceId);
            }
            //指定支付目的终端,lan连接，原来叫网页支付模式
            if ((null != _param.destIp) && (_param.destIp.Length > 0) && 
                (null != _param.destPort) && (_param.destPort.Length > 0))
            {
                // Reached only when both IP and port are non-empty; with either one missing, no
                // LAN destination is sent.
                DLLProgram.Reversal_terminalOnLan(intPtrReversal, _param.destIp, _param.destPort);
            }
            //usb连接,原来叫收银机模式
            if ((null != _param.destSerialPort) && (_param.destSerialPort.Length > 0))
            {
                // A non-empty destSerialPort triggers this USB call and also the UART call below,
                // both with the same port name.
                DLLProgram.Reversal_terminalOnUsb(intPtrReversal, _param.destSerialPort);
            }
            //uart连接,原来叫收银机模式
            if ((null != _param.destSerialPort) && (_param.destSerialPort.Length > 0))
            {
                // Same check as the USB call above, so this constructor never sends USB and UART
                // apart.
                DLLProgram.Reversal_terminalOnUart(intPtrReversal, _param.destSerialPort);
            }
            //指定支付目的终端，蓝牙连接
            if ((null != _param.destBtMac) && (_param.destBtMac.Length > 0))
            {
                // The Bluetooth MAC is checked on its own, so it is sent alongside any other
                // destination fields when non-empty.
                DLLProgram.Reversal_terminalOnBluetooth(intPtrReversal, _param.destBtMac);
            }
        }

      

        // Public implementation of Dispose pattern callable by consumers.
        public void Dispose()
        {
            // Dispose(true) destroys the native object; suppressing finalization afterwards keeps
            // the finalizer from running this again later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            // Both entry points end here and disposing is not consulted, so the native object is
            // destroyed the same way from Dispose and from the finalizer.
            if (disposed)
                return;

            // A handle already zeroed by DestroyReversal is skipped, so DestroyReversal followed
            // by Dispose destroys the native object once.
            if (intPtrReversal != IntPtr.Zero)
            {
                DLLProgram.DestroyReversal(intPtrReversal);
                intPtrReversal = IntPtr.Zero;
            }
           

            disposed = true;
        }

        ~ReversalExchange()
        {
            // Runs only if Dispose was never called, and releases the handle through the same
            // path.
            Dispose(false);
        }

        public void DestroyReversal()
        {         
            // Destroys the native object directly without setting disposed; the zeroed handle is
            // what makes a later Dispose skip its own destroy call.
            DLLProgram.DestroyReversal(intPtrReversal);      
            intPtrReversal = IntPtr.Zero;
        }


        // **********异步交易**************************//
        // 描述:异步交易
        // param[in] callbacks 回调函数
        // return 交易识别码
        public string StartAsyncExchange(ST_Reversal_Callback_Func callbacks)
        {
            // Starts as "" so every path that gets no identification, including a thrown
            // exception, returns an empty string.
            string str = "";
            try
            {
                // A 256-character buffer for the native layer to write the identification into; it
                // is read only after the start call, from the same handle.
                StringBuilder strbr = new StringBuilder(256);
                //发送交易
                DLLProgram.Reversal_startAsyncExchange(intPtrReversal, callbacks);
                //获取交易识别码
                DLLProgram.Reversal_exchangeIdentification(intPtrReversal, strbr);
                if ((null != strbr) && (strbr.Length > 0))
                {                 
                    // Reached only when the native layer wrote something; otherwise the method
                    // returns "".
                    str = strbr.ToString();
                }
                return str;
            }
            catch (Exception)
            {
                // Any exception from either native call is swallowed, including one from the
                // identification read after the exchange was started, so "" does not show whether
                // the exchange began.
                return str;
            }
        }
    }

    
}
