/*
 * Validates parameters for payment, pre-authorisation, completion, refund, reversal, authorisation
 * adjustment, balance inquiry, reconciliation and card acquisition, then constructs the matching
 * exchange. Payment gets the fullest checking: required fields, a track-data rule, collection size
 * limits, and per-field length limits for the parameter and its nested entries. The other
 * operations share ValidateFinancialParam for the null check and collection limits, then call
 * RequireText for the fields each operation needs. Any failure throws an ArgumentException naming
 * param, and no exchange is created.
 */
using System;
using DalnoDex.Internal;

namespace DalnoDex;

public sealed class FinancialService
{
    internal FinancialService()
    {
    }

    /// <summary>
    /// Checks run in this order: required text, the track/PAN rule and collection sizes, then every
    /// scalar length, then each nested entry. The first failure wins, so a caller correcting errors
    /// one at a time meets them in that order.
    /// </summary>
    public PaymentExchange NewPaymentExchange(PaymentParam param)
    {
        if (param is null)
            throw new ArgumentNullException(nameof(param));
        // TotalAmount and TransactionReference must be non-blank; the other amounts are optional.
        if (string.IsNullOrWhiteSpace(param.TotalAmount))
            throw new ArgumentException("PaymentParam.TotalAmount is required.", nameof(param));
        if (string.IsNullOrWhiteSpace(param.TransactionReference))
            throw new ArgumentException("PaymentParam.TransactionReference is required.", nameof(param));
        // If any of Track1, Track2 or Track3 is non-empty, Pan must be non-empty too. Pan is
        // tested with IsNullOrEmpty, so a whitespace-only Pan satisfies this rule.
        if ((!string.IsNullOrEmpty(param.Track1) || !string.IsNullOrEmpty(param.Track2) || !string.IsNullOrEmpty(param.Track3))
            && string.IsNullOrEmpty(param.Pan))
            throw new ArgumentException("PaymentParam.Pan is required when track data is supplied.", nameof(param));
        // Counts are inclusive limits: eight tax or fee entries pass and nine throw. Receipt
        // capabilities and sale items allow ten each, and phone numbers allow eight.
        if (param.ValueAddedTax.Count > 8 || param.Fees.Count > 8)
            throw new ArgumentException("PaymentParam supports at most eight tax and fee entries.", nameof(param));
        if (param.ReceiptConstruct.Count > 10 || param.SaleItems.Count > 10)
            throw new ArgumentException("PaymentParam supports at most ten receipt capabilities and sale items.", nameof(param));
        if (param.MobilePhone.Count > 8)
            throw new ArgumentException("PaymentParam supports at most eight mobile phone values.", nameof(param));

        // Each limit below is exclusive (see ValidateLength), so 16 allows at most 15 characters
        // and 64 at most 63. Null fields are skipped, so an optional field fails only when it is
        // set and too long.
        ValidateLength(param.CashierIdentification, 64, nameof(param.CashierIdentification), param);
        ValidateLength(param.TotalAmount, 16, nameof(param.TotalAmount), param);
        ValidateLength(param.RequestedAmount, 16, nameof(param.RequestedAmount), param);
        ValidateLength(param.TransactionReference, 64, nameof(param.TransactionReference), param);
        ValidateLength(param.CashBack, 16, nameof(param.CashBack), param);
        ValidateLength(param.Gratuity, 16, nameof(param.Gratuity), param);
        ValidateLength(param.MaskedPAN, 64, nameof(param.MaskedPAN), param);
        ValidateLength(param.ExpiryDate, 16, nameof(param.ExpiryDate), param);
        ValidateLength(param.PostCode, 16, nameof(param.PostCode), param);
        ValidateLength(param.AddressLine, 64, nameof(param.AddressLine), param);
        ValidateLength(param.Cvv2, 64, nameof(param.Cvv2), param);
        ValidateLength(param.Track1, 64, nameof(param.Track1), param);
        ValidateLength(param.Track2, 256, nameof(param.Track2), param);
        ValidateLength(param.Track3, 256, nameof(param.Track3), param);
        ValidateLength(param.Pan, 64, nameof(param.Pan), param);
        ValidateLength(param.AdditionalSaleData, 64, nameof(param.AdditionalSaleData), param);
        ValidateLength(param.AdditionalSaleData1, 64, nameof(param.AdditionalSaleData1), param);
        ValidateLength(param.AdditionalSaleData2, 64, nameof(param.AdditionalSaleData2), param);
        ValidateLength(param.CardBrand, 16, nameof(param.CardBrand), param);
        ValidateLength(param.EmailAddress, 64, nameof(param.EmailAddress), param);
        ValidateLength(param.MerchantIdentification, 64, nameof(param.MerchantIdentification), param);
        ValidateLength(param.MerchantIdentificationName, 64, nameof(param.MerchantIdentificationName), param);
        ValidateLength(param.PoiIdentificationId, 64, nameof(param.PoiIdentificationId), param);
        ValidateLength(param.TokenIdentification, 64, nameof(param.TokenIdentification), param);

        foreach (var tax in param.ValueAddedTax)
        {
            ValidateDetailedAmount(tax, nameof(param.ValueAddedTax), param);
        }

        foreach (var fee in param.Fees)
        {
            ValidateDetailedAmount(fee, nameof(param.Fees), param);
        }

        foreach (var phone in param.MobilePhone)
        {
            // A null phone entry passes here, because ValidateLength skips null values.
            ValidateLength(phone, 32, nameof(param.MobilePhone), param);
        }

        foreach (var capability in param.ReceiptConstruct)
        {
            // Null capabilities are rejected explicitly because the property reads below would
            // otherwise throw a NullReferenceException.
            if (capability is null)
                throw new ArgumentException("PaymentParam.ReceiptConstruct cannot contain null values.", nameof(param));
            // Destination and AvailableFormat must both be set to something other than
            // Unspecified. AvailableLanguage is optional but limited to 15 characters.
            if (capability.Destination == ReceiptOutputTarget.Unspecified || capability.AvailableFormat == MsgCapabilityOutputFormatCode.Unspecified)
            {
                throw new ArgumentException(
                    "PaymentParam.ReceiptConstruct requires a destination and available format.",
                    nameof(param));
            }

            ValidateLength(
                capability.AvailableLanguage,
                16,
                $"{nameof(param.ReceiptConstruct)}.{nameof(capability.AvailableLanguage)}",
                param);
        }

        foreach (var item in param.SaleItems)
        {
            if (item is null)
                throw new ArgumentException("PaymentParam.SaleItems cannot contain null values.", nameof(param));

            // Field names are composed as SaleItems.ProductAmount and so on, so the exception
            // message pinpoints the nested property.
            ValidateLength(item.ProductAmount, 16, $"{nameof(param.SaleItems)}.{nameof(item.ProductAmount)}", param);
            ValidateLength(item.ProductCode, 32, $"{nameof(param.SaleItems)}.{nameof(item.ProductCode)}", param);
            ValidateLength(
                item.ProductDescription,
                64,
                $"{nameof(param.SaleItems)}.{nameof(item.ProductDescription)}",
                param);
            ValidateLength(item.ProductQuantity, 16, $"{nameof(param.SaleItems)}.{nameof(item.ProductQuantity)}", param);
            ValidateLength(item.TaxType, 16, $"{nameof(param.SaleItems)}.{nameof(item.TaxType)}", param);
            ValidateLength(item.UnitPrice, 16, $"{nameof(param.SaleItems)}.{nameof(item.UnitPrice)}", param);
            ValidateLength(item.ValueAddedTax, 16, $"{nameof(param.SaleItems)}.{nameof(item.ValueAddedTax)}", param);
        }

        // Only payment hands over param.Clone() instead of param; the other exchanges below
        // receive the caller's object.
        return new PaymentExchange(param.Clone());
    }

    public PreAuthExchange NewPreAuthExchange(PreAuthParam param)
    {
        // Pre-authorisation needs a non-blank TotalAmount and TransactionReference on top of the
        // shared checks.
        ValidateFinancialParam(param, nameof(PreAuthParam));
        RequireText(param.TotalAmount, $"{nameof(PreAuthParam)}.{nameof(PreAuthParam.TotalAmount)}", nameof(param));
        RequireText(
            param.TransactionReference,
            $"{nameof(PreAuthParam)}.{nameof(PreAuthParam.TransactionReference)}",
            nameof(param));
        return new PreAuthExchange(param);
    }

    public PreAuthCompletionExchange NewPreAuthCompletionExchange(PreAuthCompletionParam param)
    {
        // Completion requires TotalAmount, TransactionReference and OrgTransactionReference to be
        // non-blank.
        ValidateFinancialParam(param, nameof(PreAuthCompletionParam));
        RequireText(
            param.TotalAmount,
            $"{nameof(PreAuthCompletionParam)}.{nameof(PreAuthCompletionParam.TotalAmount)}",
            nameof(param));
        RequireText(
            param.TransactionReference,
            $"{nameof(PreAuthCompletionParam)}.{nameof(PreAuthCompletionParam.TransactionReference)}",
            nameof(param));
        RequireText(
            param.OrgTransactionReference,
            $"{nameof(PreAuthCompletionParam)}.{nameof(PreAuthCompletionParam.OrgTransactionReference)}",
            nameof(param));
        return new PreAuthCompletionExchange(param);
    }

    public RefundExchange NewRefundExchange(RefundParam param)
    {
        // Refund requires the same three fields as completion.
        ValidateFinancialParam(param, nameof(RefundParam));
        RequireText(param.TotalAmount, $"{nameof(RefundParam)}.{nameof(RefundParam.TotalAmount)}", nameof(param));
        RequireText(
            param.TransactionReference,
            $"{nameof(RefundParam)}.{nameof(RefundParam.TransactionReference)}",
            nameof(param));
        RequireText(
            param.OrgTransactionReference,
            $"{nameof(RefundParam)}.{nameof(RefundParam.OrgTransactionReference)}",
            nameof(param));
        return new RefundExchange(param);
    }

    public ReversalExchange NewReversalExchange(ReversalParam param)
    {
        // Reversal requires both references but not TotalAmount, and ReversalReason must be set.
        // ReversalParam.Builder starts with a reason other than Unspecified, so a built param
        // fails this check only if the reason is set back to Unspecified.
        ValidateFinancialParam(param, nameof(ReversalParam));
        RequireText(
            param.TransactionReference,
            $"{nameof(ReversalParam)}.{nameof(ReversalParam.TransactionReference)}",
            nameof(param));
        RequireText(
            param.OrgTransactionReference,
            $"{nameof(ReversalParam)}.{nameof(ReversalParam.OrgTransactionReference)}",
            nameof(param));
        if (param.ReversalReason == ReversalReasonCode.Unspecified)
            throw new ArgumentException($"{nameof(ReversalParam)}.{nameof(ReversalParam.ReversalReason)} is required.", nameof(param));
        return new ReversalExchange(param);
    }

    public AuthAdjustmentExchange NewAuthAdjustmentExchange(AuthAdjustmentParam param)
    {
        // Adjustment requires the same three text fields as completion and refund.
        ValidateFinancialParam(param, nameof(AuthAdjustmentParam));
        RequireText(
            param.TotalAmount,
            $"{nameof(AuthAdjustmentParam)}.{nameof(AuthAdjustmentParam.TotalAmount)}",
            nameof(param));
        RequireText(
            param.TransactionReference,
            $"{nameof(AuthAdjustmentParam)}.{nameof(AuthAdjustmentParam.TransactionReference)}",
            nameof(param));
        RequireText(
            param.OrgTransactionReference,
            $"{nameof(AuthAdjustmentParam)}.{nameof(AuthAdjustmentParam.OrgTransactionReference)}",
            nameof(param));
        return new AuthAdjustmentExchange(param);
    }

    public BalanceInquiryExchange NewBalanceInquiryExchange(BalanceInquiryParam param)
    {
        // Balance inquiry and reconciliation need nothing beyond the shared null and collection
        // checks.
        ValidateFinancialParam(param, nameof(BalanceInquiryParam));
        return new BalanceInquiryExchange(param);
    }

    public ReconciliationExchange NewReconciliationExchange(ReconciliationParam param)
    {
        ValidateFinancialParam(param, nameof(ReconciliationParam));
        return new ReconciliationExchange(param);
    }

    public CardAcquisitionExchange NewCardAcquisitionExchange(CardAcquisitionParam param)
    {
        // Card acquisition requires only TransactionReference besides the shared checks.
        ValidateFinancialParam(param, nameof(CardAcquisitionParam));
        RequireText(
            param.TransactionReference,
            $"{nameof(CardAcquisitionParam)}.{nameof(CardAcquisitionParam.TransactionReference)}",
            nameof(param));
        return new CardAcquisitionExchange(param);
    }

    /// <summary>
    /// Shared guard for the non-payment operations: it rejects a null param and allows at most
    /// eight tax and eight fee entries, ten receipt capabilities and eight phone numbers. Unlike
    /// payment, it checks no field lengths, and typeName only feeds the exception message.
    /// </summary>
    private static void ValidateFinancialParam(BaseFinancialParam param, string typeName)
    {
        if (param is null)
            throw new ArgumentNullException(nameof(param));
        if (param.ValueAddedTax.Count > 8 || param.Fees.Count > 8)
            throw new ArgumentException($"{typeName} supports at most eight tax and fee entries.", nameof(param));
        if (param.ReceiptConstruct.Count > 10 || param.MobilePhone.Count > 8)
            throw new ArgumentException($"{typeName} collection size exceeds the protocol limit.", nameof(param));
    }

    /// <summary>
    /// Blank means null, empty or whitespace-only. The field argument is the dotted name shown in
    /// the message, while parameterName is reported as the argument name.
    /// </summary>
    private static void RequireText(string value, string field, string parameterName)
    {
        if (string.IsNullOrWhiteSpace(value))
            throw new ArgumentException($"{field} is required.", parameterName);
    }

    /// <summary>
    /// Used for both tax and fee entries. A null entry throws; otherwise Amount and Label must each
    /// be under 16 characters, and field prefixes their names in the message.
    /// </summary>
    private static void ValidateDetailedAmount(DetailedAmount? value, string field, PaymentParam param)
    {
        if (value is null)
            throw new ArgumentException($"{nameof(PaymentParam)}.{field} cannot contain null values.", nameof(param));

        ValidateLength(value.Amount, 16, $"{field}.{nameof(value.Amount)}", param);
        ValidateLength(value.Label, 16, $"{field}.{nameof(value.Label)}", param);
    }

    /// <summary>
    /// The limit is exclusive: with 16, a 15-character value passes and a 16-character one throws.
    /// Null passes, and an empty string, with length 0, passes too.
    /// </summary>
    private static void ValidateLength(string? value, int limit, string field, PaymentParam param)
    {
        if (value is not null && value.Length >= limit)
        {
            throw new ArgumentException(
                $"{nameof(PaymentParam)}.{field} must be shorter than {limit} characters.",
                nameof(param));
        }
    }
}
