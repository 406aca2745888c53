/*
 * Builds a native reconciliation object from a ReconciliationParam and turns its native result
 * back into a public ReconciliationResult. The constructor creates the safe handle and pushes the
 * parameters through the native setters. If any setter fails, it disposes the handle before
 * rethrowing. After that, a caller can set the terminal or service destination, call Start with
 * callbacks from NativeCallbacks, and read the exchange identification. Every setter result goes
 * through Ensure, which turns a false return into an InvalidOperationException naming the field.
 * On the way back, ToPublicResult and its helpers copy native structs into public types, clamping
 * each native array to its reported count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DalnoDex.Internal;

/// <summary>
/// Each instance owns one native reconciliation object; the terminal, destination, Start and
/// identification members forward to ReconciliationNativeMethods with that handle, and Dispose
/// releases it.
/// </summary>
internal sealed class ReconciliationNativeAdapter : IDisposable
{
    // One callback struct per exchange; the exchange keeps its P/Invoke delegates rooted until the native callback.
    internal static ReconciliationNativeCallbacks NativeCallbacks(ReconciliationNativeErrorCallback onError, Action<ReconciliationResult> onResult) => new ReconciliationNativeCallbacks
    {
        onError = onError,
        onResult = value => onResult(ToPublicResult(value))
    };

    /// <summary>
    /// Set once in the constructor and never replaced; it is disposed either in the constructor's
    /// failure path or by Dispose, and SafeHandle makes sure the native object is released only
    /// once.
    /// </summary>
    private readonly ReconciliationSafeHandle _handle;

    internal ReconciliationNativeAdapter(ReconciliationParam param)
    {
        // Create throws when the native side returns a null pointer, so reaching the try block
        // means a live native object exists that must be released on any later failure.
        _handle = ReconciliationSafeHandle.Create();
        try
        {
            Apply(param);
        }
        catch
        {
            // The caller never receives a half-built adapter, so without this Dispose a failing
            // setter, whether through Ensure or an OverflowException from a receipt cast, would
            // leave the native object to the finalizer; the bare throw keeps the original stack.
            _handle.Dispose();
            throw;
        }
    }

    internal void Terminal(string value)
    {
        Ensure(ReconciliationNativeMethods.Terminal(_handle, value), nameof(Terminal));
    }

    internal void ServiceDestination(string value)
    {
        Ensure(ReconciliationNativeMethods.ServiceDestination(_handle, value), nameof(ServiceDestination));
    }

    /// <summary>
    /// The two-part overload reports failures under the same name as the single-value one, so the
    /// exception message does not say which was called.
    /// </summary>
    internal void ServiceDestination(string serviceId, string serialNumber)
    {
        Ensure(
            ReconciliationNativeMethods.ServiceDestination(_handle, serviceId, serialNumber),
            nameof(ServiceDestination));
    }

    internal void TerminalOnLan(string ip, string port)
    {
        Ensure(ReconciliationNativeMethods.TerminalOnLan(_handle, ip, port), nameof(TerminalOnLan));
    }

    internal void TerminalOnUsb(string value)
    {
        Ensure(ReconciliationNativeMethods.TerminalOnUsb(_handle, value), nameof(TerminalOnUsb));
    }

    internal void TerminalOnUart(string value)
    {
        Ensure(ReconciliationNativeMethods.TerminalOnUart(_handle, value), nameof(TerminalOnUart));
    }

    /// <summary>
    /// Unlike the setters, the native start result is returned as is instead of going through
    /// Ensure, so a refused start reaches the caller as false rather than as an exception.
    /// </summary>
    internal bool Start(ReconciliationNativeCallbacks callbacks)
    {
        return ReconciliationNativeMethods.StartAsyncExchange(_handle, callbacks);
    }

    internal string GetExchangeIdentification()
    {
        // The StringBuilder is marshalled as a writable buffer with an initial capacity of 256
        // characters for the native call to fill; a false return throws before the text is read.
        var builder = new StringBuilder(256);
        Ensure(ReconciliationNativeMethods.GetExchangeIdentification(_handle, builder), "ExchangeIdentification");
        return builder.ToString();
    }

    public void Dispose()
    {
        _handle.Dispose();
    }

    /// <summary>
    /// Shared financial fields go first, then the three reconciliation-specific ones; the first
    /// failing setter throws and leaves every later field unset.
    /// </summary>
    private void Apply(ReconciliationParam param)
    {
        ApplyFinancial(param);
        ApplyCode<ReconciliationTypeCode>(
            param.ReconciliationType,
            value => ReconciliationNativeMethods.SetReconciliationType(_handle, value),
            nameof(param.ReconciliationType));
        ApplyString(
            param.AcquirerIdentification,
            value => ReconciliationNativeMethods.SetAcquirerIdentification(_handle, value),
            nameof(param.AcquirerIdentification));
        ApplyString(
            param.PoiReconciliationIdentification,
            value => ReconciliationNativeMethods.SetPoiReconciliationIdentification(_handle, value),
            nameof(param.PoiReconciliationIdentification));
    }

    /// <summary>
    /// Cashier identification is sent only when non-empty, while RunInBackground is always sent,
    /// true or false.
    /// </summary>
    private void ApplyRetailer(BaseRetailerParam param)
    {
        ApplyString(
            param.CashierIdentification,
            value => ReconciliationNativeMethods.SetCashierIdentification(_handle, value),
            nameof(param.CashierIdentification));
        Ensure(
            ReconciliationNativeMethods.SetRunInBackground(_handle, param.RunInBackground),
            nameof(param.RunInBackground));
    }

    /// <summary>
    /// Boolean flags are always sent, whereas strings, codes and lists are skipped entirely when
    /// null, empty or mapped to an empty code.
    /// </summary>
    private void ApplyFinancial(BaseFinancialParam param)
    {
        ApplyRetailer(param);
        ApplyDetailedAmounts(param.ValueAddedTax, tax: true);
        ApplyDetailedAmounts(param.Fees, tax: false);
        ApplyString(
            param.AdditionalSaleData,
            value => ReconciliationNativeMethods.SetAdditionalSaleData(_handle, value),
            nameof(param.AdditionalSaleData));
        ApplyString(
            param.AdditionalSaleData1,
            value => ReconciliationNativeMethods.SetAdditionalSaleData1(_handle, value),
            nameof(param.AdditionalSaleData1));
        ApplyString(
            param.AdditionalSaleData2,
            value => ReconciliationNativeMethods.SetAdditionalSaleData2(_handle, value),
            nameof(param.AdditionalSaleData2));
        ApplyString(
            param.CardBrand,
            value => ReconciliationNativeMethods.SetCardBrand(_handle, value),
            nameof(param.CardBrand));
        ApplyCode<CardDataReadingCode>(
            param.CardDataEntryMode,
            value => ReconciliationNativeMethods.SetCardDataEntryMode(_handle, value),
            nameof(param.CardDataEntryMode));
        Ensure(
            ReconciliationNativeMethods.SetForceOnlineFlag(_handle, param.ForceOnlineFlag),
            nameof(param.ForceOnlineFlag));
        Ensure(
            ReconciliationNativeMethods.SetPartialApproval(_handle, param.PartialApproval),
            nameof(param.PartialApproval));
        ApplyReceiptConstruct(param.ReceiptConstruct);
        ApplyMobilePhone(param.MobilePhone);
        ApplyString(
            param.EmailAddress,
            value => ReconciliationNativeMethods.SetEmailAddress(_handle, value),
            nameof(param.EmailAddress));
        ApplyString(
            param.MerchantIdentification,
            value => ReconciliationNativeMethods.SetMerchantIdentification(_handle, value),
            nameof(param.MerchantIdentification));
        ApplyString(
            param.MerchantIdentificationName,
            value => ReconciliationNativeMethods.SetMerchantIdentificationName(_handle, value),
            nameof(param.MerchantIdentificationName));
        ApplyString(
            param.PoiIdentificationId,
            value => ReconciliationNativeMethods.SetPoiIdentificationId(_handle, value),
            nameof(param.PoiIdentificationId));
        ApplyString(
            param.TokenIdentification,
            value => ReconciliationNativeMethods.SetTokenIdentification(_handle, value),
            nameof(param.TokenIdentification));
        Ensure(
            ReconciliationNativeMethods.SetRequiredESignFlag(_handle, param.RequiredESignFlag),
            nameof(param.RequiredESignFlag));
        ApplyCode<AttendanceContextCode>(
            param.AttendanceContext,
            value => ReconciliationNativeMethods.SetAttendanceContext(_handle, value),
            nameof(param.AttendanceContext));
    }

    /// <summary>
    /// Copies each DetailedAmount into a native struct and sends the whole array with its length in
    /// one call; two entries give a two-element array and a count of 2. An empty list makes no
    /// native call.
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

        // The tax flag picks both the native setter and the field name used in the error, so VAT
        // and fees share this conversion.
        var result = tax
            ? ReconciliationNativeMethods.SetValueAddedTax(_handle, native, native.Length)
            : ReconciliationNativeMethods.SetFees(_handle, native, native.Length);
        Ensure(result, tax ? nameof(BaseFinancialParam.ValueAddedTax) : nameof(BaseFinancialParam.Fees));
    }

    private void ApplyReceiptConstruct(IReadOnlyList<MsgDisplayCapabilities> source)
    {
        if (source.Count == 0)
        {
            return;
        }

        // lineWidth and numberOfLines use checked casts, so a source value outside the int range,
        // for example 3,000,000,000, throws OverflowException instead of wrapping to a negative
        // number.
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

        Ensure(
            ReconciliationNativeMethods.SetReceiptConstruct(_handle, native, native.Length),
            nameof(BaseFinancialParam.ReceiptConstruct));
    }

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

        Ensure(
            ReconciliationNativeMethods.SetMobilePhone(_handle, native, native.Length),
            nameof(BaseFinancialParam.MobilePhone));
    }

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

        Ensure(
            ReconciliationNativeMethods.SetSaleItems(_handle, native, native.Length),
            "SaleItems");
    }

    /// <summary>
    /// Runs inside the onResult wrapper built by NativeCallbacks: strings are copied as they
    /// arrive, the response code is translated by ResponseCodeMapper, and totals sets go through
    /// the nested mappers below.
    /// </summary>
    private static ReconciliationResult ToPublicResult(ReconciliationNativeResult value)
    {
        return new ReconciliationResult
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
            TransactionDateTime = value.transactionDateTime,
            MerchantIdentification = value.merchantIdentification,
            MerchantIdentificationName = value.merchantIdentificationName,
            PoiIdentificationId = value.poiIdentificationId,
            PoiReconciliationIdentification = value.poiReconciliationIdentification,
            ShiftNumber = value.shiftNumber,
            InvoiceNumber = value.invoiceNumber,
            TransTotalsSets = MapTransTotalsSets(value.transTotalsSets, value.transTotalsSetsNum)
        };
    }

    /// <summary>
    /// Native totals arrive as an array plus a separate count; each set's own totals array is
    /// mapped with that set's transTotalsNum.
    /// </summary>
    private static IReadOnlyList<TransTotalsSet> MapTransTotalsSets(
        ReconciliationNativeTransactionTotalsSet[]? source,
        int count)
    {
        var destination = new List<TransTotalsSet>();
        // The count is clamped to zero and to the real array length, so a count of 5 with a
        // 3-element array maps 3 items, a count of -1 maps none, and a null array maps none
        // whatever the count.
        var length = Math.Min(Math.Max(count, 0), source?.Length ?? 0);
        for (var index = 0; index < length; index++)
        {
            // The null-forgiving operator is reached only when length is above zero, which
            // requires a non-null source.
            var value = source![index];
            destination.Add(new TransTotalsSet
            {
                Brand = value.brand,
                AcquirerIdentification = value.acquirerIdentification,
                PoiIdentification = value.poiIdentification,
                SaleIdentification = value.saleIdentification,
                ShiftNumber = value.shiftNumber,
                TransactionTotals = MapTransactionTotals(value.transTotals, value.transTotalsNum)
            });
        }

        return destination.AsReadOnly();
    }

    /// <summary>
    /// Uses the same clamping as the sets; totalNum arrives as text and is parsed, while fees and
    /// VAT use their own counts, feesNum and vatNum.
    /// </summary>
    private static IReadOnlyList<TransTotals> MapTransactionTotals(
        ReconciliationNativeTransactionTotals[]? source,
        int count)
    {
        var destination = new List<TransTotals>();
        var length = Math.Min(Math.Max(count, 0), source?.Length ?? 0);
        for (var index = 0; index < length; index++)
        {
            var value = source![index];
            destination.Add(new TransTotals
            {
                TotalNum = ParseTotalNum(value.totalNum),
                TotalAmount = value.totalAmount,
                Fees = MapAmounts(value.fees, value.feesNum),
                ValueAddedTax = MapAmounts(value.valueAddedTax, value.vatNum)
            });
        }

        return destination.AsReadOnly();
    }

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
    /// Parses with invariant culture and NumberStyles.Integer, so "42" gives 42 and " -7 " gives
    /// -7, while null, empty text, "4.2" or a number beyond the long range all give 0.
    /// </summary>
    private static long ParseTotalNum(string? value)
    {
        return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed)
            ? parsed
            : 0;
    }

    /// <summary>
    /// Null and empty strings are not sent at all, so the native field is left untouched; any other
    /// value, including whitespace only, goes through Ensure.
    /// </summary>
    private static void ApplyString(string? value, Func<string, bool> setter, string field)
    {
        if (!string.IsNullOrEmpty(value))
        {
            Ensure(setter(value!), field);
        }
    }

    /// <summary>
    /// The enum is first mapped to its protocol string; when that mapping is empty the setter is
    /// skipped, otherwise a failed set throws under the given field name.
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
    /// This is the single point that turns a native false into an exception, for example "Native
    /// Reconciliation operation failed: CardBrand.".
    /// </summary>
    private static void Ensure(bool result, string operation)
    {
        if (!result)
        {
            throw new InvalidOperationException("Native Reconciliation operation failed: " + operation + ".");
        }
    }
}
