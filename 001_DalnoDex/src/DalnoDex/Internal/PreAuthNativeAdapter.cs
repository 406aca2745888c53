/*
 * Wraps a native pre-authorisation object behind a safe handle. The constructor copies each
 * populated field of a PreAuthParam into it, and the first setter that reports false throws
 * InvalidOperationException naming the field, after which the handle is released. Callers then
 * choose a target (terminal, service destination, LAN, USB or UART), call Start with callbacks
 * built by NativeCallbacks, and may read the exchange identification. The native result is turned
 * into the public PreAuthResult by ToPublicResult, which converts protocol codes to enums and
 * native arrays to read-only lists. Dispose releases the native object.
 */
using System;

namespace DalnoDex.Internal
{
    internal sealed class PreAuthNativeAdapter : IDisposable
    {
        /// <summary>
        /// Passes onError through unchanged but wraps onResult, so the caller's delegate only ever
        /// receives a PreAuthResult already converted by ToPublicResult.
        /// </summary>
        internal static PreAuthNativeCallbacks NativeCallbacks(PreAuthNativeErrorCallback onError, Action<PreAuthResult> onResult) => new PreAuthNativeCallbacks { onError = onError, onResult = value => onResult(ToPublicResult(value)) };

        /// <summary>
        /// Owns the native object for the adapter's whole life; every setter and the exchange call
        /// go through it.
        /// </summary>
        private readonly PreAuthSafeHandle _handle;

        internal PreAuthNativeAdapter(PreAuthParam param)
        {
            _handle = PreAuthSafeHandle.Create();
            // If any setter throws, the freshly created handle is disposed before rethrowing, so a
            // failed construction leaves no native object behind.
            try { Apply(param); }
            catch { _handle.Dispose(); throw; }
        }

        /// <summary>
        /// Each target setter throws through Ensure with the operation name when the native call
        /// returns false.
        /// </summary>
        internal void Terminal(string value) { Ensure(PreAuthNativeMethods.Terminal(_handle, value), "Terminal"); }
        internal void ServiceDestination(string value) { Ensure(PreAuthNativeMethods.ServiceDestination(_handle, value), "ServiceDestination"); }
        internal void ServiceDestination(string serviceId, string serialNumber) { Ensure(PreAuthNativeMethods.ServiceDestination(_handle, serviceId, serialNumber), "ServiceDestination"); }
        internal void TerminalOnLan(string ip, string port) { Ensure(PreAuthNativeMethods.TerminalOnLan(_handle, ip, port), "TerminalOnLan"); }
        internal void TerminalOnUsb(string value) { Ensure(PreAuthNativeMethods.TerminalOnUsb(_handle, value), "TerminalOnUsb"); }
        internal void TerminalOnUart(string value) { Ensure(PreAuthNativeMethods.TerminalOnUart(_handle, value), "TerminalOnUart"); }
        /// <summary>
        /// Unlike the setters, a false result here is returned to the caller rather than turned
        /// into an exception.
        /// </summary>
        internal bool Start(PreAuthNativeCallbacks callbacks) { return PreAuthNativeMethods.StartAsyncExchange(_handle, callbacks); }
        internal string GetExchangeIdentification()
        {
            // A 256-character buffer is handed to the native call to fill; the identification is
            // whatever it holds afterwards.
            var value = new System.Text.StringBuilder(256);
            Ensure(PreAuthNativeMethods.GetExchangeIdentification(_handle, value), "ExchangeIdentification");
            return value.ToString();
        }

        public void Dispose() { _handle.Dispose(); }

        /// <summary>
        /// Base-class settings go first (ApplyFinancial, which itself starts with ApplyRetailer),
        /// then the pre-auth fields. Because setters run one by one, a failure part way leaves the
        /// later fields unapplied, and the constructor then discards the handle.
        /// </summary>
        private void Apply(PreAuthParam param)
        {
            ApplyFinancial(param);
            // TotalAmount and TransactionReference are always sent, unlike the optional strings
            // below, which are skipped when null or empty.
            Ensure(PreAuthNativeMethods.SetTotalAmount(_handle, param.TotalAmount), "TotalAmount");
            ApplyString(param.CashBack, value => PreAuthNativeMethods.SetCashBack(_handle, value), "CashBack");
            ApplyString(param.Gratuity, value => PreAuthNativeMethods.SetGratuity(_handle, value), "Gratuity");
            ApplyCode(param.Currency, value => PreAuthNativeMethods.SetCurrency(_handle, value), "Currency");
            Ensure(PreAuthNativeMethods.SetTransactionReference(_handle, param.TransactionReference), "TransactionReference");
            ApplyString(param.MerchantCategoryCode, value => PreAuthNativeMethods.SetMerchantCategoryCode(_handle, value), "MerchantCategoryCode");
            ApplySaleItems(param.SaleItems);
            // Enum-valued fields go through ApplyCode, so a value whose protocol string is empty
            // is never sent.
            ApplyCode(param.TransactionType, value => PreAuthNativeMethods.SetTransactionType(_handle, value), "TransactionType");
            ApplyCode(param.AccountType, value => PreAuthNativeMethods.SetAccountType(_handle, value), "AccountType");
            ApplyString(param.MaskedPAN, value => PreAuthNativeMethods.SetMaskedPan(_handle, value), "MaskedPAN");
            ApplyString(param.Pan, value => PreAuthNativeMethods.SetPan(_handle, value), "Pan");
            ApplyString(param.ExpiryDate, value => PreAuthNativeMethods.SetExpiryDate(_handle, value), "ExpiryDate");
            ApplyString(param.PostCode, value => PreAuthNativeMethods.SetPostCode(_handle, value), "PostCode");
            ApplyString(param.AddressLine, value => PreAuthNativeMethods.SetAddressLine(_handle, value), "AddressLine");
            ApplyString(param.Cvv2, value => PreAuthNativeMethods.SetCvv2(_handle, value), "Cvv2");
            ApplyString(param.Track1, value => PreAuthNativeMethods.SetTrack1(_handle, value), "Track1");
            ApplyString(param.Track2, value => PreAuthNativeMethods.SetTrack2(_handle, value), "Track2");
            ApplyString(param.Track3, value => PreAuthNativeMethods.SetTrack3(_handle, value), "Track3");
        }

        /// <summary>
        /// RunInBackground is a bool and is always sent; the cashier id only when non-empty.
        /// </summary>
        private void ApplyRetailer(BaseRetailerParam param)
        {
            ApplyString(param.CashierIdentification, value => PreAuthNativeMethods.SetCashierIdentification(_handle, value), "CashierIdentification");
            Ensure(PreAuthNativeMethods.SetRunInBackground(_handle, param.RunInBackground), "RunInBackground");
        }

        private void ApplyFinancial(BaseFinancialParam param)
        {
            ApplyRetailer(param);
            // The flag picks between the VAT and fee setters, and also the name reported if that
            // call fails.
            ApplyDetailedAmounts(param.ValueAddedTax, true);
            ApplyDetailedAmounts(param.Fees, false);
            ApplyString(param.AdditionalSaleData, value => PreAuthNativeMethods.SetAdditionalSaleData(_handle, value), "AdditionalSaleData");
            ApplyString(param.AdditionalSaleData1, value => PreAuthNativeMethods.SetAdditionalSaleData1(_handle, value), "AdditionalSaleData1");
            ApplyString(param.AdditionalSaleData2, value => PreAuthNativeMethods.SetAdditionalSaleData2(_handle, value), "AdditionalSaleData2");
            ApplyString(param.CardBrand, value => PreAuthNativeMethods.SetCardBrand(_handle, value), "CardBrand");
            ApplyCode(param.CardDataEntryMode, value => PreAuthNativeMethods.SetCardDataEntryMode(_handle, value), "CardDataEntryMode");
            // Boolean flags are sent unconditionally, so false is pushed to the native object
            // explicitly rather than left unset.
            Ensure(PreAuthNativeMethods.SetForceOnlineFlag(_handle, param.ForceOnlineFlag), "ForceOnlineFlag");
            Ensure(PreAuthNativeMethods.SetPartialApproval(_handle, param.PartialApproval), "PartialApproval");
            ApplyReceiptConstruct(param.ReceiptConstruct);
            ApplyMobilePhone(param.MobilePhone);
            ApplyString(param.EmailAddress, value => PreAuthNativeMethods.SetEmailAddress(_handle, value), "EmailAddress");
            ApplyString(param.MerchantIdentification, value => PreAuthNativeMethods.SetMerchantIdentification(_handle, value), "MerchantIdentification");
            ApplyString(param.MerchantIdentificationName, value => PreAuthNativeMethods.SetMerchantIdentificationName(_handle, value), "MerchantIdentificationName");
            ApplyString(param.PoiIdentificationId, value => PreAuthNativeMethods.SetPoiIdentificationId(_handle, value), "PoiIdentificationId");
            ApplyString(param.TokenIdentification, value => PreAuthNativeMethods.SetTokenIdentification(_handle, value), "TokenIdentification");
            Ensure(PreAuthNativeMethods.SetRequiredESignFlag(_handle, param.RequiredESignFlag), "RequiredESignFlag");
            ApplyCode(param.AttendanceContext, value => PreAuthNativeMethods.SetAttendanceContext(_handle, value), "AttendanceContext");
        }

        private void ApplyDetailedAmounts(System.Collections.Generic.IReadOnlyList<DetailedAmount> source, bool tax)
        {
            // The list must be non-null; an empty list means the native setter is not called at
            // all.
            if (source.Count == 0) { return; }
            var native = new FinancialNativeDetailedAmount[source.Count];
            // Each DetailedAmount becomes a native record with the same amount and label, in the
            // same order, and the array length is passed as the count.
            for (var index = 0; index < native.Length; index++) { native[index] = new FinancialNativeDetailedAmount { amount = source[index].Amount, label = source[index].Label }; }
            Ensure(tax ? PreAuthNativeMethods.SetValueAddedTax(_handle, native, native.Length) : PreAuthNativeMethods.SetFees(_handle, native, native.Length), tax ? "ValueAddedTax" : "Fees");
        }

        private void ApplyReceiptConstruct(System.Collections.Generic.IReadOnlyList<MsgDisplayCapabilities> source)
        {
            if (source.Count == 0) { return; }
            var native = new FinancialNativeReceiptCapability[source.Count];
            // The checked casts throw OverflowException if LineWidth or NumberOfLines exceeds the
            // int range, instead of wrapping to a wrong value. Destination and format are
            // converted to their protocol codes.
            for (var index = 0; index < native.Length; index++) { native[index] = new FinancialNativeReceiptCapability { destination = ActionMessageProtocolCode.ToProtocol(source[index].Destination), availableFormat = FinancialProtocolCode.ToProtocol(source[index].AvailableFormat), lineWidth = checked((int)source[index].LineWidth), numberOfLines = checked((int)source[index].NumberOfLines), availableLanguage = source[index].AvailableLanguage }; }
            Ensure(PreAuthNativeMethods.SetReceiptConstruct(_handle, native, native.Length), "ReceiptConstruct");
        }

        private void ApplyMobilePhone(System.Collections.Generic.IReadOnlyList<string> source)
        {
            if (source.Count == 0) { return; }
            var native = new FinancialNativeMobilePhone[source.Count];
            // Each phone number becomes its own native record; the strings are passed as given.
            for (var index = 0; index < native.Length; index++) { native[index] = new FinancialNativeMobilePhone { phoneNo = source[index] }; }
            Ensure(PreAuthNativeMethods.SetMobilePhone(_handle, native, native.Length), "MobilePhone");
        }

        private void ApplySaleItems(System.Collections.Generic.IReadOnlyList<RetailerSaleItem> source)
        {
            // Same rule as the other list setters: a non-null list is expected, and an empty one
            // sends nothing.
            if (source.Count == 0) { return; }
            var native = new FinancialNativeSaleItem[source.Count];
            for (var index = 0; index < native.Length; index++)
            {
                var item = source[index];
                // Only UnitOfMeasure is converted to a protocol code; the other item fields are
                // copied across unchanged.
                native[index] = new FinancialNativeSaleItem { productAmount = item.ProductAmount, productCode = item.ProductCode, productDescription = item.ProductDescription, productQuantity = item.ProductQuantity, taxType = item.TaxType, unitOfMeasure = FinancialProtocolCode.ToProtocol(item.UnitOfMeasure), unitPrice = item.UnitPrice, valueAddedTax = item.ValueAddedTax };
            }
            Ensure(PreAuthNativeMethods.SetSaleItems(_handle, native, native.Length), "SaleItems");
        }
        /// <summary>
        /// Builds the public result field by field. Coded fields (response, transaction type,
        /// currency, entry mode, account type) are mapped back from protocol values, ICC data goes
        /// through BinaryDataMapper, and the receipts, fees and VAT arrays are cut to their
        /// reported counts.
        /// </summary>
        private static PreAuthResult ToPublicResult(PreAuthNativeResult value)
        {
            return new PreAuthResult
            {
                ExchangeIdentification = value.exchangeIdentification,
                CashierIdentification = value.cashierIdentification,
                RecipientPartyIdentification = value.recipientPartyIdentification,
                Response = ResponseCodeMapper.FromProtocol(value.response),
                ResponseReason = value.responseReason,
                AuthRspnReason = value.authRspnReason,
                AdditionalResponseInformation = value.additionalResponseInformation,
                IssuerReferenceData = value.issuerReferenceData,
                TransactionReference = value.transactionReference,
                TransactionType = FinancialProtocolCode.FromProtocol<TransactionType>(value.transactionType),
                TransactionDateTime = value.transactionDateTime,
                TotalAmount = value.totalAmount,
                Currency = FinancialProtocolCode.FromProtocol<ISO4217ActiveCurrency>(value.currency),
                PoiTransactionIdentification = value.poiTransactionIdentification,
                MerchantIdentification = value.merchantIdentification,
                MerchantIdentificationName = value.merchantIdentificationName,
                PoiIdentificationId = value.poiIdentificationId,
                MaskedPAN = value.maskedPAN,
                CardDataEntryMode = FinancialProtocolCode.FromProtocol<CardDataReadingCode>(value.cardDataEntryMode),
                CardBrand = value.cardBrand,
                ExpiryDate = value.expiryDate,
                Pan = value.pan,
                InvoiceNumber = value.invoiceNumber,
                AcquirerShortName = value.acquirerShortName,
                Gratuity = value.gratuity,
                PoiReconciliationIdentification = value.poiReconciliationIdentification,
                AccountType = FinancialProtocolCode.FromProtocol<CardAccountTypeCode>(value.accountType),
                AuthorisationCode = value.authorisationCode,
                AuthorisationIdentification = value.authorisationIdentification,
                Aid = value.aid,
                AdditionalSaleData = value.additionalSaleData,
                TokenIdentification = value.tokenIdentification,
                RequestedAmount = value.requestedAmount,
                AuthorisedAmount = value.authorisedAmount,
                IccRelatedData = BinaryDataMapper.FromProtocol(value.iccRelatedData),
                PrintReceipts = MapReceipts(value.printReceipts, value.receiptsNum),
                Fees = MapAmounts(value.fees, value.feesNum),
                ValueAddedTax = MapAmounts(value.valueAddedTax, value.vatNum)
            };
        }

        private static System.Collections.Generic.IReadOnlyList<PrintReceipt> MapReceipts(FinancialNativePrintReceipt[] source, int count)
        {
            var result = new System.Collections.Generic.List<PrintReceipt>();
            // The count is clamped to the range from zero to the array length, so a bad native
            // count cannot index past the array. For example, count 5 with 3 elements gives 3,
            // count -1 gives 0, and a null array gives 0.
            var length = Math.Min(Math.Max(count, 0), source == null ? 0 : source.Length);
            for (var index = 0; index < length; index++) { result.Add(new PrintReceipt(source[index].documentQualifier, source[index].format, source[index].messageContent)); }
            // Even when nothing is copied, an empty read-only list is returned rather than null.
            return result.AsReadOnly();
        }

        private static System.Collections.Generic.IReadOnlyList<DetailedAmount> MapAmounts(FinancialNativeDetailedAmount[] source, int count)
        {
            var result = new System.Collections.Generic.List<DetailedAmount>();
            // Same clamping as MapReceipts: Min(Max(count, 0), length), where a null array counts
            // as length 0.
            var length = Math.Min(Math.Max(count, 0), source == null ? 0 : source.Length);
            for (var index = 0; index < length; index++) { result.Add(new DetailedAmount(source[index].amount, source[index].label)); }
            return result.AsReadOnly();
        }
        private static void ApplyString(string value, Func<string, bool> setter, string field)
        {
            // Null and empty strings are treated alike and skip the setter; any other value must
            // be accepted or the call throws.
            if (!string.IsNullOrEmpty(value)) { Ensure(setter(value), field); }
        }

        private static void ApplyCode<T>(T value, Func<string, bool> setter, string field) where T : struct
        {
            // The enum is turned into its protocol string first; an empty string means there is
            // nothing to send.
            var protocol = FinancialProtocolCode.ToProtocol(value);
            if (protocol.Length != 0) { Ensure(setter(protocol), field); }
        }

        private static void Ensure(bool result, string operation)
        {
            // Turns a false native result into an exception whose message carries the operation or
            // field name, which is how the caller can tell which step failed.
            if (!result) { throw new InvalidOperationException("Native PreAuth operation failed: " + operation + "."); }
        }
    }
}
