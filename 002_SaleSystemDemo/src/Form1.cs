/*
 * Drives a card payment terminal from one Windows Forms window through the DalnoDex-CS
 * request classes. Each request button does the same steps: take the next transaction number,
 * write a fixed summary into richTextBoxSend, set up one request object, attach an
 * onError/onResult callback struct and start an asynchronous exchange. Replies arrive in the
 * Handle…Result methods. These flatten each result into "name:value" lines through DisplayMember
 * and append them to richTextBoxRecv through ShowAllResultMembers, which moves the work onto the
 * UI thread when needed. The latest payment and pre-authorisation results are kept in fields, so
 * completion, refund, reversal, adjustment and the printed receipt can refer back to them. The
 * discovery and service callbacks fill the device and service lists that the settings dialogs
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VeldaTec;
using System.Text;
using System.IO;
using System.Diagnostics;

namespace SaleSystemDemo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Filled only by onFuncCallbackTerminalServiceInfo, which clears and rebuilds it on every
        /// callback. ButtonDefautSN searches it for an SN/service id pair, and FormSetSNServiceId
        /// receives this same list instance, so both see an empty list until a ShowAllService reply
        /// has arrived.
        /// </summary>
        public List<TerminalService> terminalServiceList;
        /// <summary>
        /// Rebuilt from scratch by each discovery callback. The SN dialogs copy their SNs from it
        /// and the address dialogs receive it whole, so before any discovery they all see an empty
        /// list.
        /// </summary>
        public List<DeviceInfo> deviceInfoList;
        /// <summary>
        /// Replaced by the list that FormWhiteList returns whenever that dialog is closed with OK.
        /// </summary>
        public List<WhiteDeviceInfo> whiteSnList;

        /// <summary>
        /// Most recent payment result, written by HandlePaymentResult, including payments nested in
        /// a message-status reply. Refund, reversal and authorisation adjustment take the original
        /// reference and date-time from here first, and combineCommands prints the receipt body
        /// from it. A null transactionReference is treated as "no payment recorded".
        /// </summary>
        stPaymentResult g_PaymentResult;
        /// <summary>
        /// Most recent pre-authorisation result, also overwritten by message-status replies.
        /// Completion requires its transactionReference. Refund, reversal and adjustment fall back
        /// to it when no payment reference is stored.
        /// </summary>
        stPreAuthResult g_PreAuthResult;

        /// <summary>
        /// Last notification delivered by the event channel opened in the constructor. It is stored
        /// before being printed, so the newest event stays available on the form.
        /// </summary>
        public stEventToNotifyParam g_EventToNotifyResult;

        /// <summary>
        /// Source of every transactionReference. Each request formats the current value as at least
        /// eight digits and post-increments it. The first request sends "00000001" and leaves 2
        /// behind. Values above 99999999 print with more digits.
        /// </summary>
        public int m_nTranId = 1;

        /// <summary>
        /// Each callback struct is stored in a form field, so the onError/onResult pair passed to
        /// startAsyncExchange stays referenced by the form after the click handler returns. Every
        /// click replaces the previous struct of the same kind with a new one.
        /// </summary>
        public ST_Payment_Callback_Func PaymentCallBacks;
        public ST_PreAuth_Callback_Func PreAuthCallBacks;
        public ST_PreAuthCompletion_Callback_Func PreAuthCompletionCallBacks;
        public ST_Refund_Callback_Func RefundCallBacks;
        public ST_Reversal_Callback_Func ReversalCallBacks;
        public ST_AuthorizationAdjustment_Callback_Func AuthorizationAdjustmentCallBacks;
        public ST_CardAuthentication_Callback_Func CardAuthenticationCallBacks;
        public ST_Transmission_Callback_Func TransmissionCallBacks;
        public ST_Print_Callback_Func PrintCallBacks;
        public ST_Display_Callback_Func DisplayCallBacks;
        public ST_Abort_Callback_Func AbortCallBacks;
        public ST_BalanceInquiry_Callback_Func BalanceInquiryCallBacks;
        public ST_MessageStatus_Callback_Func MessageStatusCallBacks;
        public ST_Reconciliation_Callback_Func ReconciliationCallBacks;
        public ST_NFCTag_Callback_Func NFCTagCallBacks;
        public ST_DiscoverDeviceInfo_Callback_Func DiscoverDeviceInfoCallBacks;
        public ST_TerminalServiceInfo_Callback_Func TerminalServiceInfoInfoCallBacks;

        /// <summary>
        /// Shared exchange-identifier buffer with an initial capacity of 256 characters. Every
        /// request passes it to exchangeIdentification right after starting. Abort and
        /// MessageStatus read its current text as the orgExchangeIdentification of their target,
        /// which ties each of them to the exchange sent before it.
        /// </summary>
        StringBuilder m_szCurExchangeId = new StringBuilder(256);

        /// <summary>
        /// One settings manager shared by discovery, the service listing, the default SN or
        /// address, the remember strategy, the connection method and the allowed-device list. Every
        /// settings button goes through this single instance.
        /// </summary>
        CRetailerSettingManager RetailerSettingManager = new CRetailerSettingManager();

        /// <summary>
        /// Matches the signature of ShowAllResultMembers, so a callback on another thread can hand
        /// a finished string to the UI thread through Invoke or BeginInvoke.
        /// </summary>
        private delegate void UpdateUIHandler(string message);

        /// <summary>
        /// Creates the controls, the three empty lists and the transaction counter. It then opens
        /// the event-notification exchange at once, so terminal events are printed from startup,
        /// before any request button is pressed. The notifier is a local variable; only the
        /// HandleEventToNotifyResult delegate is passed to it.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            m_nTranId = 1;
            terminalServiceList = new List<TerminalService>();
            deviceInfoList = new List<DeviceInfo>();
            whiteSnList = new List<WhiteDeviceInfo>();
            CEventToNotify CEventToNotifyClass = new CEventToNotify();
            CEventToNotifyClass.startAsyncExchange(HandleEventToNotifyResult);
        }

        /// <summary>
        /// Appends one "Title:value" entry to strLog, which is passed by reference so that
        /// successive calls build a single block. Null or empty values are skipped entirely. A line
        /// break goes before the new entry only when strLog already holds text, so the block never
        /// starts with a blank line. Example: from "", ("response","OK") gives "response:OK"; then
        /// ("currency","USD") gives "response:OK\r\ncurrency:USD"; ("pan", null) leaves it
        /// unchanged.
        /// </summary>
        public void DisplayMember(ref string strLog, string Title, string value)
        {
            if ((null != value) && ("" != value))
            {
                if (value.Length > 0)
                {
                    if (strLog.Length > 0)
                        strLog += "\r\n";

                    strLog += Title;
                    strLog += ":";
                    strLog += value;
                }
            }
        }


        /// <summary>
        /// Writes to whichever box it is given, with no thread check. It is called only from click
        /// handlers, which run on the UI thread. A null or empty log adds nothing, not even a blank
        /// line.
        /// </summary>
        public void ShowAllMembers(RichTextBox rtb, string strLog)
        {
            if ((null != strLog) && ("" != strLog))
            {
                rtb.AppendText(strLog + "\n");
                rtb.ScrollToCaret();
            }
        }


        /// <summary>
        /// Common output path for all reply text. If the caller is not on the thread that owns
        /// richTextBoxRecv, the method calls itself again on the UI thread through Invoke, and the
        /// calling callback waits until the text has been appended. On the UI thread it appends the
        /// text plus Environment.NewLine and scrolls to the caret. Null or empty text is ignored on
        /// both paths.
        /// </summary>
        public void ShowAllResultMembers(string strLog)
        {
            if ((null != strLog) && ("" != strLog))
            {
                if (richTextBoxRecv.InvokeRequired)
                {
                    this.richTextBoxRecv.Invoke(new UpdateUIHandler(ShowAllResultMembers), strLog);
                }
                else
                {
                    richTextBoxRecv.AppendText(strLog + Environment.NewLine);
                    richTextBoxRecv.ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// Formats an error callback as two lines. A null or empty message suppresses all output,
        /// even when code is non-zero. Example: code 7 with msg "timeout" prints
        /// "code=7\r\nresponseReason=timeout\r\n", followed by the newline that
        /// ShowAllResultMembers adds.
        /// </summary>
        public void ShowErrorResultMembers(int code, string msg)
        {
            string strLog = "";
            if ((null != msg) && ("" != msg))
            {
                if (msg.Length > 0)
                {
                    strLog = "";
                    strLog = string.Format("code={0}\r\nresponseReason={1}\r\n", code, msg);
                }

                ShowAllResultMembers(strLog);
            }
        }

        /// <summary>
        /// Every …Error handler in this form has this same one-line body. It only displays the
        /// error and does not touch the stored results, so a failed request leaves the previous
        /// g_PaymentResult and g_PreAuthResult in place for follow-up requests.
        /// </summary>
        public void HandlePaymentError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }

        /// <summary>
        /// Stores the result first, unless it has no response (an empty slot of a status reply), so
        /// refund, reversal, adjustment and the receipt can use it even when nothing gets printed.
        /// Fields are then added in a fixed order, each only if it is non-empty.
        /// </summary>
        public void HandlePaymentResult(stPaymentResult result)
        {
            string strLog = "";

            if (!string.IsNullOrEmpty(result.response))
                g_PaymentResult =  result;

            DisplayMember(ref strLog, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "exchangeIdentification", result.exchangeIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "authRspnReason", result.authRspnReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref strLog, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref strLog, "transactionReference", result.transactionReference);
            DisplayMember(ref strLog, "transactionType", result.transactionType);
            DisplayMember(ref strLog, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref strLog, "totalAmount", result.totalAmount);
            DisplayMember(ref strLog, "currency", result.currency);
            DisplayMember(ref strLog, "poiTransactionIdentification", result.poiTransactionIdentification);
            DisplayMember(ref strLog, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref strLog, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref strLog, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref strLog, "maskedPAN", result.maskedPAN);
            DisplayMember(ref strLog, "cardDataEntryMode", result.cardDataEntryMode);
            DisplayMember(ref strLog, "cardBrand", result.cardBrand);
            DisplayMember(ref strLog, "expiryDate", result.expiryDate);
            DisplayMember(ref strLog, "pan", result.pan);
            DisplayMember(ref strLog, "invoiceNumber", result.invoiceNumber);
            DisplayMember(ref strLog, "acquirerShortName", result.acquirerShortName);
            DisplayMember(ref strLog, "gratuity", result.gratuity);
            DisplayMember(ref strLog, "poiReconciliationIdentification", result.poiReconciliationIdentification);
            DisplayMember(ref strLog, "accountType", result.accountType);
            DisplayMember(ref strLog, "authorisationCode", result.authorisationCode);
            DisplayMember(ref strLog, "authorisationIdentification", result.authorisationIdentification);
            DisplayMember(ref strLog, "aid", result.aid);
            DisplayMember(ref strLog, "additionalSaleData", result.additionalSaleData);
            DisplayMember(ref strLog, "tokenIdentification", result.tokenIdentification);
            DisplayMember(ref strLog, "requestedAmount", result.requestedAmount);
            DisplayMember(ref strLog, "authorisedAmount", result.authorisedAmount);
            DisplayMember(ref strLog, "cumulativeAmount", result.cumulativeAmount);
            DisplayMember(ref strLog, "cashback", result.cashback);
            DisplayMember(ref strLog, "iccRelatedData", result.iccRelatedData);

            // The heading is added only when at least one field had a value. An all-empty result,
            // such as an unused member of a message-status reply, therefore prints nothing at all.
            if (strLog.Length > 0)
                strLog = "\r\n paymentResult:\r\n" + strLog;

            ShowAllResultMembers(strLog);
        }


  
        public void HandlePreAuthError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }

        /// <summary>
        /// Stores the result, unless it has no response, for completion and as the fallback original
        /// for refund, reversal and adjustment. It then prints the same fields as a payment, except
        /// cumulativeAmount and cashback.
        /// </summary>
        public void HandlePreAuthResult(stPreAuthResult result)
        {
            if (!string.IsNullOrEmpty(result.response))
                g_PreAuthResult = result;

            string strLog = "";

            DisplayMember(ref strLog, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "exchangeIdentification", result.exchangeIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "authRspnReason", result.authRspnReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref strLog, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref strLog, "transactionReference", result.transactionReference);
            DisplayMember(ref strLog, "transactionType", result.transactionType);
            DisplayMember(ref strLog, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref strLog, "totalAmount", result.totalAmount);
            DisplayMember(ref strLog, "currency", result.currency);
            DisplayMember(ref strLog, "poiTransactionIdentification", result.poiTransactionIdentification);
            DisplayMember(ref strLog, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref strLog, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref strLog, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref strLog, "maskedPAN", result.maskedPAN);
            DisplayMember(ref strLog, "cardDataEntryMode", result.cardDataEntryMode);
            DisplayMember(ref strLog, "cardBrand", result.cardBrand);
            DisplayMember(ref strLog, "expiryDate", result.expiryDate);
            DisplayMember(ref strLog, "pan", result.pan);
            DisplayMember(ref strLog, "invoiceNumber", result.invoiceNumber);
            DisplayMember(ref strLog, "acquirerShortName", result.acquirerShortName);
            DisplayMember(ref strLog, "gratuity", result.gratuity);
            DisplayMember(ref strLog, "poiReconciliationIdentification", result.poiReconciliationIdentification);
            DisplayMember(ref strLog, "accountType", result.accountType);
            DisplayMember(ref strLog, "authorisationCode", result.authorisationCode);
            DisplayMember(ref strLog, "authorisationIdentification", result.authorisationIdentification);
            DisplayMember(ref strLog, "aid", result.aid);
            DisplayMember(ref strLog, "additionalSaleData", result.additionalSaleData);
            DisplayMember(ref strLog, "tokenIdentification", result.tokenIdentification);
            DisplayMember(ref strLog, "requestedAmount", result.requestedAmount);
            DisplayMember(ref strLog, "authorisedAmount", result.authorisedAmount);
            DisplayMember(ref strLog, "iccRelatedData", result.iccRelatedData);

            // Same rule as the payment heading: an all-empty pre-authorisation adds no text.
            if (strLog.Length > 0)
                strLog = "\n preAuthResult:\n" + strLog;

            ShowAllResultMembers(strLog);
        }

        public void HandlePreAuthCompletionError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        
        /// <summary>
        /// Only prints the reply. Completion results are not stored, so no later request can use a
        /// completion as its original transaction.
        /// </summary>
        public void HandlePreAuthCompletionResult(stPreAuthCompletionResult result)
        {
            string strLog = "";

            DisplayMember(ref strLog, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "exchangeIdentification", result.exchangeIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "authRspnReason", result.authRspnReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref strLog, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref strLog, "transactionReference", result.transactionReference);
            DisplayMember(ref strLog, "transactionType", result.transactionType);
            DisplayMember(ref strLog, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref strLog, "totalAmount", result.totalAmount);
            DisplayMember(ref strLog, "currency", result.currency);
            DisplayMember(ref strLog, "poiTransactionIdentification", result.poiTransactionIdentification);
            DisplayMember(ref strLog, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref strLog, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref strLog, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref strLog, "maskedPAN", result.maskedPAN);
            DisplayMember(ref strLog, "cardDataEntryMode", result.cardDataEntryMode);
            DisplayMember(ref strLog, "cardBrand", result.cardBrand);
            DisplayMember(ref strLog, "expiryDate", result.expiryDate);
            DisplayMember(ref strLog, "pan", result.pan);
            DisplayMember(ref strLog, "invoiceNumber", result.invoiceNumber);
            DisplayMember(ref strLog, "acquirerShortName", result.acquirerShortName);
            DisplayMember(ref strLog, "gratuity", result.gratuity);
            DisplayMember(ref strLog, "poiReconciliationIdentification", result.poiReconciliationIdentification);
            DisplayMember(ref strLog, "accountType", result.accountType);
            DisplayMember(ref strLog, "authorisationCode", result.authorisationCode);
            DisplayMember(ref strLog, "authorisationIdentification", result.authorisationIdentification);
            DisplayMember(ref strLog, "aid", result.aid);
            DisplayMember(ref strLog, "additionalSaleData", result.additionalSaleData);
            DisplayMember(ref strLog, "tokenIdentification", result.tokenIdentification);
            DisplayMember(ref strLog, "requestedAmount", result.requestedAmount);
            DisplayMember(ref strLog, "authorisedAmount", result.authorisedAmount);
            DisplayMember(ref strLog, "iccRelatedData", result.iccRelatedData);

            if (strLog.Length > 0)
                strLog = "\r\n preAuthCompletionResult:\r\n" + strLog;

            ShowAllResultMembers(strLog);
        }

        public void HandleRefundError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        
        /// <summary>
        /// Prints the refund reply without storing it. The field list and the heading rule match
        /// those of a payment result.
        /// </summary>
        public void HandleRefundResult(stRefundResult result)
        {
            string strLog = "";

            DisplayMember(ref strLog, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "exchangeIdentification", result.exchangeIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "authRspnReason", result.authRspnReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref strLog, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref strLog, "transactionReference", result.transactionReference);
            DisplayMember(ref strLog, "transactionType", result.transactionType);
            DisplayMember(ref strLog, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref strLog, "totalAmount", result.totalAmount);
            DisplayMember(ref strLog, "currency", result.currency);
            DisplayMember(ref strLog, "poiTransactionIdentification", result.poiTransactionIdentification);
            DisplayMember(ref strLog, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref strLog, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref strLog, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref strLog, "maskedPAN", result.maskedPAN);
            DisplayMember(ref strLog, "cardDataEntryMode", result.cardDataEntryMode);
            DisplayMember(ref strLog, "cardBrand", result.cardBrand);
            DisplayMember(ref strLog, "expiryDate", result.expiryDate);
            DisplayMember(ref strLog, "pan", result.pan);
            DisplayMember(ref strLog, "invoiceNumber", result.invoiceNumber);
            DisplayMember(ref strLog, "acquirerShortName", result.acquirerShortName);
            DisplayMember(ref strLog, "gratuity", result.gratuity);
            DisplayMember(ref strLog, "poiReconciliationIdentification", result.poiReconciliationIdentification);
            DisplayMember(ref strLog, "accountType", result.accountType);
            DisplayMember(ref strLog, "authorisationCode", result.authorisationCode);
            DisplayMember(ref strLog, "authorisationIdentification", result.authorisationIdentification);
            DisplayMember(ref strLog, "aid", result.aid);
            DisplayMember(ref strLog, "additionalSaleData", result.additionalSaleData);
            DisplayMember(ref strLog, "tokenIdentification", result.tokenIdentification);
            DisplayMember(ref strLog, "requestedAmount", result.requestedAmount);
            DisplayMember(ref strLog, "authorisedAmount", result.authorisedAmount);
            DisplayMember(ref strLog, "cumulativeAmount", result.cumulativeAmount);
            DisplayMember(ref strLog, "cashback", result.cashback);
            DisplayMember(ref strLog, "iccRelatedData", result.iccRelatedData);

            if (strLog.Length > 0)
                strLog = "\r\n refundResult:\r\n" + strLog;

            ShowAllResultMembers(strLog);
        }

        public void HandleReversalError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        
        /// <summary>
        /// Prints the reversal reply without storing it. After a reversal, g_PaymentResult still
        /// holds the payment that was reversed, and a later refund or reversal would pick it up
        /// again as its original.
        /// </summary>
        public void HandleReversalResult(stReversalResult result)
        {
            string strLog = "";

            DisplayMember(ref strLog, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "exchangeIdentification", result.exchangeIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "authRspnReason", result.authRspnReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref strLog, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref strLog, "transactionReference", result.transactionReference);
            DisplayMember(ref strLog, "transactionType", result.transactionType);
            DisplayMember(ref strLog, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref strLog, "totalAmount", result.totalAmount);
            DisplayMember(ref strLog, "currency", result.currency);
            DisplayMember(ref strLog, "poiTransactionIdentification", result.poiTransactionIdentification);
            DisplayMember(ref strLog, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref strLog, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref strLog, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref strLog, "maskedPAN", result.maskedPAN);
            DisplayMember(ref strLog, "cardDataEntryMode", result.cardDataEntryMode);
            DisplayMember(ref strLog, "cardBrand", result.cardBrand);
            DisplayMember(ref strLog, "expiryDate", result.expiryDate);
            DisplayMember(ref strLog, "pan", result.pan);
            DisplayMember(ref strLog, "invoiceNumber", result.invoiceNumber);
            DisplayMember(ref strLog, "acquirerShortName", result.acquirerShortName);
            DisplayMember(ref strLog, "gratuity", result.gratuity);
            DisplayMember(ref strLog, "poiReconciliationIdentification", result.poiReconciliationIdentification);
            DisplayMember(ref strLog, "accountType", result.accountType);
            DisplayMember(ref strLog, "authorisationCode", result.authorisationCode);
            DisplayMember(ref strLog, "authorisationIdentification", result.authorisationIdentification);
            DisplayMember(ref strLog, "aid", result.aid);
            DisplayMember(ref strLog, "additionalSaleData", result.additionalSaleData);
            DisplayMember(ref strLog, "tokenIdentification", result.tokenIdentification);
            DisplayMember(ref strLog, "iccRelatedData", result.iccRelatedData);

            if (strLog.Length > 0)
                strLog = "\r\n reversalResult:\r\n" + strLog;

            ShowAllResultMembers(strLog);
        }

        public void HandleAuthorizationAdjustmentError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        
        /// <summary>
        /// Prints the adjustment reply, with cumulativeAmount but without cashback. The stored
        /// pre-authorisation is not updated with the adjusted amount.
        /// </summary>
        public void HandleAuthorizationAdjustmentResult(stAuthorizationAdjustmentResult result)
        {
            string strLog = "";

            DisplayMember(ref strLog, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "exchangeIdentification", result.exchangeIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "authRspnReason", result.authRspnReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref strLog, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref strLog, "transactionReference", result.transactionReference);
            DisplayMember(ref strLog, "transactionType", result.transactionType);
            DisplayMember(ref strLog, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref strLog, "totalAmount", result.totalAmount);
            DisplayMember(ref strLog, "currency", result.currency);
            DisplayMember(ref strLog, "poiTransactionIdentification", result.poiTransactionIdentification);
            DisplayMember(ref strLog, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref strLog, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref strLog, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref strLog, "maskedPAN", result.maskedPAN);
            DisplayMember(ref strLog, "cardDataEntryMode", result.cardDataEntryMode);
            DisplayMember(ref strLog, "cardBrand", result.cardBrand);
            DisplayMember(ref strLog, "expiryDate", result.expiryDate);
            DisplayMember(ref strLog, "pan", result.pan);
            DisplayMember(ref strLog, "invoiceNumber", result.invoiceNumber);
            DisplayMember(ref strLog, "acquirerShortName", result.acquirerShortName);
            DisplayMember(ref strLog, "gratuity", result.gratuity);
            DisplayMember(ref strLog, "poiReconciliationIdentification", result.poiReconciliationIdentification);
            DisplayMember(ref strLog, "accountType", result.accountType);
            DisplayMember(ref strLog, "authorisationCode", result.authorisationCode);
            DisplayMember(ref strLog, "authorisationIdentification", result.authorisationIdentification);
            DisplayMember(ref strLog, "aid", result.aid);
            DisplayMember(ref strLog, "additionalSaleData", result.additionalSaleData);
            DisplayMember(ref strLog, "tokenIdentification", result.tokenIdentification);
            DisplayMember(ref strLog, "requestedAmount", result.requestedAmount);
            DisplayMember(ref strLog, "authorisedAmount", result.authorisedAmount);
            DisplayMember(ref strLog, "cumulativeAmount", result.cumulativeAmount);
            DisplayMember(ref strLog, "iccRelatedData", result.iccRelatedData);

            if (strLog.Length > 0)
                strLog = "\r\n authorizationAdjustmentResult:\r\n" + strLog;

            ShowAllResultMembers(strLog);
        }

        public void HandleCardAuthenticationError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        
        /// <summary>
        /// Prints a short field list with no heading line. An all-empty result therefore shows
        /// nothing.
        /// </summary>
        public void HandleCardAuthenticationResult(stCardAuthenticationResult result)
        {
            string strLog = "";

            DisplayMember(ref strLog, "transactionReference", result.transactionReference);
            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref strLog, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref strLog, "cashierIdentification", result.cashierIdentification);

            ShowAllResultMembers(strLog);
        }

        public void HandleBalanceInquiryError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        
        /// <summary>
        /// Prints identification, response and card fields and the current balance, with no
        /// heading, in the fixed order below.
        /// </summary>
        public void HandleBalanceInquiryResult(stBalanceInquiryResult result)
        {
            string strLog = "";

            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref strLog, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref strLog, "currency", result.currency);
            DisplayMember(ref strLog, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref strLog, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref strLog, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref strLog, "maskedPAN", result.maskedPAN);
            DisplayMember(ref strLog, "cardBrand", result.cardBrand);
            DisplayMember(ref strLog, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref strLog, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref strLog, "currentBalance", result.currentBalance);


            ShowAllResultMembers(strLog);
        }

        public void HandleDisplayError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        
        /// <summary>
        /// Display, print and abort replies carry only the recipient and the three response fields.
        /// Their handlers print these four fields with no heading.
        /// </summary>
        public void HandleDisplayResult(stDisplayResult result)
        {
            string strLog = "";

            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);

            ShowAllResultMembers(strLog);
        }

        public void HandlePrintError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        
        public void HandlePrintResult(stPrintResult result)
        {
            string strLog = "";

            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);

            ShowAllResultMembers(strLog);
        }

        public void HandleTransmitMessageError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        
        /// <summary>
        /// Prints the four common response fields plus receivedMessage, the text returned for the
        /// transmitted message.
        /// </summary>
        public void HandleTransmitMessageResult(stTransmissionResult result)
        {
            string strLog = "";

            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref strLog, "receivedMessage", result.receivedMessage);

            ShowAllResultMembers(strLog);
        }

        public void HandleAbortError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        
        public void HandleAbortResult(stAbortResult result)
        {
            string strLog = "";

            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);

            ShowAllResultMembers(strLog);
        }

        public void HandleMessageStatusError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }

        /// <summary>
        /// Prints the status fields, then passes each embedded result to its own handler. Those
        /// handlers print nothing for empty results, and HandlePaymentResult and HandlePreAuthResult
        /// store none, so an empty slot of a status reply leaves g_PaymentResult and
        /// g_PreAuthResult as they were for later completion, refund, reversal and receipt code.
        /// </summary>
        public void HandleMessageStatusResult(stMessageStatusResult result)
        {
            string strLog = "";

            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref strLog, "orgExchangeIdentification", result.orgExchangeIdentification);
            DisplayMember(ref strLog, "initiatingPartyIdentification", result.initiatingPartyIdentification);
            DisplayMember(ref strLog, "transactionResponse", result.transactionResponse);
            DisplayMember(ref strLog, "transactionResponseReason", result.transactionResponseReason);
            DisplayMember(ref strLog, "transactionAddInformation", result.transactionAddInformation);
            DisplayMember(ref strLog, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref strLog, "authRspnReason", result.authRspnReason);
            DisplayMember(ref strLog, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref strLog, "processStatus", result.processStatus);


            
            ShowAllResultMembers(strLog);

            // The order only affects the output: payment, reversal, refund, pre-authorisation,
            // completion, then adjustment, each under its own heading when it has content.
            HandlePaymentResult(result.paymentResult);
            HandleReversalResult(result.reversalResult);
            HandleRefundResult(result.refundResult);
            HandlePreAuthResult(result.preAuthResult);
            HandlePreAuthCompletionResult(result.preAuthCompletionResult);
            HandleAuthorizationAdjustmentResult(result.authAdjustmentResult);
        }
        public void HandleReconciliationError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        
        /// <summary>
        /// Prints the header fields, then walks the nested totals. For each of transTotalsSetsNum
        /// sets it prints the set's identifying fields. For each of that set's transTotalsNum
        /// totals it prints amount and count, then feesNum fees and vatNum VAT entries. The loops
        /// use these counts from the result as their bounds.
        /// </summary>
        public void HandleReconciliationResult(stReconciliationResult result)
        {
            string strLog = "";

            DisplayMember(ref strLog, "exchangeIdentification", result.exchangeIdentification);
            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "authRspnReason", result.authRspnReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref strLog, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref strLog, "reconciliationType", result.reconciliationType);
            DisplayMember(ref strLog, "poiReconciliationIdentification", result.poiReconciliationIdentification);
            DisplayMember(ref strLog, "transactionReference", result.transactionReference);
            DisplayMember(ref strLog, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref strLog, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref strLog, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref strLog, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref strLog, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref strLog, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref strLog, "shiftNumber", result.shiftNumber);
            DisplayMember(ref strLog, "invoiceNumber", result.invoiceNumber);


            // This heading is always added, so a reconciliation with zero sets still shows
            // "transTotalsSets:" after a blank line. Because strLog is non-empty from here on,
            // DisplayMember starts every following entry on a new line.
            strLog += string.Format("\r\n\r\ntransTotalsSets:");
            for (int i = 0; i < result.transTotalsSetsNum; ++i)
            {
                DisplayMember(ref strLog, "brand", result.transTotalsSets[i].brand);
                DisplayMember(ref strLog, "acquirerIdentification", result.transTotalsSets[i].acquirerIdentification);
                DisplayMember(ref strLog, "poiIdentification", result.transTotalsSets[i].poiIdentification);
                DisplayMember(ref strLog, "saleIdentification", result.transTotalsSets[i].saleIdentification);
                DisplayMember(ref strLog, "shiftNumber", result.transTotalsSets[i].shiftNumber);

                // The extra breaks separate blocks. For one set with one total and one fee, the
                // output is the set's fields, a blank line, totalAmount and totalNum, a blank
                // line, the fee's amount and label, then a closing break.
                strLog += string.Format("\r\n");
                for (int j = 0; j < result.transTotalsSets[i].transTotalsNum; ++j)
                {
                    DisplayMember(ref strLog, "transTotals:totalAmount", result.transTotalsSets[i].transTotals[j].totalAmount);
                    DisplayMember(ref strLog, "transTotals:totalNum", result.transTotalsSets[i].transTotals[j].totalNum);
                   
                    strLog += string.Format("\r\n");
                    for (int k = 0; k < result.transTotalsSets[i].transTotals[j].feesNum; ++k)
                    {
                        DisplayMember(ref strLog, "fees:amount", result.transTotalsSets[i].transTotals[j].fees[k].amount);
                        DisplayMember(ref strLog, "fees:label", result.transTotalsSets[i].transTotals[j].fees[k].label);
                    }
                    for (int k = 0; k < result.transTotalsSets[i].transTotals[j].vatNum; ++k)
                    {
                        DisplayMember(ref strLog, "valueAddedTax:amount", result.transTotalsSets[i].transTotals[j].valueAddedTax[k].amount);
                        DisplayMember(ref strLog, "valueAddedTax:label", result.transTotalsSets[i].transTotals[j].valueAddedTax[k].label);
                    }

                    strLog += string.Format("\r\n");
                }
            }

            ShowAllResultMembers(strLog);
        }

        public void HandleNFCTagError(int code, string msg)
        {
            ShowErrorResultMembers(code, msg);
        }

        public void HandleNFCTagResult(stNFCTagResult result)
        {
            string strLog = "";

            DisplayMember(ref strLog, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref strLog, "response", result.response);
            DisplayMember(ref strLog, "responseReason", result.responseReason);
            DisplayMember(ref strLog, "additionalResponseInformation", result.additionalResponseInformation);


            ShowAllResultMembers(strLog);
        }

        /// <summary>
        /// Called by the notifier registered in the constructor. The log starts with a heading, so
        /// DisplayMember puts each field on a new line after it. Off the UI thread the text goes
        /// through ShowAllResultMembers via BeginInvoke, which returns without waiting. On the UI
        /// thread it is appended directly. richTextBoxRecv is never cleared here, so events pile up
        /// below whatever reply is already shown.
        /// </summary>
        public void HandleEventToNotifyResult(stEventToNotifyParam result)
        {
            string strLog = "EventToNotify\r";

            g_EventToNotifyResult =  result;

            DisplayMember(ref strLog, "EventToNotify2Code", result.EventToNotify2Code);
            DisplayMember(ref strLog, "eventTime", result.eventTime);
            DisplayMember(ref strLog, "exchangeIdentification", result.exchangeIdentification);

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateUIHandler(ShowAllResultMembers), strLog);
            }
            else
            {
                richTextBoxRecv.AppendText(strLog + Environment.NewLine);
                richTextBoxRecv.ScrollToCaret();
            }
        }

        /// <summary>
        /// Receives one discovery snapshot, where count is the number of valid entries in
        /// discoverTerminalInfos. Each entry is echoed to the console. deviceInfoList is then
        /// cleared and rebuilt from the snapshot, and a numbered summary is shown.
        /// </summary>
        public void onFuncCallbackDiscoverDeviceInfo(DiscoveredTerminalInfo[] discoverTerminalInfos, ref int count)
        {
            
            for (int i = 0; i < count; i++)
            {
                Console.WriteLine("sn: " + discoverTerminalInfos[i].sn + ", address: " + discoverTerminalInfos[i].address);
            }

            string StrLog = "";
            int index = 0;
            StrLog = string.Format("Size={0}\r\n", count);
            // Clearing first means each callback replaces the previous set instead of merging with
            // it. A terminal missing from the latest snapshot disappears from the SN and address
            // dialogs.
            deviceInfoList.Clear();
            for (int i = 0; i < count; i++)
            {
                DeviceInfo newInfo = new DeviceInfo();
                newInfo.CommType = discoverTerminalInfos[i].commtype;
                newInfo.SN = discoverTerminalInfos[i].sn;
                newInfo.Model = discoverTerminalInfos[i].model;
                newInfo.Address = discoverTerminalInfos[i].address;
                newInfo.AliasName = discoverTerminalInfos[i].aliasName;
                deviceInfoList.Add(newInfo);
            }
            // Example with count 2: the text becomes
            // "Size=2\r\n0.\r\nsn:…\r\naddress:…\r\n1.\r\n…". The number is appended without a
            // break, so DisplayMember's leading break puts the first field on its own line, and
            // each device block ends with "\r\n". index always equals i.
            for (int i = 0; i < count; i++)
            {
                StrLog += string.Format("{0}.", index);
                DisplayMember(ref StrLog, "sn", discoverTerminalInfos[i].sn);
                DisplayMember(ref StrLog, "address", discoverTerminalInfos[i].address);
                DisplayMember(ref StrLog, "model", discoverTerminalInfos[i].model);
                DisplayMember(ref StrLog, "parameter", discoverTerminalInfos[i].parameter);
                
                if (StrLog.Length > 0)
                    StrLog += "\r\n";

                index++;
            }

            // Off the UI thread the summary is appended through BeginInvoke. Only the on-thread
            // path clears richTextBoxRecv first, so a callback from another thread leaves earlier
            // text in place.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateUIHandler(ShowAllResultMembers), StrLog);
            }
            else
            {
                richTextBoxRecv.Clear();
                richTextBoxRecv.AppendText(StrLog + Environment.NewLine);
                richTextBoxRecv.ScrollToCaret();
            }
        }

        /// <summary>
        /// Same pattern as discovery, applied to terminal services: echo each entry to the console,
        /// rebuild terminalServiceList from all count entries, then show a numbered summary.
        /// </summary>
        public void onFuncCallbackTerminalServiceInfo(TerminalServiceInfo[] terminalServiceInfo, ref int count)
        {
            
            for (int i = 0; i < count; i++) 
            {
                Console.WriteLine("sn: " + terminalServiceInfo[i].sn  + ", serviceType: " + terminalServiceInfo[i].serviceType + ", serviceId: " + terminalServiceInfo[i].serviceId);
            }

            string StrLog = "";
            StrLog = string.Format("Size={0}\r\n", count);
            
            terminalServiceList.Clear();
            for (int i = 0; i < count; i++)
            {
                TerminalService newInfo = new TerminalService();
                newInfo.SN = terminalServiceInfo[i].sn;
                newInfo.ServiceId = terminalServiceInfo[i].serviceId;
                newInfo.ServiceType = terminalServiceInfo[i].serviceType;
                newInfo.PackageName = terminalServiceInfo[i].packageName;
                newInfo.ServiceName = terminalServiceInfo[i].serviceName;
                newInfo.ServiceTypeName = terminalServiceInfo[i].serviceTypeName;
                terminalServiceList.Add(newInfo);
            }

            int index = 0;
            for (int i = 0; i < count; i++)
            {
                // The summary stops once index passes 100, so at most 101 services (0 to 100) are
                // listed. terminalServiceList still keeps every entry. With count 150, entries 101
                // to 149 are stored but not shown.
                if (index > 100)
                {
                    break;
                }

                StrLog += string.Format("{0}.", index);
                DisplayMember(ref StrLog, "sn", terminalServiceInfo[i].sn);
                DisplayMember(ref StrLog, "serviceId", terminalServiceInfo[i].serviceId);
                DisplayMember(ref StrLog, "serviceType", terminalServiceInfo[i].serviceType);

                if (StrLog.Length > 0)
                    StrLog += "\r\n";

                index++;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateUIHandler(ShowAllResultMembers), StrLog);
            }
            else
            {
                richTextBoxRecv.Clear();
                richTextBoxRecv.AppendText(StrLog + Environment.NewLine);
                richTextBoxRecv.ScrollToCaret();
            }
        }
        
        /// <summary>
        /// Sends a full payment that uses most setters with fixed sample values. The Send box shows
        /// a separately written summary, so editing a setter call below does not change what is
        /// displayed there.
        /// </summary>
        private void ButtonPayment_Click(object sender, EventArgs e)
        {

            string strTemp;
            strTemp = "";
            // The number is taken before the boxes are cleared. The same string appears in the
            // summary and is sent as transactionReference.
            strTemp = string.Format("{0:d8}", m_nTranId++);

            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            string strLog = "";
            strLog = "\r\ntotalAmount:2.99\r\ntransactionReference:";
            strLog += strTemp;
            strLog += "\r\ncurrency:USD\r\ngratuity:10\r\ntransactionType:CRDP\r\n";
            strLog += "orgTransactionReference:\r\n";
            strLog += "orgTransactionDateTime:\r\n";
            strLog += "reversalReason:Customer Payment";
            ShowAllMembers(richTextBoxSend, strLog);

            // Each array has ten slots, but only the first valueAddedTaxNum entries are filled.
            // The count passed with the array tells the request how many to use. Entry i gets
            // amount and label i+1, so the two entries read "1" and "2".
            DetailedAmount[] valueAddedTax = new DetailedAmount[10];
            int valueAddedTaxNum = 2;
            for (int i = 0; i < valueAddedTaxNum; i++) 
            {
                valueAddedTax[i].amount = string.Format("{0}",i+1);
                valueAddedTax[i].label = string.Format("{0}",i+1);
            }

            // Fees follow the same pattern: two filled entries labelled and priced "1" and "2",
            // passed with feesNum.
            DetailedAmount[] fees = new DetailedAmount[10];
            int feesNum = 2;
            for (int i = 0; i < feesNum; i++)
            {
                fees[i].amount = string.Format("{0}", i + 1);
                fees[i].label = string.Format("{0}",i+1);
            }

            // Both receipt entries share format, language, line width and line count. Only entry 0
            // gets a destination, so entry 1 is sent with the struct's default destination.
            MsgDisplayCapabilities[] receiptConstruct = new MsgDisplayCapabilities[10];
            int receiptConstructNum = 2;
            for (int i = 0; i < receiptConstructNum; i++)
            {
                receiptConstruct[i].availableFormat = "HTML";
                receiptConstruct[i].availableLanguage = "EN";
                receiptConstruct[i].lineWidth = 200;
                receiptConstruct[i].numberOfLines = 4;
            }
            receiptConstruct[0].destination = "CRCP";

            // Three identical sale items that differ only in quantity, which is i+1 (1, 2, 3).
            // They are passed as a list through addSaleItem.
            int saleItemNum = 3;
            List<RetailerSaleItem> saleItems = new List<RetailerSaleItem>();
            saleItems.Clear();
            for (int i = 0; i < saleItemNum; i++)
            {
                RetailerSaleItem newSaleItem = new RetailerSaleItem();
                newSaleItem.productCode = "1234567890";
                newSaleItem.unitOfMeasure = "KILO";
                newSaleItem.productQuantity = string.Format("{0}", i + 1);
                newSaleItem.unitPrice = "10.00";
                newSaleItem.productAmount = "11.00";
                newSaleItem.productDescription = "description1";
                newSaleItem.taxType = "type1";
                newSaleItem.valueAddedTax = "1.00";
                saleItems.Add(newSaleItem);
            }

            RetailerSaleItem[] saleItems2 = new RetailerSaleItem[10];
            for (int i = 0; i < saleItemNum; i++)
            {
                saleItems2[i].productCode = "1234567890";
                saleItems2[i].unitOfMeasure = "KILO";
                saleItems2[i].productQuantity = string.Format("{0}", i + 1);
                saleItems2[i].unitPrice = "10.00";
                saleItems2[i].productAmount = "11.00";
                saleItems2[i].productDescription = "description1";
                saleItems2[i].taxType = "type1";
                saleItems2[i].valueAddedTax = "1.00";
            }

            // Both phone slots are first filled with a placeholder and then overwritten one by
            // one. Only the first MobilePhoneNum entries are passed.
            mobilePhoneNumber[] MobilePhone = new mobilePhoneNumber[10]; 
            int MobilePhoneNum = 2;
            for (int i = 0; i < MobilePhoneNum; i++)
            {
                MobilePhone[i].phoneNo = "1234567890";
            }
            MobilePhone[0].phoneNo = "13600136000";
            MobilePhone[1].phoneNo = "13800138000";

            CPayment CPaymentClass = new CPayment();

            CPaymentClass.cashierIdentification("CASHIER001");
            CPaymentClass.runInBackground(true);
            CPaymentClass.valueAddedTax(valueAddedTax, valueAddedTaxNum);
            CPaymentClass.fees(fees, feesNum);
            CPaymentClass.additionalSaleData("Additional Data");
            CPaymentClass.additionalSaleData1("Additional Data1");
            CPaymentClass.additionalSaleData2("Additional Data2");
            CPaymentClass.cardBrand("VISA");
            CPaymentClass.cardDataEntryMode("MANU");
            CPaymentClass.forceOnlineFlag(true);
            CPaymentClass.partialApproval(true);
            CPaymentClass.receiptConstruct(receiptConstruct, receiptConstructNum);
            CPaymentClass.mobilePhone(MobilePhone, MobilePhoneNum);
            CPaymentClass.emailAddress("test@qq.com");
            CPaymentClass.merchantIdentification("000000000000001");
            CPaymentClass.merchantIdentificationName("Test Merchant");
            CPaymentClass.poiIdentificationId("00000001");
            CPaymentClass.tokenIdentification("token123");
            CPaymentClass.requiredESignFlag(true);
            CPaymentClass.transactionReference(strTemp);
            CPaymentClass.transactionType(TransactionType.Payment);
            CPaymentClass.requestedAmount("2.99");
            CPaymentClass.totalAmount("2.99");
            CPaymentClass.gratuity("1.00");
            CPaymentClass.addSaleItem(saleItems);
            CPaymentClass.cashback("1.00");
            CPaymentClass.currency(ISO4217ActiveCurrency.USD);
            CPaymentClass.accountType(CardAccountType3Code.Unknown);
            CPaymentClass.maskedPAN("411111******1111");
            CPaymentClass.expiryDate("280517");
            CPaymentClass.pan("4111111111111111");
            CPaymentClass.postCode("123456");
            CPaymentClass.addressLine("Test Address");
            CPaymentClass.cvv2("123");
            CPaymentClass.track1("Track1 Data");
            CPaymentClass.track2("Track2 Data");
            CPaymentClass.track3("Track3 Data");
            CPaymentClass.orgAuthorisationCode("009547");
            CPaymentClass.orgAuthorisationIdentification("45845585");
            CPaymentClass.orgIssuerReferenceData("260622164153");
            CPaymentClass.orgPoiIdentificationId("");
            CPaymentClass.orgPoiTransactionIdentification("000038");
            CPaymentClass.orgTransactionDateTime("May 25, 2026 12:29:36 AM");
            CPaymentClass.orgTransactionReference("1779683373379");
            CPaymentClass.orgExchangeIdentification("");
            CPaymentClass.isFullReversal(true);
            CPaymentClass.reversalReason("Customer Payment");
            CPaymentClass.reversedAmount("2.99");
            CPaymentClass.amountQualifier("Actual");
            CPaymentClass.cumulativeAmount("2.99");
            CPaymentClass.invoiceNumber("INV20260507001");
            CPaymentClass.merchantCategoryCode("541134");
            CPaymentClass.additionalService("");
            CPaymentClass.accountReference("");
            CPaymentClass.reconciliationType("ASYN");
            CPaymentClass.acquirerIdentification("testAcquirerIdentification");
            CPaymentClass.poiReconciliationIdentification("00001");
            CPaymentClass.attendanceContext(AttendanceContextCode.AttendedPOIWithHost);

            // Both handlers are attached before the exchange starts, so a reply that arrives
            // straight away still reaches HandlePaymentError or HandlePaymentResult.
            this.PaymentCallBacks = new ST_Payment_Callback_Func();
            PaymentCallBacks.onError = HandlePaymentError;
            PaymentCallBacks.onResult = HandlePaymentResult;
            
            CPaymentClass.startAsyncExchange(PaymentCallBacks);
            // The shared buffer is passed after the exchange has started. Whatever it holds
            // afterwards is what Abort and MessageStatus will name as the original exchange.
            CPaymentClass.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Sends a pre-authorisation with sample card data. Its reply, through HandlePreAuthResult,
        /// becomes the original that a completion requires and that refund, reversal and adjustment
        /// fall back to.
        /// </summary>
        private void ButtonPreAuth_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            string strTemp;
            strTemp = "";
            strTemp = string.Format("{0:d8}", m_nTranId++);

            string strLog = "";
            strLog = "\r\ntotalAmount:0.99\r\ntransactionReference:";
            strLog += strTemp;
            strLog += "\r\ncurrency:USD\r\ngratuity:10\r\ntransactionType:RESA\r\n";
            strLog += "orgTransactionReference:\r\n";
            strLog += "orgTransactionDateTime:\r\n";
            strLog += "reversalReason:Customer PreAuth";
            ShowAllMembers(richTextBoxSend, strLog);

            // Two VAT entries with amount and label "11". The fee entries below get only a label,
            // so their amounts keep the struct default.
            DetailedAmount[] userValueAddedTax = new DetailedAmount[10];
            int userValueAddedTaxNum = 2;
            for (int i = 0; i < userValueAddedTaxNum; i++)
            {
                userValueAddedTax[i].amount = "11";
                userValueAddedTax[i].label = "11";
            }

            DetailedAmount[] userFees = new DetailedAmount[10];
            int userFeesNum = 2;
            for (int i = 0; i < userFeesNum; i++)
            {
                userFees[i].label = "12";
            }
            // Unlike the payment request, every receipt entry here gets the same destination.
            MsgDisplayCapabilities[] receiptConstruct = new MsgDisplayCapabilities[10];
            int receiptConstructNum = 2;
            for (int i = 0; i < receiptConstructNum; i++)
            {
                receiptConstruct[i].availableFormat = "HTML";
                receiptConstruct[i].destination = "NOCRCP";
                receiptConstruct[i].availableLanguage = "EN";
                receiptConstruct[i].lineWidth = 200;
                receiptConstruct[i].numberOfLines = 4;
            }

            int saleItemNum = 2;
            RetailerSaleItem[] userSaleItems = new RetailerSaleItem[10];
            for (int i = 0; i < saleItemNum; i++)
            {
                userSaleItems[i].productCode = "1234567890";
                userSaleItems[i].unitOfMeasure = "KILO";
                userSaleItems[i].productQuantity = "1";
                userSaleItems[i].unitPrice = "10.00";
                userSaleItems[i].productAmount = "11.00";
                userSaleItems[i].productDescription = "description1";
                userSaleItems[i].taxType = "type1";
                userSaleItems[i].valueAddedTax = "1.00";
            }

            int MobilePhoneNum = 2;
            mobilePhoneNumber[] MobilePhone = new mobilePhoneNumber[10]; 
            for (int i = 0; i < MobilePhoneNum; i++)
            {
                MobilePhone[i].phoneNo = "13800138000";
            }

            CPreAuth PreAuth = new CPreAuth();

            PreAuth.totalAmount("0.99");
            PreAuth.transactionReference(strTemp);
            PreAuth.currency(ISO4217ActiveCurrency.USD);
            PreAuth.gratuity("10");
            PreAuth.transactionType(TransactionType.PreAuthorisation);
            PreAuth.orgTransactionReference("");
            PreAuth.orgTransactionDateTime("");
            PreAuth.reversalReason("Customer PreAuth");
            PreAuth.additionalService("");
            PreAuth.accountType(CardAccountType3Code.Unknown);
            PreAuth.cashierIdentification("1234567890");
            PreAuth.cashback("0.00");
            PreAuth.merchantCategoryCode("5411");
            PreAuth.merchantIdentification("000000000000001");
            PreAuth.merchantIdentificationName("Test Merchant");
            PreAuth.poiIdentificationId("00000001");
            PreAuth.cashierIdentification("CASHIER001");
            PreAuth.pan("6225123456789012");
            PreAuth.maskedPAN("622512******9012");
            PreAuth.expiryDate("2912");
            PreAuth.cvv2("123");
            PreAuth.accountType(CardAccountType3Code.Credit);
            PreAuth.track1("%B6225123456789012^TEST/USER^2912120123456789?");
            PreAuth.track2("6225123456789012=2912120123456789?");
            PreAuth.track3("2343554564");
            PreAuth.emailAddress("test@example.com");
            PreAuth.postCode("100000");
            PreAuth.addressLine("No.1 Test Street");
            PreAuth.forceOnlineFlag(false);
            PreAuth.partialApproval(false);
            PreAuth.requiredESignFlag(true);
            PreAuth.tokenIdentification("514635454645457");
            PreAuth.additionalSaleData("Additional Info");
            PreAuth.additionalSaleData1("Additional Data 1");
            PreAuth.additionalSaleData2("Additional Data 2");
            PreAuth.cardBrand("UNIONPAY");
            PreAuth.cardDataEntryMode("MANU");
            PreAuth.merchantCategoryCode("541134");
            
            // A new callback struct replaces PreAuthCallBacks on every click. Both handlers are
            // set before the exchange starts.
            this.PreAuthCallBacks = new ST_PreAuth_Callback_Func();
            PreAuthCallBacks.onError = HandlePreAuthError;
            PreAuthCallBacks.onResult = HandlePreAuthResult;
            
            PreAuth.startAsyncExchange(PreAuthCallBacks);
            PreAuth.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Sends a completion against the stored pre-authorisation. The check runs after the
        /// transaction number has been taken and both boxes cleared, so a refused click still
        /// advances m_nTranId and leaves the boxes empty.
        /// </summary>
        private void ButtonPreauthCompletion_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            string strTemp;
            strTemp = "";
            strTemp = string.Format("{0:d8}", m_nTranId++);

            string strTransactionReference="";
            string strTransactionDateTime="";
            
            // A pre-authorisation result with a non-null transactionReference is required. Its
            // reference and date-time become the original fields of the completion.
            if (null != g_PreAuthResult.transactionReference)
            {
                strTransactionReference = g_PreAuthResult.transactionReference;
                strTransactionDateTime  = g_PreAuthResult.transactionDateTime;
            }
            else
            {
                // Without a stored pre-authorisation, nothing is sent and only this message
                // appears.
                MessageBox.Show("There is no previous original transaction Reference. ");
                return;
            }

            string strLog = "";
            strLog = "\r\ntotalAmount:0.99\r\ntransactionReference:";
            strLog += strTemp;
            strLog += "\r\ncurrency:USD\r\ngratuity:10\r\ntransactionType:RESA\r\n";
            strLog += "orgTransactionReference:";
            strLog += g_PreAuthResult.issuerReferenceData;
            strLog += "\r\norgTransactionDateTime:";
            strLog += g_PreAuthResult.transactionDateTime;
            strLog += "\r\nreversalReason:Customer PreAuthCompletion";
            ShowAllMembers(richTextBoxSend, strLog);

            CPreAuthCompletion CPreAuthCompletionClass = new CPreAuthCompletion();

            CPreAuthCompletionClass.totalAmount("0.99");
            CPreAuthCompletionClass.transactionReference(strTemp);
            CPreAuthCompletionClass.currency(ISO4217ActiveCurrency.USD);
            CPreAuthCompletionClass.gratuity("10");
            // The completion is sent with TransactionType.PreAuthorisation and the stored
            // reference and date-time as its original.
            CPreAuthCompletionClass.transactionType(TransactionType.PreAuthorisation);
            CPreAuthCompletionClass.orgTransactionReference(strTransactionReference);
            CPreAuthCompletionClass.orgTransactionDateTime(strTransactionDateTime);
            CPreAuthCompletionClass.reversalReason("Customer PreAuthCompletion");
            CPreAuthCompletionClass.additionalService("");
            CPreAuthCompletionClass.accountType(CardAccountType3Code.Unknown);
            CPreAuthCompletionClass.cashierIdentification("1234567890");

            this.PreAuthCompletionCallBacks = new ST_PreAuthCompletion_Callback_Func();
            PreAuthCompletionCallBacks.onError = HandlePreAuthCompletionError;
            PreAuthCompletionCallBacks.onResult = HandlePreAuthCompletionResult;

            CPreAuthCompletionClass.startAsyncExchange(PreAuthCompletionCallBacks);
            CPreAuthCompletionClass.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Picks the original transaction: the stored payment wins and the stored pre-authorisation
        /// is the fallback. With neither, a message box appears and nothing is sent. As with
        /// completion, m_nTranId has already advanced by then.
        /// </summary>
        private void ButtonRefund_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            string strTemp;
            strTemp = "";
            strTemp = string.Format("{0:d8}", m_nTranId++);

            string strTransactionReference="";
            string strTransactionDateTime="";

            if (null != g_PaymentResult.transactionReference)
            {
                strTransactionReference = g_PaymentResult.transactionReference;
                strTransactionDateTime = g_PaymentResult.transactionDateTime;
            }
            else
            {
                if (null != g_PreAuthResult.transactionReference)
                {
                    strTransactionReference = g_PreAuthResult.transactionReference;
                    strTransactionDateTime = g_PreAuthResult.transactionDateTime;
                }
                else
                {
                    MessageBox.Show("There is no previous original transaction Reference. ");
                    return;
                }
            }

            string strLog = "";
            strLog = "\r\ntotalAmount:0.09\r\ntransactionReference:";
            strLog += strTemp;
            strLog += "\r\ncurrency:USD\r\ngratuity:10\r\ntransactionType:RFND\r\n";
            strLog += "orgTransactionReference:";
            strLog += g_PaymentResult.issuerReferenceData;
            strLog += "\r\norgTransactionDateTime:";
            strLog += g_PaymentResult.transactionDateTime;
            strLog += "\r\nreversalReason:Customer Refund";
            ShowAllMembers(richTextBoxSend, strLog);
         
            CRefund CRefundClass = new CRefund();

            CRefundClass.totalAmount("0.09");
            CRefundClass.transactionReference(strTemp);
            CRefundClass.currency(ISO4217ActiveCurrency.USD);
            CRefundClass.gratuity("10");
            CRefundClass.transactionType(TransactionType.Refund);
            // The original reference and date-time are the ones chosen above, from either the
            // payment or the pre-authorisation.
            CRefundClass.orgTransactionReference(strTransactionReference);
            CRefundClass.orgTransactionDateTime(strTransactionDateTime);
            CRefundClass.additionalSaleData("{\"batchNumber\":\"000001\", \"issuerName\":\"TEST BANK PLC\"}");
            CRefundClass.reversalReason("Customer Refund");

            // The refund callbacks replace the RefundCallBacks field before the exchange starts.
            this.RefundCallBacks = new ST_Refund_Callback_Func();
            RefundCallBacks.onError = HandleRefundError;
            RefundCallBacks.onResult = HandleRefundResult;

            CRefundClass.startAsyncExchange(RefundCallBacks);
            CRefundClass.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Uses the same original lookup as refund. The reversal sets no amount, only its own
        /// reference, the original reference and date-time, sale data and a reason.
        /// </summary>
        private void ButtonReversal_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            string strTemp;
            strTemp = "";
            strTemp = string.Format("{0:d8}", m_nTranId++);

            string strTransactionReference="";
            string strTransactionDateTime="";

            if (null != g_PaymentResult.transactionReference)
            {
                strTransactionReference = g_PaymentResult.transactionReference;
                strTransactionDateTime = g_PaymentResult.transactionDateTime;
            }
            else
            {
                if (null != g_PreAuthResult.transactionReference)
                {
                    strTransactionReference = g_PreAuthResult.transactionReference;
                    strTransactionDateTime = g_PreAuthResult.transactionDateTime;
                }
                else
                {
                    MessageBox.Show("There is no previous original transaction Reference. ");
                    return;
                }
            }

            string strLog = "";
            strLog = "\r\ntransactionReference:";
            strLog += strTemp;
            strLog += "\r\norgTransactionReference:";
            strLog += g_PaymentResult.issuerReferenceData;
            strLog += "\r\norgTransactionDateTime:";
            strLog += g_PaymentResult.transactionDateTime;
            strLog += "\r\nreversalReason:Customer Cancel";
            ShowAllMembers(richTextBoxSend, strLog);

            CReversal CReversalClass = new CReversal();
          
            CReversalClass.transactionReference(strTemp);
            CReversalClass.orgTransactionReference(strTransactionReference);
            CReversalClass.orgTransactionDateTime(strTransactionDateTime);
            CReversalClass.additionalSaleData("{\"batchNumber\":\"000001\", \"issuerName\":\"TEST BANK PLC\"}");
            CReversalClass.reversalReason("Customer Cancel");
            CReversalClass.acquireManagerPwd("123456");

            this.ReversalCallBacks = new ST_Reversal_Callback_Func();
            ReversalCallBacks.onError = HandleReversalError;
            ReversalCallBacks.onResult = HandleReversalResult;

            CReversalClass.startAsyncExchange(ReversalCallBacks);
            CReversalClass.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Uses the same lookup order as refund. The adjustment sends totalAmount 0.99 and
        /// requestedAmount 0.88 against the chosen original, as TransactionType.Payment.
        /// </summary>
        private void ButtonAuthAjustment_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            string strTemp;
            strTemp = "";
            strTemp = string.Format("{0:d8}", m_nTranId++);

            string strTransactionReference="";
            string strTransactionDateTime="";

            if (null != g_PaymentResult.transactionReference)
            {
                strTransactionReference = g_PaymentResult.transactionReference;
                strTransactionDateTime = g_PaymentResult.transactionDateTime;
            }
            else
            {
                if (null != g_PreAuthResult.transactionReference)
                {
                    strTransactionReference = g_PreAuthResult.transactionReference;
                    strTransactionDateTime = g_PreAuthResult.transactionDateTime;
                }
                else
                {
                    MessageBox.Show("There is no previous original transaction Reference. ");
                    return;
                }
            }

            string strLog = "";
            strLog = "\r\ntotalAmount:0.99\r\ntransactionReference:";
            strLog += strTemp;
            strLog += "\r\ncurrency:USD\r\ngratuity:10\r\norgTransactionReference:";
            strLog += g_PreAuthResult.issuerReferenceData;
            strLog += "\r\norgTransactionDateTime:";
            strLog += g_PreAuthResult.transactionDateTime;
            strLog += "\r\nreversalReason:Customer AuthorizationAdjustment";
            ShowAllMembers(richTextBoxSend, strLog);

            CAuthorizationAdjustment CAuthorizationAdjustmentClass = new CAuthorizationAdjustment();
            
            CAuthorizationAdjustmentClass.totalAmount("0.99");
            CAuthorizationAdjustmentClass.requestedAmount("0.88");
            CAuthorizationAdjustmentClass.transactionReference(strTemp);
            CAuthorizationAdjustmentClass.currency(ISO4217ActiveCurrency.USD);
            CAuthorizationAdjustmentClass.gratuity("10");
            CAuthorizationAdjustmentClass.accountType(CardAccountType3Code.Unknown);
            CAuthorizationAdjustmentClass.transactionType(TransactionType.Payment);
            CAuthorizationAdjustmentClass.orgTransactionReference(strTransactionReference);
            CAuthorizationAdjustmentClass.orgTransactionDateTime(strTransactionDateTime);
            CAuthorizationAdjustmentClass.additionalSaleData("{\"batchNumber\":\"000001\", \"issuerName\":\"TEST BANK PLC\"}");
            CAuthorizationAdjustmentClass.reversalReason("Customer AuthorizationAdjustment");

            this.AuthorizationAdjustmentCallBacks = new ST_AuthorizationAdjustment_Callback_Func();
            AuthorizationAdjustmentCallBacks.onError = HandleAuthorizationAdjustmentError;
            AuthorizationAdjustmentCallBacks.onResult = HandleAuthorizationAdjustmentResult;
            
            CAuthorizationAdjustmentClass.startAsyncExchange(AuthorizationAdjustmentCallBacks);
            CAuthorizationAdjustmentClass.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Card authentication needs no earlier transaction. It sends only a reference, a cashier
        /// id and additional sale data, and its reply prints without a heading.
        /// </summary>
        private void ButtonCardHoldAuth_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            string strTemp;
            strTemp = "";
            strTemp = string.Format("{0:d8}", m_nTranId++);

            string strLog = "";
            strLog = "\r\ntransactionReference:";
            strLog += strTemp;
            strLog += "\r\ncashierIdentification:00000003";
            ShowAllMembers(richTextBoxSend, strLog);

            CCardAuthentication CCardAuthenticationClass = new CCardAuthentication();

            CCardAuthenticationClass.transactionReference(strTemp);
            CCardAuthenticationClass.cashierIdentification("1234567890");
            CCardAuthenticationClass.additionalSaleData("{\"batchNumber\":\"000001\", \"issuerName\":\"TEST BANK PLC\"}");

            CardAuthenticationCallBacks = new ST_CardAuthentication_Callback_Func();
            CardAuthenticationCallBacks.onError = HandleCardAuthenticationError;
            CardAuthenticationCallBacks.onResult = HandleCardAuthenticationResult;

            CCardAuthenticationClass.startAsyncExchange(CardAuthenticationCallBacks);
            CCardAuthenticationClass.exchangeIdentification(m_szCurExchangeId);

        }

        /// <summary>
        /// Asks the terminal to transmit a text message to a destination address, with
        /// maximumTransmissionTime and maximumWaitingTime both 60. No earlier transaction is
        /// involved.
        /// </summary>
        private void ButtonTransmitMessage_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();
            String strTemp;
            strTemp = "";
            strTemp = string.Format("{0:d8}", m_nTranId++);

            string strLog = "";
            strLog = "\r\ntransactionReference:";
            strLog += strTemp;
            strLog += "\r\ndestinationAddress:192.168.34.56";
            strLog += "\r\nmessageToSend:Hello CallanexNPT";
            strLog += "\r\nmaximumTransmissionTime:60";
            strLog += "\r\nmaximumWaitingTime:60";
            ShowAllMembers(richTextBoxSend, strLog);

            CTransmission CTransmissionClass = new CTransmission();
            
            CTransmissionClass.destinationAddress("192.168.34.56");
            CTransmissionClass.maximumTransmissionTime(60);
            CTransmissionClass.messageToSend("Hello CallanexNPT");
            CTransmissionClass.maximumWaitingTime(60);

            TransmissionCallBacks = new ST_Transmission_Callback_Func();
            TransmissionCallBacks.onError = HandleTransmitMessageError;
            TransmissionCallBacks.onResult = HandleTransmitMessageResult;
            
            CTransmissionClass.startAsyncExchange(TransmissionCallBacks);
            CTransmissionClass.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Builds an ESC command receipt with combineCommands, converts the bytes to an uppercase
        /// hex string and sends that text through escCommand. The receipt body depends on
        /// g_PaymentResult, so printing before any payment sends only the header and the closing
        /// lines.
        /// </summary>
        private void ButtonPrint_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            string strTemp;
            strTemp = "";
            strTemp = string.Format("{0:d8}", m_nTranId++);

            string strLog = "";
            strLog += "\r\nPrint:\r\nESC\r\nPrint the content of an ESC command";
            ShowAllMembers(richTextBoxSend, strLog);

            // If combineCommands catches an IOException it returns an empty array.
            // BytesToHexString turns that into an empty string, which is what escCommand then
            // receives.
            byte[] bytePrintData = combineCommands();
            string strCommands = BytesToHexString(bytePrintData);

            CPrint CPrintClass = new CPrint();
            CPrintClass.escCommand(strCommands);

            PrintCallBacks = new ST_Print_Callback_Func();
            PrintCallBacks.onError = HandlePrintError;
            PrintCallBacks.onResult = HandlePrintResult;

            CPrintClass.startAsyncExchange(PrintCallBacks);
            CPrintClass.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Sends one display request in the SREF format to MDSP with minimumDisplayTime 30. The
        /// shopping cart is a single JSON string, so its quotes are escaped inside the C# literal.
        /// </summary>
        private void ButtonDisplay_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            string strTemp;
            strTemp = "";
            strTemp = string.Format("{0:d8}", m_nTranId++);

            string strLog = "";
            strLog += "\r\nDisplay:SREF\r\n{\"refId\":\"shoppingCart\",\"data\":{\"received\":\"$1.00\",\"discount\":\"$2.00\",\"change\":\"$0.00\",\"actualHarvest\":\"$1.00\",\"details\":[{\"number\":\"1\",\"name\":\"Strawberry Cheese Cake\",\"price\":\"$1.00\",\"qty\":\"1\",\"subTotal\":\"$1.00\"}]}}";
            strLog += "\r\nMDSP";
            strLog += "\r\n30";
            ShowAllMembers(richTextBoxSend, strLog);

            int ActionMessageParamNum = 3;
            List<ActionMessageParam> ActionMessageParams = new List<ActionMessageParam>();
            ActionMessageParams.Clear();
            for (int i = 0; i < ActionMessageParamNum; i++)
            {
                ActionMessageParam ActionMessageParams2 = new ActionMessageParam();

                ActionMessageParams2.format = "SREF";
                ActionMessageParams2.messageDestination = "MDSP";
                ActionMessageParams2.minimumDisplayTime = "30";
                ActionMessageParams2.responseRequiredFlag = true;
                ActionMessageParams2.messageContent ="{\"refId\":\"shoppingCart\",\"data\":{\"received\":\"$1.00\",\"discount\":\"$2.00\",\"change\":\"$0.00\",\"actualHarvest\":\"$1.00\",\"details\":[{\"number\":\"1\",\"name\":\"Strawberry Cheese Cake\",\"price\":\"$1.00\",\"qty\":\"1\",\"subTotal\":\"$1.00\"},{\"number\":\"2\",\"name\":\"Chocoloate Mousse Cake\",\"price\":\"$1.00\",\"qty\":\"1\",\"subTotal\":\"$1.00\"}]}}";
               
                ActionMessageParams.Add(ActionMessageParams2);

            }

            ActionMessageParam[] ActionMessageParams22 = new ActionMessageParam[5];
            for (int i = 0; i < ActionMessageParamNum; i++)
            {
                ActionMessageParams22[i].format = "SREF";
                ActionMessageParams22[i].messageDestination = "MDSP";
                ActionMessageParams22[i].minimumDisplayTime = "30";
                ActionMessageParams22[i].responseRequiredFlag = true;
                ActionMessageParams22[i].messageContent = "{\"refId\":\"shoppingCart\",\"data\":{\"received\":\"$1.00\",\"discount\":\"$2.00\",\"change\":\"$0.00\",\"actualHarvest\":\"$1.00\",\"details\":[{\"number\":\"1\",\"name\":\"Strawberry Cheese Cake\",\"price\":\"$1.00\",\"qty\":\"1\",\"subTotal\":\"$1.00\"},{\"number\":\"2\",\"name\":\"Chocoloate Mousse Cake\",\"price\":\"$1.00\",\"qty\":\"1\",\"subTotal\":\"$1.00\"}]}}";
               
            }

            // Only this CDisplay object is sent. Its four setters carry format, content,
            // destination and display time for this request.
            CDisplay CDisplayClass = new CDisplay();

            CDisplayClass.format("SREF");
            CDisplayClass.messageContent("{\"refId\":\"shoppingCart\",\"data\":{\"received\":\"$1.00\",\"discount\":\"$2.00\",\"change\":\"$0.00\",\"actualHarvest\":\"$1.00\",\"details\":[{\"number\":\"1\",\"name\":\"Strawberry Cheese Cake\",\"price\":\"$1.00\",\"qty\":\"1\",\"subTotal\":\"$1.00\"},{\"number\":\"2\",\"name\":\"Chocoloate Mousse Cake\",\"price\":\"$1.00\",\"qty\":\"1\",\"subTotal\":\"$1.00\"}]}}");
            CDisplayClass.messageDestination("MDSP");
            CDisplayClass.minimumDisplayTime("30");

            DisplayCallBacks = new ST_Display_Callback_Func();
            DisplayCallBacks.onError = HandleDisplayError;
            DisplayCallBacks.onResult = HandleDisplayResult;

            CDisplayClass.startAsyncExchange(DisplayCallBacks);
            CDisplayClass.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Aborts the exchange recorded in m_szCurExchangeId. The buffer is read before this
        /// request's own exchangeIdentification call, so the abort names the exchange that was
        /// started before it.
        /// </summary>
        private void ButtonAbort_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            string strTemp;
            strTemp = "";
            strTemp = string.Format("{0:d8}", m_nTranId++);

            string strLog = "";
            strLog = "\r\n\r\ntransactionReference:";
            strLog += strTemp;
            strLog += "\r\nreversalReason:Customer Abort";
            ShowAllMembers(richTextBoxSend, strLog);


            CAbort CAbortClass = new CAbort();

            string strorgExchangeIdentification;
            // The buffer is copied to a string here. The later exchangeIdentification call on this
            // same buffer does not change the value already set as orgExchangeIdentification.
            strorgExchangeIdentification = m_szCurExchangeId.ToString();
        
            CAbortClass.orgExchangeIdentification(strorgExchangeIdentification);
            CAbortClass.abortReason("Customer Abort");

            AbortCallBacks = new ST_Abort_Callback_Func();
            AbortCallBacks.onError = HandleAbortError;
            AbortCallBacks.onResult = HandleAbortResult;

            CAbortClass.startAsyncExchange(AbortCallBacks);
            CAbortClass.exchangeIdentification(m_szCurExchangeId);
        }
        /// <summary>
        /// A standalone balance inquiry in USD with an unknown account type. No stored original is
        /// needed.
        /// </summary>
        private void ButtonBalanceInquiry_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            string strTemp;
            strTemp = "";
            strTemp = string.Format("{0:d8}", m_nTranId++);

            string strLog = "";
            strLog = "\r\ntransactionReference:";
            strLog += strTemp;
            strLog += "\r\nreversalReason:Customer BalanceInquiry";
            ShowAllMembers(richTextBoxSend, strLog);


            CBalanceInquiry CBalanceInquiryClass = new CBalanceInquiry();

            CBalanceInquiryClass.transactionReference(strTemp);
            CBalanceInquiryClass.currency(ISO4217ActiveCurrency.USD);
            CBalanceInquiryClass.accountType(CardAccountType3Code.Unknown);
            CBalanceInquiryClass.cashierIdentification("1234567890");
            CBalanceInquiryClass.additionalSaleData("{\"batchNumber\":\"000001\", \"issuerName\":\"TEST BANK PLC\"}");
            CBalanceInquiryClass.merchantIdentification("000000000000001");
            CBalanceInquiryClass.merchantIdentificationName(" Burger Bliss");
  
            BalanceInquiryCallBacks = new ST_BalanceInquiry_Callback_Func();
            BalanceInquiryCallBacks.onError = HandleBalanceInquiryError;
            BalanceInquiryCallBacks.onResult = HandleBalanceInquiryResult;

            CBalanceInquiryClass.startAsyncExchange(BalanceInquiryCallBacks);
            CBalanceInquiryClass.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Asks for the status of the exchange last recorded in m_szCurExchangeId, read before this
        /// request passes the buffer on, and sets receiptReprintFlag. The reply may replace the
        /// stored payment and pre-authorisation results.
        /// </summary>
        private void ButtonMessageStatus_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            string strTemp;
            strTemp = "";
            strTemp = string.Format("{0:d8}", m_nTranId++);

            string strLog = "";
            strLog = "\r\ntransactionReference:";
            strLog += strTemp;
            strLog += "\r\nreversalReason:Customer MessageStatus";
            ShowAllMembers(richTextBoxSend, strLog);


            CMessageStatus CMessageStatusClass = new CMessageStatus();

            string strorgExchangeIdentification;
            // As in Abort, the original exchange id is copied before this request's own
            // exchangeIdentification call.
            strorgExchangeIdentification = m_szCurExchangeId.ToString();
 
            CMessageStatusClass.transactionReference(strTemp);
            CMessageStatusClass.initiatingPartyIdentification("00000003");
            CMessageStatusClass.orgExchangeIdentification(strorgExchangeIdentification);
            CMessageStatusClass.receiptReprintFlag(true);
            CMessageStatusClass.additionalSaleData("{\"batchNumber\":\"000001\", \"issuerName\":\"TEST BANK PLC\"}");

            MessageStatusCallBacks = new ST_MessageStatus_Callback_Func();
            MessageStatusCallBacks.onError = HandleMessageStatusError;
            MessageStatusCallBacks.onResult = HandleMessageStatusResult;

            CMessageStatusClass.startAsyncExchange(MessageStatusCallBacks);
            CMessageStatusClass.exchangeIdentification(m_szCurExchangeId);
        }


        /// <summary>
        /// Bound to the ClearRemember button. It calls DLLProgram.DeleteRememberParameter and
        /// writes nothing to either text box.
        /// </summary>
        private void ButtonRemoveDevice_Click(object sender, EventArgs e)
        {
            DLLProgram.DeleteRememberParameter();
        }

        /// <summary>
        /// Sends an empty reconciliationType with fixed acquirer, merchant and POI identifiers.
        /// HandleReconciliationResult prints the nested totals that come back.
        /// </summary>
        private void ButtonReconciliation_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            string strTemp;
            strTemp = "";
            strTemp = string.Format("{0:d8}", m_nTranId++);

            string strLog = "";
            strLog = "\r\ntransactionReference:";
            strLog += strTemp;
            strLog += "\r\nreversalReason:Customer MessageStatus";
            ShowAllMembers(richTextBoxSend, strLog);


            CReconciliation CReconciliationClass = new CReconciliation();

            CReconciliationClass.transactionReference(strTemp);
            CReconciliationClass.reconciliationType("");
            CReconciliationClass.acquirerIdentification("testAcquirerIdentification");
            CReconciliationClass.poiReconciliationIdentification("00001");
            CReconciliationClass.merchantIdentification("000000000000001");
            CReconciliationClass.merchantIdentificationName("test merchantname");
            CReconciliationClass.poiIdentificationId("00000001");
            CReconciliationClass.additionalSaleData("{\"batchNumber\":\"000001\", \"issuerName\":\"TEST BANK PLC\"}");

            ReconciliationCallBacks = new ST_Reconciliation_Callback_Func();
            ReconciliationCallBacks.onError = HandleReconciliationError;
            ReconciliationCallBacks.onResult = HandleReconciliationResult;
            
            CReconciliationClass.startAsyncExchange(ReconciliationCallBacks);
            CReconciliationClass.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Sends an NFC tag request with messageContent, detectCount 1 and maximumWaitingTime 0.
        /// The reply reports only the recipient and response fields.
        /// </summary>
        private void ButtonNfcTag_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            string strTemp;
            strTemp = "";
            strTemp = string.Format("{0:d8}", m_nTranId++);

            string strLog = "";
            strLog = "\r\ntransactionReference:";
            strLog += strTemp;
            strLog += "\r\nreversalReason:Customer NFCTag";
            ShowAllMembers(richTextBoxSend, strLog);


            CNFCTag CNFCTagClass = new CNFCTag();

            CNFCTagClass.maximumWaitingTime(0);
            CNFCTagClass.messageContent("https://www.apple.com/");
            CNFCTagClass.detectCount(1);

            NFCTagCallBacks = new ST_NFCTag_Callback_Func();
            NFCTagCallBacks.onError = HandleNFCTagError;
            NFCTagCallBacks.onResult = HandleNFCTagResult;
            
            CNFCTagClass.startAsyncExchange(NFCTagCallBacks);
            CNFCTagClass.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Turns each byte into two uppercase hex digits with no separators; for example {0x1B,
        /// 0x40, 0x0A} becomes "1B400A". Null and empty input both return an empty string. The
        /// builder starts at twice the byte count, exactly the final length.
        /// </summary>
        private static string BytesToHexString(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return string.Empty;
            }

            StringBuilder hexStringBuilder = new StringBuilder(bytes.Length * 2);

            foreach (byte currentByte in bytes)
            {
                hexStringBuilder.AppendFormat("{0:X2}", currentByte);
            }

            return hexStringBuilder.ToString();
        }

        /// <summary>
        /// Encodes the text with the GBK code page and writes the bytes to the stream. iOffset is a
        /// start index into the encoded bytes, not a stream position. Every caller passes 0, so all
        /// bytes are written and the stream advances by the encoded length. ASCII text encodes to
        /// one byte per character.
        /// </summary>
        public void WriteStringToStream(ref MemoryStream outputStream, ref int iOffset, string strText)
        {
            // Converting text string to byte array
            Encoding enc = System.Text.Encoding.GetEncoding("GBK");
            byte[] stringData = enc.GetBytes(strText);

            // Write to stream at offset
            outputStream.Write(stringData, iOffset, stringData.Length);
        }
        /// <summary>
        /// Assembles the receipt as one byte array in this order: reset, font command, framed
        /// "MERCHANT COPY" header, the payment fields when a payment is stored, two closing lines,
        /// then the paper command twice. Text lines go through WriteStringToStream in GBK; the
        /// EscCommand arrays are written unchanged.
        /// </summary>
        public byte[] combineCommands()
        {
            // Output stream that will hold our new ESC command
            MemoryStream outputStream = new MemoryStream();

            // Include our EscCommand class so we can create some commands easily
            EscCommand commands = new EscCommand();

            // Used to increment over each command
            int iOffset = 0;

            try
            {
                // Get encodings so we can convert to byte array easier
                Encoding enc = System.Text.Encoding.GetEncoding("GBK");

                // Write to stream to reset printer
                outputStream.Write(commands.RESET, iOffset, commands.RESET.Length);

                string strLog="";

                outputStream.Write(commands.FONT_A_MIN, iOffset, commands.FONT_A_MIN.Length);

                strLog = "------------------------------\n";
                WriteStringToStream(ref outputStream, ref iOffset, strLog);

                strLog = "MERCHANT COPY\n";
                WriteStringToStream(ref outputStream, ref iOffset, strLog);

                strLog = "------------------------------\n";
                WriteStringToStream(ref outputStream, ref iOffset, strLog);

                // The body is printed only when g_PaymentResult has a non-empty
                // transactionReference; a null or empty reference skips to the closing lines.
                // Values are concatenated as they are, so a null member prints as its label alone.
                if ((null != g_PaymentResult.transactionReference)&&(g_PaymentResult.transactionReference.Length>0))
                 {
                    strLog = "MNAME:" + g_PaymentResult.merchantIdentificationName + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);

                    strLog = "TERMINAL ID:" + g_PaymentResult.poiIdentificationId + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);

                    strLog = "------------------------------\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);

                    strLog = "PAN:" + g_PaymentResult.maskedPAN + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);

                    strLog = "card Brand:" + g_PaymentResult.cardBrand + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);

                    strLog = "Trans Type: Payment\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);

                    strLog = "SALE\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);

                    strLog = "recipient Id:" + g_PaymentResult.recipientPartyIdentification + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);

                    strLog = "Issuer NO:" + g_PaymentResult.issuerReferenceData + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);

                    strLog = "cashier Id:" + g_PaymentResult.cashierIdentification + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);

                    strLog = "poiIdentificationId:" + g_PaymentResult.poiIdentificationId + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);

                    strLog = "Batch NO:" + g_PaymentResult.poiTransactionIdentification + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);

                    strLog = "Trace no:" + g_PaymentResult.transactionReference + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);

                    strLog = "------------------------------\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);

                    strLog = "TOTAL AMOUNT:" + g_PaymentResult.totalAmount + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, strLog);
                }

                strLog = "Please take you goods.\n";
                WriteStringToStream(ref outputStream, ref iOffset, strLog);

                strLog = "Thanks for your patronage!\n";
                WriteStringToStream(ref outputStream, ref iOffset, strLog);

                outputStream.Write(commands.PAPER_THROW_S, iOffset, commands.PAPER_THROW_S.Length);
                // Write to stream to split our recipt and chop blank at the end
                outputStream.Write(commands.PAPER_THROW_S, iOffset, commands.PAPER_THROW_S.Length);

                // ToArray copies everything written so far, whatever the stream's current position
                // is.
                return outputStream.ToArray();
            }
            catch (IOException)
            {
                // An IOException returns an empty array instead of propagating. The print handler
                // then sends an empty command string.
                return new byte[0];
            }
        }

        /// <summary>
        /// Starts discovery with onFuncCallbackDiscoverDeviceInfo as the receiver, and each
        /// delivered snapshot replaces deviceInfoList. The callback struct stays in a field for as
        /// long as discovery may call it.
        /// </summary>
        private void ButtonStartDiscover_Click(object sender, EventArgs e)
        {
            DiscoverDeviceInfoCallBacks = new ST_DiscoverDeviceInfo_Callback_Func();

            DiscoverDeviceInfoCallBacks.onDiscoverDeviceInfo = onFuncCallbackDiscoverDeviceInfo;

            RetailerSettingManager.startDiscoverServices(DiscoverDeviceInfoCallBacks);
        }

        /// <summary>
        /// Stops discovery. deviceInfoList keeps the last snapshot received.
        /// </summary>
        private void ButtonStopDiscover_Click(object sender, EventArgs e)
        {
            RetailerSettingManager.stopDiscoverServices();

        }

        /// <summary>
        /// Requests the list of terminal services. The answer arrives in
        /// onFuncCallbackTerminalServiceInfo, which refills the terminalServiceList used by the SN
        /// dialogs and the default-SN check.
        /// </summary>
        private void ButtonShowAllService_Click(object sender, EventArgs e)
        {

            TerminalServiceInfoInfoCallBacks = new ST_TerminalServiceInfo_Callback_Func();

            TerminalServiceInfoInfoCallBacks.onTerminalServiceInfo = onFuncCallbackTerminalServiceInfo;

            RetailerSettingManager.showAllService(TerminalServiceInfoInfoCallBacks);

        }

        /// <summary>
        /// Sends a reduced payment to one terminal service chosen in a dialog. The SN choices come
        /// from the last discovery and the service list from the last service listing, and the
        /// dialog is told to offer the Purchase service type. The number is taken only after OK, so
        /// Cancel leaves m_nTranId unchanged.
        /// </summary>
        private void ButtonServicePayment_Click(object sender, EventArgs e)
        {
            List<string> snList = new List<string>();
            for (int i = 0; i < deviceInfoList.Count; i++)
            {
                snList.Add(deviceInfoList[i].SN);

            }


            DialogResult dr = DialogResult.Cancel;

            FormSetSNServiceId dlg = new FormSetSNServiceId();
            dlg.terminalServiceList = this.terminalServiceList;
            dlg.setSNList(snList);
            dlg.setServiceType("Purchase");
            dr = dlg.ShowDialog();
            if (dr == DialogResult.OK)
            {
                string strTemp;
                strTemp = "";
                strTemp = string.Format("{0:d8}", m_nTranId++);

                richTextBoxSend.Clear();
                richTextBoxRecv.Clear();

                string strLog = "";
                strLog = "\r\ntotalAmount:2.99\r\ntransactionReference:";
                strLog += strTemp;
                strLog += "\r\ncurrency:USD\r\ngratuity:10\r\ntransactionType:CRDP\r\n";
                strLog += "orgTransactionReference:\r\n";
                strLog += "orgTransactionDateTime:\r\n";
                strLog += "reversalReason:Customer Payment";
                ShowAllMembers(richTextBoxSend, strLog);

                CPayment CPaymentClass = new CPayment();

                // Argument order is service id first, then SN, both taken as they come from the
                // dialog.
                CPaymentClass.serviceDestination(dlg.strServiceId, dlg.strSN);

                CPaymentClass.totalAmount("2.99");
                CPaymentClass.transactionReference(strTemp);
                CPaymentClass.currency(ISO4217ActiveCurrency.USD);
                CPaymentClass.gratuity("1.00");
                CPaymentClass.transactionType(TransactionType.Payment);
                CPaymentClass.orgTransactionReference("");
                CPaymentClass.orgTransactionDateTime("");
                CPaymentClass.reversalReason("Customer Payment");
                CPaymentClass.additionalService("");
                CPaymentClass.accountType(CardAccountType3Code.Unknown);
                CPaymentClass.cashierIdentification("1234567890");
                CPaymentClass.cashback("0.00");

                this.PaymentCallBacks = new ST_Payment_Callback_Func();

                PaymentCallBacks.onError = HandlePaymentError;
                PaymentCallBacks.onResult = HandlePaymentResult;

                CPaymentClass.startAsyncExchange(PaymentCallBacks);
                CPaymentClass.exchangeIdentification(m_szCurExchangeId);
            }



        }

        /// <summary>
        /// Sends a reduced payment to a terminal chosen by LAN address from the discovered devices.
        /// serviceDestination is first set to empty values. terminalOnLan is applied only when both
        /// IP and port are non-empty; otherwise this request sets no LAN address.
        /// </summary>
        private void ButtonAddressPayment_Click(object sender, EventArgs e)
        {
            DialogResult dr = DialogResult.Cancel;

            FormSetAddress dlg = new FormSetAddress();
            dlg.setAddrList(deviceInfoList);
            dr = dlg.ShowDialog();
            if (dr == DialogResult.OK)
            {
                string strTemp;
                strTemp = "";
                strTemp = string.Format("{0:d8}", m_nTranId++);

                richTextBoxSend.Clear();
                richTextBoxRecv.Clear();

                string strLog = "";
                strLog = "\r\ntotalAmount:2.99\r\ntransactionReference:";
                strLog += strTemp;
                strLog += "\r\ncurrency:USD\r\ngratuity:10\r\ntransactionType:CRDP\r\n";
                strLog += "orgTransactionReference:\r\n";
                strLog += "orgTransactionDateTime:\r\n";
                strLog += "reversalReason:Customer Payment";
                ShowAllMembers(richTextBoxSend, strLog);

                CPayment CPaymentClass = new CPayment();

                CPaymentClass.serviceDestination("", "");
                if (dlg.strIp.Length > 0 && dlg.strPort.Length > 0)
                    CPaymentClass.terminalOnLan(dlg.strIp, dlg.strPort);

                CPaymentClass.totalAmount("2.99");
                CPaymentClass.transactionReference(strTemp);
                CPaymentClass.currency(ISO4217ActiveCurrency.USD);
                CPaymentClass.gratuity("1.00");
                CPaymentClass.transactionType(TransactionType.Payment);
                CPaymentClass.orgTransactionReference("");
                CPaymentClass.orgTransactionDateTime("");
                CPaymentClass.reversalReason("Customer Payment");
                CPaymentClass.additionalService("");
                CPaymentClass.accountType(CardAccountType3Code.Unknown);
                CPaymentClass.cashierIdentification("1234567890");
                CPaymentClass.cashback("0.00");

                this.PaymentCallBacks = new ST_Payment_Callback_Func();

                PaymentCallBacks.onError = HandlePaymentError;
                PaymentCallBacks.onResult = HandlePaymentResult;

                CPaymentClass.startAsyncExchange(PaymentCallBacks);
                CPaymentClass.exchangeIdentification(m_szCurExchangeId);
            }

        }

        /// <summary>
        /// Sets the global default terminal from the dialog. An empty SN is rejected with one of
        /// two messages. With an SN and a service id, terminalServiceList must contain that exact
        /// pair, and serviceDestination is set. With an SN alone, any service entry for that SN
        /// sets terminal(SN). Example: SN "A", no id, and an entry for "A" gives terminal("A").
        /// </summary>
        private void ButtonDefautSN_Click(object sender, EventArgs e)
        {
            List<string> snList = new List<string>();
            for (int i = 0; i < deviceInfoList.Count; i++)
            {
                snList.Add(deviceInfoList[i].SN);

            }


            DialogResult dr = DialogResult.Cancel;
            FormSetSNServiceId dlg = new FormSetSNServiceId();
            dlg.terminalServiceList = this.terminalServiceList;
            dlg.setSNList(snList);
            dr = dlg.ShowDialog();

            if (dr == DialogResult.OK)
            {

                if ((dlg.strSN.Length <= 0) && (dlg.strServiceId.Length > 0))
                {
                    MessageBox.Show("The SN is empty.");

                }
                else if ((dlg.strSN.Length <= 0) && (!(dlg.strServiceId.Length > 0)))
                {
                    MessageBox.Show("Both SN and ServiceId is empty.");
                }
                else
                {
                    bool bResult = false;
                    // The first matching entry wins and ends the search. String equality here is
                    // exact and case-sensitive. If ShowAllService has never run, the list is empty
                    // and the loop finds nothing.
                    for (int i = 0; i < terminalServiceList.Count; i++)
                    {
                        if ((dlg.strSN.Length > 0) && (dlg.strServiceId.Length > 0))
                        {
                            if (dlg.strSN == (terminalServiceList[i].SN))
                            {
                                if (dlg.strServiceId == (terminalServiceList[i].ServiceId))
                                {
                                    bResult = true;
                                    RetailerSettingManager.serviceDestination(dlg.strServiceId, dlg.strSN);
                                    break;
                                }
                            }
                        }
                        else if ((dlg.strSN.Length > 0) && (!(dlg.strServiceId.Length > 0)))
                        {
                            if (dlg.strSN == (terminalServiceList[i].SN))
                            {

                                bResult = true;
                                RetailerSettingManager.terminal(dlg.strSN);
                                break;
                            }

                        }
                    }


                    // The same message covers both the pair case and the SN-only case whenever no
                    // entry matched.
                    if (!bResult)
                    {
                        MessageBox.Show("This SN does not have this service id.");

                    }
                }

            }
        }

        /// <summary>
        /// Sets the global LAN address from the dialog. Unlike AddressPayment, the IP and port are
        /// passed even when empty.
        /// </summary>
        private void ButtonDefaultAddress_Click(object sender, EventArgs e)
        {
            DialogResult dr = DialogResult.Cancel;

            FormSetAddress dlg = new FormSetAddress();
            dlg.setAddrList(deviceInfoList);
            dr = dlg.ShowDialog();
            if (dr == DialogResult.OK)
            {
                RetailerSettingManager.terminalOnLan(dlg.strIp, dlg.strPort);
            }
        }

        private void ButtonSetPreferSN_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Edits the allowed-device list. The dialog receives the discovered SNs plus the current
        /// list from the settings manager. On OK the additions are sent first and the removals
        /// second.
        /// </summary>
        private void ButtonWhiteList_Click(object sender, EventArgs e)
        {
            List<string> snList = new List<string>();
            for (int i = 0; i < deviceInfoList.Count; i++)
            {
                snList.Add(deviceInfoList[i].SN);
            }


            DialogResult dr = DialogResult.Cancel;
            FormWhiteList dlg = new FormWhiteList();
            dlg.setSNList(snList);
            List<WhiteDeviceInfo> list = RetailerSettingManager.getDeviceAcessList();
            dlg.setWhiteList(list);

            dr = dlg.ShowDialog();
            if (dr == DialogResult.OK)
            {
                whiteSnList = dlg.WhiteList;

                // The SNs travel in fixed 100-slot arrays. Only the first Count slots are filled,
                // and the same Count is passed, so the remaining slots keep default values.
                WhiteDeviceInfo[] whiteSn = new WhiteDeviceInfo[100];

                for (int i = 0; i < dlg.WhiteList.Count; i++)
                {
                    whiteSn[i].sn = dlg.WhiteList[i].sn;
                }
                

                RetailerSettingManager.addDeviceAcessList(whiteSn, dlg.WhiteList.Count);


                WhiteDeviceInfo[] delwhiteSn = new WhiteDeviceInfo[100];
                for (int i = 0; i < dlg.delWhiteSnList.Count; i++)
                {
                    delwhiteSn[i].sn = dlg.delWhiteSnList[i].sn;
                }

                RetailerSettingManager.delDeviceAcessList(delwhiteSn, dlg.delWhiteSnList.Count);

            }
        }

        /// <summary>
        /// Clears the setting options and then the white-list option, with two separate library
        /// calls.
        /// </summary>
        private void ButtonClearSettingOption_Click(object sender, EventArgs e)
        {
            DLLProgram.ClearSettingOption();
            DLLProgram.ClearWhiteListOption();

        }

        /// <summary>
        /// Passes the dialog's strategy string on unchanged. Cancel leaves the current strategy as
        /// it is.
        /// </summary>
        private void ButtonChooseRememberStrategy_Click(object sender, EventArgs e)
        {
            DialogResult dr = DialogResult.Cancel;
            FormChooseRememberStrategy dlg = new FormChooseRememberStrategy();
            dr = dlg.ShowDialog();
            if (dr == DialogResult.OK)
            {
                RetailerSettingManager.chooseRememberStrategy(dlg.strRememberStrategy);
            }
        }

        /// <summary>
        /// The dialog returns the method as text. Convert.ToInt32 throws FormatException for
        /// non-numeric text and returns 0 for null. The cast to ConnectionMethod accepts any
        /// integer, so "2" becomes (ConnectionMethod)2. The initial value of 1 is always
        /// overwritten before use.
        /// </summary>
        private void ButtonSetConnectionMethod_Click(object sender, EventArgs e)
        {

            DialogResult dr = DialogResult.Cancel;

            FormChooseConnectionMethod dlg = new FormChooseConnectionMethod();
            dr = dlg.ShowDialog();
            if (dr == DialogResult.OK)
            {
                int c = 1;
                c = Convert.ToInt32(dlg.strConnectionMethod);
                RetailerSettingManager.enableConnectMethod((ConnectionMethod)c);
            }
        }

    }
}
