/*
 * Wraps one native authorisation-adjustment object in an owning safe handle and loads it from an
 * AuthAdjustmentParam before the exchange starts. The constructor creates the handle. Apply then
 * sends retailer and financial settings first and the adjustment fields after them. Along the way
 * it turns lists into native struct arrays and struct values such as currency and transaction type
 * into protocol strings via FinancialProtocolCode. Any setter that returns false throws, and the
 * handle is freed. After routing and Start, the native result handed to the callback is mapped
 * back into an AuthAdjustmentResult, with decoded binary data and count-limited receipt and amount
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal;

/// <summary>
/// Owns the native pointer: base(true) makes disposal or finalization run ReleaseHandle, which
/// destroys the object and reports success.
/// </summary>
internal sealed class AuthAdjustmentSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    private AuthAdjustmentSafeHandle() : base(true) { }

    internal static AuthAdjustmentSafeHandle Create()
    {
        var ptr = AuthAdjustmentNativeMethods.Create();
        // Creation failure shows up as a zero pointer and is turned into an exception before any
        // handle object exists.
        if (ptr == nint.Zero)
            throw new InvalidOperationException("Failed to create native AuthAdjustment object.");
        var handle = new AuthAdjustmentSafeHandle();
        handle.SetHandle(ptr);
        return handle;
    }

    protected override bool ReleaseHandle()
    {
        AuthAdjustmentNativeMethods.Destroy(handle);
        return true;
    }
}

internal sealed class AuthAdjustmentNativeAdapter : IDisposable
{
    /// <summary>
    /// The result delegate is wrapped so the caller receives the mapped AuthAdjustmentResult, not
    /// the native struct; the error delegate is passed through.
    /// </summary>
    internal static AuthAdjustmentNativeCallbacks NativeCallbacks(AuthAdjustmentNativeErrorCallback onError, Action<AuthAdjustmentResult> onResult) => new AuthAdjustmentNativeCallbacks
    {
        onError = onError,
        onResult = value => onResult(ToPublicResult(value))
    };

    private readonly AuthAdjustmentSafeHandle _handle;

    internal AuthAdjustmentNativeAdapter(AuthAdjustmentParam param)
    {
        _handle = AuthAdjustmentSafeHandle.Create();
        // A failing setter or a checked cast overflow inside Apply disposes the handle before the
        // exception leaves the constructor.
        try
        {
            Apply(param);
        }
        catch
        {
            _handle.Dispose();
            throw;
        }
    }

    /// <summary>
    /// Each routing call throws InvalidOperationException naming the method when the native setter
    /// returns false.
    /// </summary>
    internal void Terminal(string value) => Ensure(AuthAdjustmentNativeMethods.Terminal(_handle, value), nameof(Terminal));

    internal void ServiceDestination(string value)
        => Ensure(AuthAdjustmentNativeMethods.ServiceDestination(_handle, value), nameof(ServiceDestination));

    internal void ServiceDestination(string serviceId, string serialNumber)
        => Ensure(AuthAdjustmentNativeMethods.ServiceDestination(_handle, serviceId, serialNumber), nameof(ServiceDestination));

    internal void TerminalOnLan(string ip, string port)
        => Ensure(AuthAdjustmentNativeMethods.TerminalOnLan(_handle, ip, port), nameof(TerminalOnLan));

    internal void TerminalOnUsb(string value) => Ensure(AuthAdjustmentNativeMethods.TerminalOnUsb(_handle, value), nameof(TerminalOnUsb));

    internal void TerminalOnUart(string value) => Ensure(AuthAdjustmentNativeMethods.TerminalOnUart(_handle, value), nameof(TerminalOnUart));

    internal bool Start(AuthAdjustmentNativeCallbacks callbacks)
    {
        // The native start result is returned unchecked, so a refused start is a false value
        // rather than an exception.
        return AuthAdjustmentNativeMethods.StartAsyncExchange(_handle, callbacks);
    }

    internal string? GetExchangeIdentification()
    {
        // The native call writes into a builder created with 256 characters of capacity; failure
        // throws instead of returning its contents.
        var buffer = new StringBuilder(256);
        Ensure(AuthAdjustmentNativeMethods.GetExchangeIdentification(_handle, buffer), "ExchangeIdentification");
        return buffer.ToString();
    }

    public void Dispose() => _handle.Dispose();

    private void Apply(AuthAdjustmentParam param)
    {
        // Base financial and retailer settings are applied before the adjustment-specific fields;
        // each step throws on the first native refusal, so later fields are not sent once one
        // fails.
        ApplyFinancial(param);
        // Transaction reference and total amount go straight through Ensure, so they are sent
        // unconditionally, unlike the ApplyString fields.
        Ensure(AuthAdjustmentNativeMethods.SetTransactionReference(_handle, param.TransactionReference), "TransactionReference");
        ApplyString(param.OrgTransactionReference, value => AuthAdjustmentNativeMethods.SetOrgTransactionReference(_handle, value), "OrgTransactionReference");
        ApplyString(param.OrgIssuerReferenceData, value => AuthAdjustmentNativeMethods.SetOrgIssuerReferenceData(_handle, value), "OrgIssuerReferenceData");
        Ensure(AuthAdjustmentNativeMethods.SetTotalAmount(_handle, param.TotalAmount), "TotalAmount");
        ApplyString(param.OrgPoiIdentification, value => AuthAdjustmentNativeMethods.SetOrgPoiIdentificationId(_handle, value), "OrgPoiIdentification");
        ApplyString(param.OrgTransactionDateTime, value => AuthAdjustmentNativeMethods.SetOrgTransactionDateTime(_handle, value), "OrgTransactionDateTime");
        ApplyString(param.Gratuity, value => AuthAdjustmentNativeMethods.SetGratuity(_handle, value), "Gratuity");
        ApplyString(param.OrgAuthorisationCode, value => AuthAdjustmentNativeMethods.SetOrgAuthorisationCode(_handle, value), "OrgAuthorisationCode");
        // Code-valued fields are sent only when FinancialProtocolCode produces a non-empty
        // protocol string for them.
        ApplyCode(param.AmountQualifier, value => AuthAdjustmentNativeMethods.SetAmountQualifier(_handle, value), "AmountQualifier");
        ApplyCode(param.Currency, value => AuthAdjustmentNativeMethods.SetCurrency(_handle, value), "Currency");
        ApplyCode(param.TransactionType, value => AuthAdjustmentNativeMethods.SetTransactionType(_handle, value), "TransactionType");
        ApplyCode(param.AccountType, value => AuthAdjustmentNativeMethods.SetAccountType(_handle, value), "AccountType");
        ApplyString(param.OrgPoiTransactionIdentification, value => AuthAdjustmentNativeMethods.SetOrgPoiTransactionIdentification(_handle, value), "OrgPoiTransactionIdentification");
        ApplyString(param.InvoiceNumber, value => AuthAdjustmentNativeMethods.SetInvoiceNumber(_handle, value), "InvoiceNumber");
        ApplyString(param.OrgAuthorisationIdentification, value => AuthAdjustmentNativeMethods.SetOrgAuthorisationIdentification(_handle, value), "OrgAuthorisationIdentification");
    }

    private void ApplyRetailer(BaseRetailerParam param)
    {
        ApplyString(param.CashierIdentification, value => AuthAdjustmentNativeMethods.SetCashierIdentification(_handle, value), "CashierIdentification");
        Ensure(AuthAdjustmentNativeMethods.SetRunInBackground(_handle, param.RunInBackground), "RunInBackground");
    }

    private void ApplyFinancial(BaseFinancialParam param)
    {
        // Retailer fields come first; VAT and fees share ApplyDetailedAmounts, with the flag
        // choosing the native setter and the name used in errors.
        ApplyRetailer(param);
        ApplyDetailedAmounts(param.ValueAddedTax, true);
        ApplyDetailedAmounts(param.Fees, false);
        ApplyString(param.AdditionalSaleData, value => AuthAdjustmentNativeMethods.SetAdditionalSaleData(_handle, value), "AdditionalSaleData");
        ApplyString(param.AdditionalSaleData1, value => AuthAdjustmentNativeMethods.SetAdditionalSaleData1(_handle, value), "AdditionalSaleData1");
        ApplyString(param.AdditionalSaleData2, value => AuthAdjustmentNativeMethods.SetAdditionalSaleData2(_handle, value), "AdditionalSaleData2");
        ApplyString(param.CardBrand, value => AuthAdjustmentNativeMethods.SetCardBrand(_handle, value), "CardBrand");
        ApplyCode(param.CardDataEntryMode, value => AuthAdjustmentNativeMethods.SetCardDataEntryMode(_handle, value), "CardDataEntryMode");
        // These flags are sent unconditionally, unlike the optional string fields around them.
        Ensure(AuthAdjustmentNativeMethods.SetForceOnlineFlag(_handle, param.ForceOnlineFlag), "ForceOnlineFlag");
        Ensure(AuthAdjustmentNativeMethods.SetPartialApproval(_handle, param.PartialApproval), "PartialApproval");
        // Receipt capabilities and phone numbers are skipped when their lists are empty.
        ApplyReceiptConstruct(param.ReceiptConstruct);
        ApplyMobilePhone(param.MobilePhone);
        ApplyString(param.EmailAddress, value => AuthAdjustmentNativeMethods.SetEmailAddress(_handle, value), "EmailAddress");
        ApplyString(param.MerchantIdentification, value => AuthAdjustmentNativeMethods.SetMerchantIdentification(_handle, value), "MerchantIdentification");
        ApplyString(param.MerchantIdentificationName, value => AuthAdjustmentNativeMethods.SetMerchantIdentificationName(_handle, value), "MerchantIdentificationName");
        ApplyString(param.PoiIdentificationId, value => AuthAdjustmentNativeMethods.SetPoiIdentificationId(_handle, value), "PoiIdentificationId");
        ApplyString(param.TokenIdentification, value => AuthAdjustmentNativeMethods.SetTokenIdentification(_handle, value), "TokenIdentification");
        Ensure(AuthAdjustmentNativeMethods.SetRequiredESignFlag(_handle, param.RequiredESignFlag), "RequiredESignFlag");
        ApplyCode(param.AttendanceContext, value => AuthAdjustmentNativeMethods.SetAttendanceContext(_handle, value), "AttendanceContext");
    }

    /// <summary>
    /// Copies each amount and label into a native array whose length is passed alongside it; for
    /// example, two VAT entries give a two-element array and a count of 2 to SetValueAddedTax.
    /// </summary>
    private void ApplyDetailedAmounts(IReadOnlyList<DetailedAmount> source, bool tax)
    {
        // An empty list makes no native call, leaving that native list unset.
        if (source.Count == 0)
            return;

        var native = new FinancialNativeDetailedAmount[source.Count];
        for (var index = 0; index < native.Length; index++)
            native[index] = new FinancialNativeDetailedAmount { amount = source[index].Amount, label = source[index].Label };
        // The tax flag selects both the setter and the operation name reported by Ensure: true
        // means ValueAddedTax, false means Fees.
        Ensure(tax
            ? AuthAdjustmentNativeMethods.SetValueAddedTax(_handle, native, native.Length)
            : AuthAdjustmentNativeMethods.SetFees(_handle, native, native.Length), tax ? "ValueAddedTax" : "Fees");
    }

    private void ApplyReceiptConstruct(IReadOnlyList<MsgDisplayCapabilities> source)
    {
        if (source.Count == 0)
            return;

        // Destination and format become protocol strings through their own mappers, while line
        // width and line count are narrowed to int.
        var native = new FinancialNativeReceiptCapability[source.Count];
        for (var index = 0; index < native.Length; index++)
            native[index] = new FinancialNativeReceiptCapability
            {
                destination = ActionMessageProtocolCode.ToProtocol(source[index].Destination),
                availableFormat = FinancialProtocolCode.ToProtocol(source[index].AvailableFormat),
                lineWidth = checked((int)source[index].LineWidth),
                numberOfLines = checked((int)source[index].NumberOfLines),
                availableLanguage = source[index].AvailableLanguage
            };
        Ensure(AuthAdjustmentNativeMethods.SetReceiptConstruct(_handle, native, native.Length), "ReceiptConstruct");
    }

    private void ApplyMobilePhone(IReadOnlyList<string> source)
    {
        if (source.Count == 0)
            return;

        // Each phone number becomes one native struct; the array and its length go to
        // SetMobilePhone in one call.
        var native = new FinancialNativeMobilePhone[source.Count];
        for (var index = 0; index < native.Length; index++)
            native[index] = new FinancialNativeMobilePhone { phoneNo = source[index] };
        Ensure(AuthAdjustmentNativeMethods.SetMobilePhone(_handle, native, native.Length), "MobilePhone");
    }

    private void ApplySaleItems(IReadOnlyList<RetailerSaleItem> source)
    {
        if (source.Count == 0)
            return;

        var native = new FinancialNativeSaleItem[source.Count];
        for (var index = 0; index < native.Length; index++)
        {
            var item = source[index];
            native[index] = new FinancialNativeSaleItem
            {
                productAmount = item.ProductAmount,
                productCode = item.ProductCode,
                productDescription = item.ProductDescription,
                productQuantity = item.ProductQuantity,
                taxType = item.TaxType,
                unitOfMeasure = FinancialProtocolCode.ToProtocol(item.UnitOfMeasure),
                unitPrice = item.UnitPrice,
                valueAddedTax = item.ValueAddedTax
            };
        }
        Ensure(AuthAdjustmentNativeMethods.SetSaleItems(_handle, native, native.Length), "SaleItems");
    }

    /// <summary>
    /// Plain fields copy across as they are; response, transaction type, currency, entry mode and
    /// account type go through mappers, and ICC data is decoded from Base64.
    /// </summary>
    private static AuthAdjustmentResult ToPublicResult(AuthAdjustmentNativeResult value)
        => new()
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
            IccRelatedData = BinaryDataMapper.FromProtocol(value.iccRelatedData),
            PrintReceipts = MapReceipts(value.printReceipts, value.receiptsNum),
            Fees = MapAmounts(value.fees, value.feesNum),
            ValueAddedTax = MapAmounts(value.valueAddedTax, value.vatNum)
        };

    private static IReadOnlyList<PrintReceipt> MapReceipts(FinancialNativePrintReceipt[] source, int count)
    {
        var result = new List<PrintReceipt>();
        // Clamps the native count: a count of 5 with a 3-element array gives 3, a negative count
        // gives 0, and a null array gives 0, so indexing never runs past the array.
        var limit = Math.Min(Math.Max(count, 0), source?.Length ?? 0);
        for (var index = 0; index < limit; index++)
            result.Add(new PrintReceipt(source![index].documentQualifier, source[index].format, source[index].messageContent));
        // Returned as a read-only wrapper over a new list, so an empty result is an empty list,
        // never null.
        return result.AsReadOnly();
    }

    private static IReadOnlyList<DetailedAmount> MapAmounts(FinancialNativeDetailedAmount[] source, int count)
    {
        var result = new List<DetailedAmount>();
        // Same clamping as MapReceipts; for example, a count of 2 with a 4-element array maps only
        // the first two amounts.
        var limit = Math.Min(Math.Max(count, 0), source?.Length ?? 0);
        for (var index = 0; index < limit; index++)
            result.Add(new DetailedAmount(source![index].amount, source[index].label));
        return result.AsReadOnly();
    }

    /// <summary>
    /// Null or empty strings skip the native setter, so optional fields stay unset.
    /// </summary>
    private static void ApplyString(string value, Func<string, bool> setter, string field)
    {
        if (!string.IsNullOrEmpty(value))
            Ensure(setter(value), field);
    }

    private static void ApplyCode<T>(T value, Func<string, bool> setter, string field) where T : struct
    {
        // The protocol string is computed once and reused as the setter argument; an empty result
        // means the field is left out.
        var protocol = FinancialProtocolCode.ToProtocol(value);
        if (protocol.Length > 0)
            Ensure(setter(protocol), field);
    }

    /// <summary>
    /// Every setter failure funnels here, and the message names the field, for example "Native
    /// AuthAdjustment operation failed: Gratuity."
    /// </summary>
    private static void Ensure(bool result, string operation)
    {
        if (!result)
            throw new InvalidOperationException("Native AuthAdjustment operation failed: " + operation + ".");
    }
}
