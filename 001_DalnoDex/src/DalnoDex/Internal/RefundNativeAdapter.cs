/*
 * Builds a native refund object from a RefundParam and converts the native refund result into a
 * public RefundResult. The constructor creates the safe handle and then applies the parameters:
 * first the shared retailer and financial fields, then the refund-specific amount, currency,
 * original-transaction, card and address fields. It disposes the handle and rethrows if any step
 * fails. Once built, the adapter takes the terminal or service destination, starts the
 * asynchronous exchange with callbacks from NativeCallbacks, and can read back the exchange
 * identification. Native results flow through ToPublicResult, which maps protocol codes back to
 * enums and clamps every native array to its reported count.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DalnoDex.Internal;

/// <summary>
/// Owns exactly one native refund object for its lifetime; every native call below passes the same
/// _handle, and Dispose is the only release path after a successful construction.
/// </summary>
internal sealed class RefundNativeAdapter : IDisposable
{
    // One callback struct per exchange; the exchange keeps its P/Invoke delegates rooted until the native callback.
    internal static RefundNativeCallbacks NativeCallbacks(RefundNativeErrorCallback onError, Action<RefundResult> onResult) => new RefundNativeCallbacks
    {
        onError = onError,
        onResult = value => onResult(ToPublicResult(value))
    };

    /// <summary>
    /// Assigned only in the constructor; the instance methods forward through this handle.
    /// </summary>
    private readonly RefundSafeHandle _handle;

    internal RefundNativeAdapter(RefundParam param)
    {
        // A null native pointer makes Create throw, so no cleanup is needed if this line fails.
        _handle = RefundSafeHandle.Create();
        try
        {
            Apply(param);
        }
        catch
        {
            // A failing setter or an OverflowException from a receipt cast would otherwise strand
            // the native object, since the caller never gets the instance to dispose; throw
            // rethrows the original exception unchanged.
            _handle.Dispose();
            throw;
        }
    }

    /// <summary>
    /// Each destination method forwards its strings unchanged and throws InvalidOperationException
    /// naming the method when the native call returns false.
    /// </summary>
    internal void Terminal(string value)
    {
        Ensure(RefundNativeMethods.Terminal(_handle, value), nameof(Terminal));
    }

    internal void ServiceDestination(string value)
    {
        Ensure(RefundNativeMethods.ServiceDestination(_handle, value), nameof(ServiceDestination));
    }

    /// <summary>
    /// Shares its error name with the single-string overload, so a failure message cannot tell the
    /// two apart.
    /// </summary>
    internal void ServiceDestination(string serviceId, string serialNumber)
    {
        Ensure(RefundNativeMethods.ServiceDestination(_handle, serviceId, serialNumber), nameof(ServiceDestination));
    }

    internal void TerminalOnLan(string ip, string port)
    {
        Ensure(RefundNativeMethods.TerminalOnLan(_handle, ip, port), nameof(TerminalOnLan));
    }

    internal void TerminalOnUsb(string value)
    {
        Ensure(RefundNativeMethods.TerminalOnUsb(_handle, value), nameof(TerminalOnUsb));
    }

    internal void TerminalOnUart(string value)
    {
        Ensure(RefundNativeMethods.TerminalOnUart(_handle, value), nameof(TerminalOnUart));
    }

    /// <summary>
    /// The boolean from the native start call is returned without Ensure, leaving it to the caller
    /// to treat false as a refused start.
    /// </summary>
    internal bool Start(RefundNativeCallbacks callbacks)
    {
        return RefundNativeMethods.StartAsyncExchange(_handle, callbacks);
    }

    internal string GetExchangeIdentification()
    {
        // A 256-character StringBuilder serves as the writable buffer for the native call; the
        // text is read only after Ensure has confirmed success.
        var builder = new StringBuilder(256);
        Ensure(RefundNativeMethods.GetExchangeIdentification(_handle, builder), "ExchangeIdentification");
        return builder.ToString();
    }

    public void Dispose()
    {
        _handle.Dispose();
    }

    /// <summary>
    /// The financial base fields are applied first; any failure stops the sequence, so later refund
    /// fields are never set on that handle.
    /// </summary>
    private void Apply(RefundParam param)
    {
        ApplyFinancial(param);
        // TotalAmount is always sent, with no empty or zero check, so a zero amount still reaches
        // the native setter.
        Ensure(RefundNativeMethods.SetTotalAmount(_handle, param.TotalAmount), nameof(param.TotalAmount));
        ApplyCode<ISO4217ActiveCurrency>(
            param.Currency,
            value => RefundNativeMethods.SetCurrency(_handle, value),
            nameof(param.Currency));
        // TransactionReference bypasses ApplyString, so it is sent even when null or empty and
        // only a false native return stops it.
        Ensure(
            RefundNativeMethods.SetTransactionReference(_handle, param.TransactionReference),
            nameof(param.TransactionReference));
        ApplyString(
            param.OrgTransactionReference,
            value => RefundNativeMethods.SetOrgTransactionReference(_handle, value),
            nameof(param.OrgTransactionReference));
        ApplyString(
            param.OrgTransactionDateTime,
            value => RefundNativeMethods.SetOrgTransactionDateTime(_handle, value),
            nameof(param.OrgTransactionDateTime));
        ApplyString(
            param.OrgPoiIdentificationId,
            value => RefundNativeMethods.SetOrgPoiIdentificationId(_handle, value),
            nameof(param.OrgPoiIdentificationId));
        ApplyString(
            param.OrgIssuerReferenceData,
            value => RefundNativeMethods.SetOrgIssuerReferenceData(_handle, value),
            nameof(param.OrgIssuerReferenceData));
        ApplyString(
            param.OrgAuthorisationCode,
            value => RefundNativeMethods.SetOrgAuthorisationCode(_handle, value),
            nameof(param.OrgAuthorisationCode));
        ApplyString(
            param.OrgPoiTransactionIdentification,
            value => RefundNativeMethods.SetOrgPoiTransactionIdentification(_handle, value),
            nameof(param.OrgPoiTransactionIdentification));
        ApplyString(
            param.Gratuity,
            value => RefundNativeMethods.SetGratuity(_handle, value),
            nameof(param.Gratuity));
        // Sale items are converted and sent as one array, or skipped when the list is empty.
        ApplySaleItems(param.SaleItems);
        ApplyCode<CardAccountTypeCode>(
            param.AccountType,
            value => RefundNativeMethods.SetAccountType(_handle, value),
            nameof(param.AccountType));
        ApplyString(
            param.MaskedPAN,
            value => RefundNativeMethods.SetMaskedPan(_handle, value),
            nameof(param.MaskedPAN));
        ApplyString(
            param.ExpiryDate,
            value => RefundNativeMethods.SetExpiryDate(_handle, value),
            nameof(param.ExpiryDate));
        ApplyString(
            param.PostCode,
            value => RefundNativeMethods.SetPostCode(_handle, value),
            nameof(param.PostCode));
        ApplyString(
            param.AddressLine,
            value => RefundNativeMethods.SetAddressLine(_handle, value),
            nameof(param.AddressLine));
        ApplyString(
            param.Cvv2,
            value => RefundNativeMethods.SetCvv2(_handle, value),
            nameof(param.Cvv2));
        // FullReversal is a plain flag and is always sent, like the other boolean fields.
        Ensure(RefundNativeMethods.SetFullReversal(_handle, param.FullReversal), nameof(param.FullReversal));
        ApplyCode<TransactionType>(
            param.TransactionType,
            value => RefundNativeMethods.SetTransactionType(_handle, value),
            nameof(param.TransactionType));
        ApplyString(
            param.InvoiceNumber,
            value => RefundNativeMethods.SetInvoiceNumber(_handle, value),
            nameof(param.InvoiceNumber));
    }

    /// <summary>
    /// Sends the optional cashier identification only when it has text; RunInBackground is sent in
    /// both states.
    /// </summary>
    private void ApplyRetailer(BaseRetailerParam param)
    {
        ApplyString(
            param.CashierIdentification,
            value => RefundNativeMethods.SetCashierIdentification(_handle, value),
            nameof(param.CashierIdentification));
        Ensure(
            RefundNativeMethods.SetRunInBackground(_handle, param.RunInBackground),
            nameof(param.RunInBackground));
    }

    /// <summary>
    /// Applies the fields shared with other financial operations in a fixed order; flags always go
    /// to native code, while empty strings, lists and codes that map to an empty protocol string
    /// are skipped.
    /// </summary>
    private void ApplyFinancial(BaseFinancialParam param)
    {
        ApplyRetailer(param);
        ApplyDetailedAmounts(param.ValueAddedTax, tax: true);
        ApplyDetailedAmounts(param.Fees, tax: false);
        ApplyString(
            param.AdditionalSaleData,
            value => RefundNativeMethods.SetAdditionalSaleData(_handle, value),
            nameof(param.AdditionalSaleData));
        ApplyString(
            param.AdditionalSaleData1,
            value => RefundNativeMethods.SetAdditionalSaleData1(_handle, value),
            nameof(param.AdditionalSaleData1));
        ApplyString(
            param.AdditionalSaleData2,
            value => RefundNativeMethods.SetAdditionalSaleData2(_handle, value),
            nameof(param.AdditionalSaleData2));
        ApplyString(
            param.CardBrand,
            value => RefundNativeMethods.SetCardBrand(_handle, value),
            nameof(param.CardBrand));
        ApplyCode<CardDataReadingCode>(
            param.CardDataEntryMode,
            value => RefundNativeMethods.SetCardDataEntryMode(_handle, value),
            nameof(param.CardDataEntryMode));
        Ensure(RefundNativeMethods.SetForceOnlineFlag(_handle, param.ForceOnlineFlag), nameof(param.ForceOnlineFlag));
        Ensure(RefundNativeMethods.SetPartialApproval(_handle, param.PartialApproval), nameof(param.PartialApproval));
        ApplyReceiptConstruct(param.ReceiptConstruct);
        ApplyMobilePhone(param.MobilePhone);
        ApplyString(
            param.EmailAddress,
            value => RefundNativeMethods.SetEmailAddress(_handle, value),
            nameof(param.EmailAddress));
        ApplyString(
            param.MerchantIdentification,
            value => RefundNativeMethods.SetMerchantIdentification(_handle, value),
            nameof(param.MerchantIdentification));
        ApplyString(
            param.MerchantIdentificationName,
            value => RefundNativeMethods.SetMerchantIdentificationName(_handle, value),
            nameof(param.MerchantIdentificationName));
        ApplyString(
            param.PoiIdentificationId,
            value => RefundNativeMethods.SetPoiIdentificationId(_handle, value),
            nameof(param.PoiIdentificationId));
        ApplyString(
            param.TokenIdentification,
            value => RefundNativeMethods.SetTokenIdentification(_handle, value),
            nameof(param.TokenIdentification));
        Ensure(RefundNativeMethods.SetRequiredESignFlag(_handle, param.RequiredESignFlag), nameof(param.RequiredESignFlag));
        ApplyCode<AttendanceContextCode>(
            param.AttendanceContext,
            value => RefundNativeMethods.SetAttendanceContext(_handle, value),
            nameof(param.AttendanceContext));
    }

    /// <summary>
    /// Copies amount and label into native structs and sends them with the array length as count;
    /// three amounts produce one call with a count of 3, and an empty list makes no call.
    /// </summary>
    private void ApplyDetailedAmounts(
        IReadOnlyList<DetailedAmount> source,
        bool tax)
    {
        if (source.Count == 0)
        {
            return;
        }

        var native = new FinancialNativeDetailedAmount[source.Count];
        for (var index = 0; index < native.Length; index++)
        {
            native[index] = new FinancialNativeDetailedAmount
            {
                amount = source[index].Amount,
                label = source[index].Label
            };
        }

        // One flag chooses between the VAT and fees setters and the name reported on failure.
        var result = tax
            ? RefundNativeMethods.SetValueAddedTax(_handle, native, native.Length)
            : RefundNativeMethods.SetFees(_handle, native, native.Length);
        Ensure(result, tax ? nameof(BaseFinancialParam.ValueAddedTax) : nameof(BaseFinancialParam.Fees));
    }

    private void ApplyReceiptConstruct(IReadOnlyList<MsgDisplayCapabilities> source)
    {
        if (source.Count == 0)
        {
            return;
        }

        // Destination and format pass through different protocol mappers; the checked casts throw
        // OverflowException when a line width or line count does not fit in an int.
        var native = new FinancialNativeReceiptCapability[source.Count];
        for (var index = 0; index < native.Length; index++)
        {
            native[index] = new FinancialNativeReceiptCapability
            {
                destination = ActionMessageProtocolCode.ToProtocol(source[index].Destination),
                availableFormat = FinancialProtocolCode.ToProtocol(source[index].AvailableFormat),
                lineWidth = checked((int)source[index].LineWidth),
                numberOfLines = checked((int)source[index].NumberOfLines),
                availableLanguage = source[index].AvailableLanguage
            };
        }

        Ensure(RefundNativeMethods.SetReceiptConstruct(_handle, native, native.Length), nameof(BaseFinancialParam.ReceiptConstruct));
    }

    /// <summary>
    /// Wraps each phone string in its own native struct and sends the array in one call.
    /// </summary>
    private void ApplyMobilePhone(IReadOnlyList<string> source)
    {
        if (source.Count == 0)
        {
            return;
        }

        var native = new FinancialNativeMobilePhone[source.Count];
        for (var index = 0; index < native.Length; index++)
        {
            native[index] = new FinancialNativeMobilePhone { phoneNo = source[index] };
        }

        Ensure(RefundNativeMethods.SetMobilePhone(_handle, native, native.Length), nameof(BaseFinancialParam.MobilePhone));
    }

    /// <summary>
    /// Only unitOfMeasure is converted to a protocol string; the other sale item values are copied
    /// field by field into the native struct.
    /// </summary>
    private void ApplySaleItems(IReadOnlyList<RetailerSaleItem> source)
    {
        if (source.Count == 0)
        {
            return;
        }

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

        Ensure(RefundNativeMethods.SetSaleItems(_handle, native, native.Length), nameof(RefundParam.SaleItems));
    }

    /// <summary>
    /// Called from the onResult wrapper, so each native result is converted before user code sees
    /// it; protocol codes go back to enums through FinancialProtocolCode, ICC data through
    /// BinaryDataMapper, and receipts and amounts through the clamped mappers.
    /// </summary>
    private static RefundResult ToPublicResult(RefundNativeResult value)
    {
        return new RefundResult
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
    }

    /// <summary>
    /// Builds one PrintReceipt per native entry, taking the qualifier, format and content in that
    /// order.
    /// </summary>
    private static IReadOnlyList<PrintReceipt> MapReceipts(
        FinancialNativePrintReceipt[]? source,
        int count)
    {
        var destination = new List<PrintReceipt>();
        // The count is clamped to between zero and the actual array length: count 4 with two
        // receipts maps 2, and a null array maps none.
        var length = Math.Min(Math.Max(count, 0), source?.Length ?? 0);
        for (var index = 0; index < length; index++)
        {
            destination.Add(new PrintReceipt(
                source![index].documentQualifier,
                source[index].format,
                source[index].messageContent));
        }

        // The result is an empty read-only list rather than null when the native side reports no
        // receipts.
        return destination.AsReadOnly();
    }

    /// <summary>
    /// Uses the same clamping for fees and VAT, each with its own native count field.
    /// </summary>
    private static IReadOnlyList<DetailedAmount> MapAmounts(
        FinancialNativeDetailedAmount[]? source,
        int count)
    {
        var destination = new List<DetailedAmount>();
        var length = Math.Min(Math.Max(count, 0), source?.Length ?? 0);
        for (var index = 0; index < length; index++)
        {
            destination.Add(new DetailedAmount(source![index].amount, source[index].label));
        }

        return destination.AsReadOnly();
    }

    /// <summary>
    /// Skips null and empty values so the native field is not touched; any other string, even
    /// whitespace, is sent and checked.
    /// </summary>
    private static void ApplyString(string? value, Func<string, bool> setter, string field)
    {
        if (!string.IsNullOrEmpty(value))
        {
            Ensure(setter(value!), field);
        }
    }

    /// <summary>
    /// Sends the protocol form of the enum only when the mapping is non-empty; a false native
    /// return throws under the field name.
    /// </summary>
    private static void ApplyCode<T>(T value, Func<string, bool> setter, string field)
        where T : struct
    {
        var protocol = FinancialProtocolCode.ToProtocol(value);
        if (protocol.Length != 0)
        {
            Ensure(setter(protocol), field);
        }
    }

    /// <summary>
    /// Every native setter failure ends here as an InvalidOperationException whose message names
    /// the field, for example "Native Refund operation failed: Cvv2.".
    /// </summary>
    private static void Ensure(bool result, string operation)
    {
        if (!result)
        {
            throw new InvalidOperationException("Native Refund operation failed: " + operation + ".");
        }
    }
}
