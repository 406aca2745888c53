/*
 * Wraps one native pre-authorisation completion object behind a safe handle. The constructor
 * creates the object and pushes every populated field of a PreAuthCompletionParam through native
 * setters. The caller then picks a destination, starts the asynchronous exchange and can read back
 * the exchange identification. Each native setter returns a bool, and Ensure turns false into an
 * InvalidOperationException that names the field, so a failed setting aborts construction. Results
 * come back through NativeCallbacks, which converts the native result struct into a
 * PreAuthCompletionResult before the caller's action sees it. All calls share the single _handle,
 * which Dispose releases.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.Text;
namespace DalnoDex.Internal
{
    /// <summary>
    /// Owns the native object for its whole lifetime, so each instance has to be disposed for that
    /// object to be released.
    /// </summary>
    internal sealed class PreAuthCompletionNativeAdapter : IDisposable
    {
        internal PreAuthCompletionNativeAdapter(PreAuthCompletionParam param)
        {
            _handle = PreAuthCompletionSafeHandle.Create();
            // If any setter reports failure or a checked conversion overflows while parameters are
            // applied, the new handle is disposed before the exception is rethrown, so no
            // half-configured native object is left behind.
            try { Apply(param); } catch { _handle.Dispose(); throw; }
        }
        /// <summary>
        /// Each destination method forwards its arguments unchanged and throws through Ensure when
        /// the native call returns false.
        /// </summary>
        internal void Terminal(string value) => Ensure(PreAuthCompletionNativeMethods.Terminal(_handle, value), "Terminal");
        internal void ServiceDestination(string value) => Ensure(PreAuthCompletionNativeMethods.ServiceDestination(_handle, value), "ServiceDestination");
        internal void ServiceDestination(string serviceId, string serialNumber) => Ensure(PreAuthCompletionNativeMethods.ServiceDestination(_handle, serviceId, serialNumber), "ServiceDestination");
        internal void TerminalOnLan(string ip, string port) => Ensure(PreAuthCompletionNativeMethods.TerminalOnLan(_handle, ip, port), "TerminalOnLan");
        internal void TerminalOnUsb(string value) => Ensure(PreAuthCompletionNativeMethods.TerminalOnUsb(_handle, value), "TerminalOnUsb");
        internal void TerminalOnUart(string value) => Ensure(PreAuthCompletionNativeMethods.TerminalOnUart(_handle, value), "TerminalOnUart");
        /// <summary>
        /// Unlike the setters, the native start result is handed back as a bool instead of passing
        /// through Ensure, so a start that returns false does not throw here.
        /// </summary>
        internal bool Start(PreAuthCompletionNativeCallbacks callbacks) => PreAuthCompletionNativeMethods.StartAsyncExchange(_handle, callbacks);
        internal string GetExchangeIdentification()
        {
            // The native call writes into this buffer, created with a capacity of 256 characters,
            // and the method returns whatever text it holds afterwards.
            StringBuilder value = new StringBuilder(256);
            Ensure(PreAuthCompletionNativeMethods.GetExchangeIdentification(_handle, value), "ExchangeIdentification");
            return value.ToString();
        }
        public void Dispose() => _handle.Dispose();

        private void Apply(PreAuthCompletionParam param)
        {
            // ApplyFinancial runs first and itself begins with the retailer fields, so the
            // inherited settings are sent before the original-transaction data specific to the
            // completion.
            ApplyFinancial(param);
            ApplyString(param.OrgTransactionReference, value => PreAuthCompletionNativeMethods.SetOrgTransactionReference(_handle, value), "OrgTransactionReference");
            ApplyString(param.OrgAuthorisationCode, value => PreAuthCompletionNativeMethods.SetOrgAuthorisationCode(_handle, value), "OrgAuthorisationCode");
            ApplyString(param.OrgTransactionDateTime, value => PreAuthCompletionNativeMethods.SetOrgTransactionDateTime(_handle, value), "OrgTransactionDateTime");
            ApplyString(param.OrgPoiIdentification, value => PreAuthCompletionNativeMethods.SetOrgPoiIdentificationId(_handle, value), "OrgPoiIdentification");
            // TransactionReference and TotalAmount are passed on every call, unlike the
            // surrounding optional strings, which ApplyString skips when they are null or empty.
            Ensure(PreAuthCompletionNativeMethods.SetTransactionReference(_handle, param.TransactionReference), "TransactionReference");
            Ensure(PreAuthCompletionNativeMethods.SetTotalAmount(_handle, param.TotalAmount), "TotalAmount");
            ApplyString(param.OrgIssuerReferenceData, value => PreAuthCompletionNativeMethods.SetOrgIssuerReferenceData(_handle, value), "OrgIssuerReferenceData");
            ApplyCode(param.Currency, value => PreAuthCompletionNativeMethods.SetCurrency(_handle, value), "Currency");
            ApplyString(param.Gratuity, value => PreAuthCompletionNativeMethods.SetGratuity(_handle, value), "Gratuity");
            ApplyCode(param.TransactionType, value => PreAuthCompletionNativeMethods.SetTransactionType(_handle, value), "TransactionType");
            ApplyCode(param.AccountType, value => PreAuthCompletionNativeMethods.SetAccountType(_handle, value), "AccountType");
            ApplyString(param.OrgPoiTransactionIdentification, value => PreAuthCompletionNativeMethods.SetOrgPoiTransactionIdentification(_handle, value), "OrgPoiTransactionIdentification");
            ApplyString(param.InvoiceNumber, value => PreAuthCompletionNativeMethods.SetInvoiceNumber(_handle, value), "InvoiceNumber");
            ApplyString(param.OrgAuthorisationIdentification, value => PreAuthCompletionNativeMethods.SetOrgAuthorisationIdentification(_handle, value), "OrgAuthorisationIdentification");
            ApplyString(param.PostCode, value => PreAuthCompletionNativeMethods.SetPostCode(_handle, value), "PostCode");
            ApplyString(param.AddressLine, value => PreAuthCompletionNativeMethods.SetAddressLine(_handle, value), "AddressLine");
        }
        private void ApplyRetailer(BaseRetailerParam param)
        {
            ApplyString(param.CashierIdentification, value => PreAuthCompletionNativeMethods.SetCashierIdentification(_handle, value), "CashierIdentification");
            // The flag is sent whatever its value, so false is pushed as well as true.
            Ensure(PreAuthCompletionNativeMethods.SetRunInBackground(_handle, param.RunInBackground), "RunInBackground");
        }
        private void ApplyFinancial(BaseFinancialParam param)
        {
            ApplyRetailer(param);
            // One helper serves both lists, and the bool selects between the value added tax
            // setter and the fees setter. For example, true with two entries calls
            // SetValueAddedTax with a two-element array and length 2.
            ApplyDetailedAmounts(param.ValueAddedTax, true);
            ApplyDetailedAmounts(param.Fees, false);
            ApplyString(param.AdditionalSaleData, value => PreAuthCompletionNativeMethods.SetAdditionalSaleData(_handle, value), "AdditionalSaleData");
            ApplyString(param.AdditionalSaleData1, value => PreAuthCompletionNativeMethods.SetAdditionalSaleData1(_handle, value), "AdditionalSaleData1");
            ApplyString(param.AdditionalSaleData2, value => PreAuthCompletionNativeMethods.SetAdditionalSaleData2(_handle, value), "AdditionalSaleData2");
            ApplyString(param.CardBrand, value => PreAuthCompletionNativeMethods.SetCardBrand(_handle, value), "CardBrand");
            ApplyCode(param.CardDataEntryMode, value => PreAuthCompletionNativeMethods.SetCardDataEntryMode(_handle, value), "CardDataEntryMode");
            // These flags are sent unconditionally, so false values reach native code as well as
            // true ones.
            Ensure(PreAuthCompletionNativeMethods.SetForceOnlineFlag(_handle, param.ForceOnlineFlag), "ForceOnlineFlag");
            Ensure(PreAuthCompletionNativeMethods.SetPartialApproval(_handle, param.PartialApproval), "PartialApproval");
            ApplyReceiptConstruct(param.ReceiptConstruct);
            ApplyMobilePhone(param.MobilePhone);
            ApplyString(param.EmailAddress, value => PreAuthCompletionNativeMethods.SetEmailAddress(_handle, value), "EmailAddress");
            ApplyString(param.MerchantIdentification, value => PreAuthCompletionNativeMethods.SetMerchantIdentification(_handle, value), "MerchantIdentification");
            ApplyString(param.MerchantIdentificationName, value => PreAuthCompletionNativeMethods.SetMerchantIdentificationName(_handle, value), "MerchantIdentificationName");
            ApplyString(param.PoiIdentificationId, value => PreAuthCompletionNativeMethods.SetPoiIdentificationId(_handle, value), "PoiIdentificationId");
            ApplyString(param.TokenIdentification, value => PreAuthCompletionNativeMethods.SetTokenIdentification(_handle, value), "TokenIdentification");
            Ensure(PreAuthCompletionNativeMethods.SetRequiredESignFlag(_handle, param.RequiredESignFlag), "RequiredESignFlag");
            ApplyCode(param.AttendanceContext, value => PreAuthCompletionNativeMethods.SetAttendanceContext(_handle, value), "AttendanceContext");
        }
        private void ApplyDetailedAmounts(IReadOnlyList<DetailedAmount> source, bool tax)
        {
            // An empty list makes no native call at all. Otherwise each amount and label is copied
            // into a native struct array, which is passed together with its length.
            if (source.Count == 0) return; var values = new FinancialNativeDetailedAmount[source.Count];
            for (int i = 0; i < values.Length; i++) values[i] = new FinancialNativeDetailedAmount { amount = source[i].Amount, label = source[i].Label };
            Ensure(tax ? PreAuthCompletionNativeMethods.SetValueAddedTax(_handle, values, values.Length) : PreAuthCompletionNativeMethods.SetFees(_handle, values, values.Length), tax ? "ValueAddedTax" : "Fees");
        }
        private void ApplyReceiptConstruct(IReadOnlyList<MsgDisplayCapabilities> source)
        {
            if (source.Count == 0) return;
            var values = new FinancialNativeReceiptCapability[source.Count];
            // Destination and format are converted to protocol codes. lineWidth and numberOfLines
            // use checked casts, so a value outside the int range throws OverflowException, and
            // the constructor then disposes the handle and rethrows.
            for (int i = 0; i < values.Length; i++) values[i] = new FinancialNativeReceiptCapability { destination = ActionMessageProtocolCode.ToProtocol(source[i].Destination), availableFormat = FinancialProtocolCode.ToProtocol(source[i].AvailableFormat), lineWidth = checked((int)source[i].LineWidth), numberOfLines = checked((int)source[i].NumberOfLines), availableLanguage = source[i].AvailableLanguage };
            Ensure(PreAuthCompletionNativeMethods.SetReceiptConstruct(_handle, values, values.Length), "ReceiptConstruct");
        }
        /// <summary>
        /// Each phone number string becomes one native entry, and an empty list sends nothing.
        /// </summary>
        private void ApplyMobilePhone(IReadOnlyList<string> source) { if (source.Count == 0) return; var values = new FinancialNativeMobilePhone[source.Count]; for (int i = 0; i < values.Length; i++) values[i] = new FinancialNativeMobilePhone { phoneNo = source[i] }; Ensure(PreAuthCompletionNativeMethods.SetMobilePhone(_handle, values, values.Length), "MobilePhone"); }
        private void ApplySaleItems(IReadOnlyList<RetailerSaleItem> source)
        {
            if (source.Count == 0) return; var values = new FinancialNativeSaleItem[source.Count];
            for (int i = 0; i < values.Length; i++) { var item = source[i]; values[i] = new FinancialNativeSaleItem { productAmount = item.ProductAmount, productCode = item.ProductCode, productDescription = item.ProductDescription, productQuantity = item.ProductQuantity, taxType = item.TaxType, unitOfMeasure = FinancialProtocolCode.ToProtocol(item.UnitOfMeasure), unitPrice = item.UnitPrice, valueAddedTax = item.ValueAddedTax }; }
            Ensure(PreAuthCompletionNativeMethods.SetSaleItems(_handle, values, values.Length), "SaleItems");
        }

        /// <summary>
        /// Copies the native result field by field into the public result. Response, transaction
        /// type, currency, card entry mode and account type are mapped back from protocol codes,
        /// ICC data goes through BinaryDataMapper, and the receipt, fee and tax arrays go through
        /// the count-bounded mappers below.
        /// </summary>
        private static PreAuthCompletionResult ToPublicResult(PreAuthCompletionNativeResult value) => new PreAuthCompletionResult { ExchangeIdentification = value.exchangeIdentification, CashierIdentification = value.cashierIdentification, RecipientPartyIdentification = value.recipientPartyIdentification, Response = ResponseCodeMapper.FromProtocol(value.response), ResponseReason = value.responseReason, AuthRspnReason = value.authRspnReason, AdditionalResponseInformation = value.additionalResponseInformation, IssuerReferenceData = value.issuerReferenceData, TransactionReference = value.transactionReference, TransactionType = FinancialProtocolCode.FromProtocol<TransactionType>(value.transactionType), TransactionDateTime = value.transactionDateTime, TotalAmount = value.totalAmount, Currency = FinancialProtocolCode.FromProtocol<ISO4217ActiveCurrency>(value.currency), PoiTransactionIdentification = value.poiTransactionIdentification, MerchantIdentification = value.merchantIdentification, MerchantIdentificationName = value.merchantIdentificationName, PoiIdentificationId = value.poiIdentificationId, MaskedPAN = value.maskedPAN, CardDataEntryMode = FinancialProtocolCode.FromProtocol<CardDataReadingCode>(value.cardDataEntryMode), CardBrand = value.cardBrand, ExpiryDate = value.expiryDate, Pan = value.pan, InvoiceNumber = value.invoiceNumber, AcquirerShortName = value.acquirerShortName, Gratuity = value.gratuity, PoiReconciliationIdentification = value.poiReconciliationIdentification, AccountType = FinancialProtocolCode.FromProtocol<CardAccountTypeCode>(value.accountType), AuthorisationCode = value.authorisationCode, AuthorisationIdentification = value.authorisationIdentification, Aid = value.aid, AdditionalSaleData = value.additionalSaleData, TokenIdentification = value.tokenIdentification, RequestedAmount = value.requestedAmount, AuthorisedAmount = value.authorisedAmount, IccRelatedData = BinaryDataMapper.FromProtocol(value.iccRelatedData), PrintReceipts = MapReceipts(value.printReceipts, value.receiptsNum), Fees = MapAmounts(value.fees, value.feesNum), ValueAddedTax = MapAmounts(value.valueAddedTax, value.vatNum) };
        /// <summary>
        /// The reported count is clamped to zero and to the array length, so a null array gives an
        /// empty list. For example, count 5 with a three-element array yields 3 receipts, and count
        /// -1 yields none.
        /// </summary>
        private static IReadOnlyList<PrintReceipt> MapReceipts(FinancialNativePrintReceipt[] source, int count) { var result = new List<PrintReceipt>(); int max = Math.Min(Math.Max(count, 0), source == null ? 0 : source.Length); for (int i = 0; i < max; i++) result.Add(new PrintReceipt(source[i].documentQualifier, source[i].format, source[i].messageContent)); return result.AsReadOnly(); }
        /// <summary>
        /// Uses the same bounding as MapReceipts, applied to fee and tax amounts, and returns a
        /// read-only view.
        /// </summary>
        private static IReadOnlyList<DetailedAmount> MapAmounts(FinancialNativeDetailedAmount[] source, int count) { var result = new List<DetailedAmount>(); int max = Math.Min(Math.Max(count, 0), source == null ? 0 : source.Length); for (int i = 0; i < max; i++) result.Add(new DetailedAmount(source[i].amount, source[i].label)); return result.AsReadOnly(); }
        /// <summary>
        /// Null or empty strings are treated as not set and never reach native code, while any
        /// other value must be accepted by the setter or construction throws.
        /// </summary>
        private static void ApplyString(string value, Func<string, bool> setter, string field) { if (!string.IsNullOrEmpty(value)) Ensure(setter(value), field); }
        /// <summary>
        /// The enum is converted to its protocol code first. A zero-length code skips the setter,
        /// and otherwise a false return throws.
        /// </summary>
        private static void ApplyCode<T>(T value, Func<string, bool> setter, string field) where T : struct { string code = FinancialProtocolCode.ToProtocol(value); if (code.Length != 0) Ensure(setter(code), field); }
        /// <summary>
        /// The operation name is embedded in the message so a caller can tell which field or call
        /// was rejected.
        /// </summary>
        private static void Ensure(bool result, string operation) { if (!result) throw new InvalidOperationException("Native PreAuthCompletion operation failed: " + operation + "."); }
        /// <summary>
        /// Created once in the constructor, shared by every setter and call, and released only
        /// through Dispose.
        /// </summary>
        private readonly PreAuthCompletionSafeHandle _handle;
        /// <summary>
        /// Wraps the caller's result action so that native code delivers the raw struct and the
        /// caller receives the mapped PreAuthCompletionResult. onError is passed through unchanged.
        /// </summary>
        internal static PreAuthCompletionNativeCallbacks NativeCallbacks(PreAuthCompletionNativeErrorCallback onError, Action<PreAuthCompletionResult> onResult) => new PreAuthCompletionNativeCallbacks { onError = onError, onResult = value => onResult(ToPublicResult(value)) };
    }
}
