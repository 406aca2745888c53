/*
 * Carries the fields of a reversal request on top of the shared financial fields from
 * BaseFinancialParam, each settable through a property, a Set method or the nested Builder. The
 * Builder writes into its Param instance through the Set methods, and Build returns the result of
 * Clone, so each Build hands out a separate object. FinancialService.NewReversalExchange later
 * requires TransactionReference, OrgTransactionReference and a ReversalReason other than
 * Unspecified.
 */
using DalnoDex.Internal;

namespace DalnoDex;

public sealed class ReversalParam : BaseFinancialParam
{
    /// <summary>
    /// NewReversalExchange requires this to be something other than Unspecified. The Builder sets a
    /// default, while a directly constructed instance starts with the enum's default value instead.
    /// </summary>
    public ReversalReasonCode ReversalReason { get; set; }
    /// <summary>
    /// Amounts, references and card data are plain strings here. NewReversalExchange checks only
    /// that the two references are non-blank and applies no length or format limits to them.
    /// </summary>
    public string? ReversedAmount { get; set; }
    public string? OrgTransactionReference { get; set; }
    public string? OrgAuthorisationIdentification { get; set; }
    public string? OrgTransactionDateTime { get; set; }
    /// <summary>
    /// TransactionReference and OrgTransactionReference must both be non-blank for
    /// NewReversalExchange; TotalAmount is not required for a reversal.
    /// </summary>
    public string? TransactionReference { get; set; }
    public ISO4217ActiveCurrency Currency { get; set; }
    public string? OrgIssuerReferenceData { get; set; }
    public string? OrgPoiTransactionIdentification { get; set; }
    public string? OrgPoiIdentification { get; set; }
    public string? RequestedAmount { get; set; }
    public string? TotalAmount { get; set; }
    public string? Gratuity { get; set; }
    public string? CashBack { get; set; }
    public CardAccountTypeCode AccountType { get; set; }
    public string? MaskedPAN { get; set; }
    public string? Pan { get; set; }
    public string? ExpiryDate { get; set; }
    public string? PostCode { get; set; }
    public string? AddressLine { get; set; }
    public string? Cvv2 { get; set; }
    /// <summary>
    /// FullReversal is exposed to the Builder as IsFullReversal.
    /// </summary>
    public bool FullReversal { get; set; }
    public TransactionType TransactionType { get; set; }
    public string? OrgAuthorisationCode { get; set; }
    public string? InvoiceNumber { get; set; }

    /// <summary>
    /// The Set methods are the mutation path the Builder uses; each one simply assigns, with no
    /// validation or null check.
    /// </summary>
    public void SetReversalReason(ReversalReasonCode value) => ReversalReason = value;
    public void SetReversedAmount(string value) => ReversedAmount = value;
    public void SetOrgTransactionReference(string value) => OrgTransactionReference = value;
    public void SetOrgAuthorisationIdentification(string value) => OrgAuthorisationIdentification = value;
    public void SetOrgTransactionDateTime(string value) => OrgTransactionDateTime = value;
    public void SetTransactionReference(string value) => TransactionReference = value;
    public void SetCurrency(ISO4217ActiveCurrency value) => Currency = value;
    public void SetOrgIssuerReferenceData(string value) => OrgIssuerReferenceData = value;
    public void SetOrgPoiTransactionIdentification(string value) => OrgPoiTransactionIdentification = value;
    public void SetOrgPoiIdentification(string value) => OrgPoiIdentification = value;
    public void SetRequestedAmount(string value) => RequestedAmount = value;
    public void SetTotalAmount(string value) => TotalAmount = value;
    public void SetGratuity(string value) => Gratuity = value;
    public void SetCashBack(string value) => CashBack = value;
    public void SetAccountType(CardAccountTypeCode value) => AccountType = value;
    public void SetMaskedPAN(string value) => MaskedPAN = value;
    public void SetPan(string value) => Pan = value;
    public void SetExpiryDate(string value) => ExpiryDate = value;
    public void SetPostCode(string value) => PostCode = value;
    public void SetAddressLine(string value) => AddressLine = value;
    public void SetCvv2(string value) => Cvv2 = value;
    public void SetFullReversal(bool value) => FullReversal = value;
    /// <summary>
    /// this.TransactionType names the property, since the identifier TransactionType also names the
    /// parameter's type.
    /// </summary>
    public void SetTransactionType(TransactionType value) => this.TransactionType = value;
    public void SetOrgAuthorisationCode(string value) => OrgAuthorisationCode = value;
    public void SetInvoiceNumber(string value) => InvoiceNumber = value;

    /// <summary>
    /// Private, yet reachable from the nested Builder, whose Build produces its result through this
    /// method. The base CopyTo call comes first, then every property declared in this class is
    /// assigned. A property added to this class must also be added here, or Build will drop it.
    /// </summary>
    private ReversalParam Clone()
    {
        var value = new ReversalParam();
        CopyTo(value);
        value.ReversalReason = ReversalReason;
        value.ReversedAmount = ReversedAmount;
        value.OrgTransactionReference = OrgTransactionReference;
        value.OrgAuthorisationIdentification = OrgAuthorisationIdentification;
        value.OrgTransactionDateTime = OrgTransactionDateTime;
        value.TransactionReference = TransactionReference;
        value.Currency = Currency;
        value.OrgIssuerReferenceData = OrgIssuerReferenceData;
        value.OrgPoiTransactionIdentification = OrgPoiTransactionIdentification;
        value.OrgPoiIdentification = OrgPoiIdentification;
        value.RequestedAmount = RequestedAmount;
        value.TotalAmount = TotalAmount;
        value.Gratuity = Gratuity;
        value.CashBack = CashBack;
        value.AccountType = AccountType;
        value.MaskedPAN = MaskedPAN;
        value.Pan = Pan;
        value.ExpiryDate = ExpiryDate;
        value.PostCode = PostCode;
        value.AddressLine = AddressLine;
        value.Cvv2 = Cvv2;
        value.FullReversal = FullReversal;
        value.TransactionType = TransactionType;
        value.OrgAuthorisationCode = OrgAuthorisationCode;
        value.InvoiceNumber = InvoiceNumber;
        return value;
    }

    /// <summary>
    /// Fluent builder: each method sets one field on the working Param and returns the same
    /// builder. Calls therefore chain, and a later call overwrites an earlier value for the same
    /// field.
    /// </summary>
    public sealed class Builder : BaseFinancialParamBuilder<Builder, ReversalParam>
    {
        public Builder()
        {
            // Defaults the reason to CUSC, so a built reversal passes the required-reason check in
            // NewReversalExchange unless the caller sets Unspecified.
            Param.SetReversalReason(ReversalReasonCode.CUSC);
        }

        /// <summary>
        /// Overrides the CUSC default; passing Unspecified here makes NewReversalExchange throw.
        /// </summary>
        public Builder ReversalReason(ReversalReasonCode value)
        {
            Param.SetReversalReason(value);
            return this;
        }

        public Builder ReversedAmount(string value)
        {
            Param.SetReversedAmount(value);
            return this;
        }

        public Builder OrgTransactionReference(string value)
        {
            Param.SetOrgTransactionReference(value);
            return this;
        }

        public Builder OrgAuthorisationIdentification(string value)
        {
            Param.SetOrgAuthorisationIdentification(value);
            return this;
        }

        public Builder OrgTransactionDateTime(string value)
        {
            Param.SetOrgTransactionDateTime(value);
            return this;
        }

        public Builder TransactionReference(string value)
        {
            Param.SetTransactionReference(value);
            return this;
        }

        public Builder Currency(ISO4217ActiveCurrency value)
        {
            Param.SetCurrency(value);
            return this;
        }

        public Builder OrgIssuerReferenceData(string value)
        {
            Param.SetOrgIssuerReferenceData(value);
            return this;
        }

        public Builder OrgPoiTransactionIdentification(string value)
        {
            Param.SetOrgPoiTransactionIdentification(value);
            return this;
        }

        public Builder OrgPoiIdentification(string value)
        {
            Param.SetOrgPoiIdentification(value);
            return this;
        }

        public Builder RequestedAmount(string value)
        {
            Param.SetRequestedAmount(value);
            return this;
        }

        public Builder TotalAmount(string value)
        {
            Param.SetTotalAmount(value);
            return this;
        }

        public Builder Gratuity(string value)
        {
            Param.SetGratuity(value);
            return this;
        }

        public Builder CashBack(string value)
        {
            Param.SetCashBack(value);
            return this;
        }

        public Builder AccountType(CardAccountTypeCode value)
        {
            Param.SetAccountType(value);
            return this;
        }

        public Builder MaskedPAN(string value)
        {
            Param.SetMaskedPAN(value);
            return this;
        }

        public Builder Pan(string value)
        {
            Param.SetPan(value);
            return this;
        }

        public Builder ExpiryDate(string value)
        {
            Param.SetExpiryDate(value);
            return this;
        }

        public Builder PostCode(string value)
        {
            Param.SetPostCode(value);
            return this;
        }

        public Builder AddressLine(string value)
        {
            Param.SetAddressLine(value);
            return this;
        }

        public Builder Cvv2(string value)
        {
            Param.SetCvv2(value);
            return this;
        }

        /// <summary>
        /// The Is prefix differs from the property name FullReversal; the method sets the same
        /// flag.
        /// </summary>
        public Builder IsFullReversal(bool value)
        {
            Param.SetFullReversal(value);
            return this;
        }

        public Builder TransactionType(TransactionType value)
        {
            Param.SetTransactionType(value);
            return this;
        }

        public Builder OrgAuthorisationCode(string value)
        {
            Param.SetOrgAuthorisationCode(value);
            return this;
        }

        public Builder InvoiceNumber(string value)
        {
            Param.SetInvoiceNumber(value);
            return this;
        }

        /// <summary>
        /// Build clones the working Param, so the builder can keep being changed or reused without
        /// affecting params already built. Fields set later go only into later builds.
        /// </summary>
        public ReversalParam Build() => Param.Clone();
    }
}
