/*
 * Holds the fields common to every financial request, plus the generic builder that sets them.
 * Each list-valued property stores a private read-only copy on every set, so a list the caller
 * passed in cannot later change the param, and null input becomes a shared empty list. CopyTo runs
 * the retailer-level copy and then duplicates every field here. The operation-specific Clone
 * methods call CopyTo before copying their own fields. The builder base is self-typed, so its
 * chained methods return the concrete builder.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DalnoDex
{
    public abstract class BaseFinancialParam : BaseRetailerParam
    {
        /// <summary>
        /// The getter hands out the stored read-only wrapper and never returns null. Assigning null
        /// stores the shared empty list.
        /// </summary>
        public IReadOnlyList<DetailedAmount> ValueAddedTax
        {
            get { return _valueAddedTax; }
            set { _valueAddedTax = CopyDetailedAmounts(value); }
        }

        public IReadOnlyList<DetailedAmount> Fees
        {
            get { return _fees; }
            set { _fees = CopyDetailedAmounts(value); }
        }

        /// <summary>
        /// The scalar properties below are plain auto-properties with no checks, and null strings
        /// stay null.
        /// </summary>
        public string AdditionalSaleData { get; set; }
        public string AdditionalSaleData1 { get; set; }
        public string AdditionalSaleData2 { get; set; }
        public string CardBrand { get; set; }
        public CardDataReadingCode CardDataEntryMode { get; set; }
        public bool ForceOnlineFlag { get; set; }
        public bool PartialApproval { get; set; }

        public IReadOnlyList<MsgDisplayCapabilities> ReceiptConstruct
        {
            get { return _receiptConstruct; }
            set { _receiptConstruct = CopyReceiptConstruct(value); }
        }

        public IReadOnlyList<string> MobilePhone
        {
            get { return _mobilePhone; }
            set { _mobilePhone = CopyStrings(value); }
        }

        public string EmailAddress { get; set; }
        public string MerchantIdentification { get; set; }
        public string MerchantIdentificationName { get; set; }
        public string PoiIdentificationId { get; set; }
        public string TokenIdentification { get; set; }
        public bool RequiredESignFlag { get; set; }
        public AttendanceContextCode AttendanceContext { get; set; }

        /// <summary>
        /// The list Set methods copy exactly as the property setters do. The others are plain
        /// assignments that the builder calls.
        /// </summary>
        public void SetValueAddedTax(IEnumerable<DetailedAmount> values) { _valueAddedTax = CopyDetailedAmounts(values); }
        public void SetFees(IEnumerable<DetailedAmount> values) { _fees = CopyDetailedAmounts(values); }
        public void SetAdditionalSaleData(string value) { AdditionalSaleData = value; }
        public void SetAdditionalSaleData1(string value) { AdditionalSaleData1 = value; }
        public void SetAdditionalSaleData2(string value) { AdditionalSaleData2 = value; }
        public void SetCardBrand(string value) { CardBrand = value; }
        public void SetCardDataEntryMode(CardDataReadingCode value) { CardDataEntryMode = value; }
        public void SetForceOnlineFlag(bool value) { ForceOnlineFlag = value; }
        public void SetPartialApproval(bool value) { PartialApproval = value; }
        public void SetReceiptConstruct(IEnumerable<MsgDisplayCapabilities> values) { _receiptConstruct = CopyReceiptConstruct(values); }
        public void SetMobilePhone(IEnumerable<string> values) { _mobilePhone = CopyStrings(values); }
        public void SetEmailAddress(string value) { EmailAddress = value; }
        public void SetMerchantIdentification(string value) { MerchantIdentification = value; }
        public void SetMerchantIdentificationName(string value) { MerchantIdentificationName = value; }
        public void SetPoiIdentificationId(string value) { PoiIdentificationId = value; }
        public void SetTokenIdentification(string value) { TokenIdentification = value; }
        public void SetRequiredESignFlag(bool value) { RequiredESignFlag = value; }
        public void SetAttendanceContext(AttendanceContextCode value) { AttendanceContext = value; }

        /// <summary>
        /// Builds a new list holding a new DetailedAmount per element, made from its Amount and
        /// Label only, so stored items are different objects from the caller's. Null elements stay
        /// null in place. Example: [a, null, b] becomes [a', null, b'] with count 3, and a null
        /// sequence returns EmptyAmounts with count 0.
        /// </summary>
        internal static IReadOnlyList<DetailedAmount> CopyDetailedAmounts(IEnumerable<DetailedAmount> values)
        {
            if (values == null) return EmptyAmounts;
            List<DetailedAmount> copy = new List<DetailedAmount>();
            foreach (DetailedAmount value in values) copy.Add(value == null ? null : new DetailedAmount(value.Amount, value.Label));
            return copy.AsReadOnly();
        }

        /// <summary>
        /// Same shape as CopyDetailedAmounts, rebuilding each element through its setters from
        /// Destination, AvailableFormat, LineWidth, NumberOfLines and AvailableLanguage. A property
        /// not set here is not carried into the copy.
        /// </summary>
        internal static IReadOnlyList<MsgDisplayCapabilities> CopyReceiptConstruct(IEnumerable<MsgDisplayCapabilities> values)
        {
            if (values == null) return EmptyCapabilities;
            List<MsgDisplayCapabilities> copy = new List<MsgDisplayCapabilities>();
            foreach (MsgDisplayCapabilities value in values)
            {
                if (value == null) { copy.Add(null); continue; }
                MsgDisplayCapabilities replacement = new MsgDisplayCapabilities();
                replacement.SetDestination(value.Destination);
                replacement.SetAvailableFormat(value.AvailableFormat);
                replacement.SetLineWidth(value.LineWidth);
                replacement.SetNumberOfLines(value.NumberOfLines);
                replacement.SetAvailableLanguage(value.AvailableLanguage);
                copy.Add(replacement);
            }
            return copy.AsReadOnly();
        }

        /// <summary>
        /// Copying the sequence into a new list is enough because strings are immutable, and null
        /// entries are kept.
        /// </summary>
        internal static IReadOnlyList<string> CopyStrings(IEnumerable<string> values)
        {
            if (values == null) return EmptyStrings;
            return new List<string>(values).AsReadOnly();
        }

        /// <summary>
        /// Copies sale items element by element through their setters, keeping null elements. Each
        /// item's ValueAddedTax is handed as is to SetValueAddedTax, so whether it is duplicated
        /// depends on that setter.
        /// </summary>
        internal static IReadOnlyList<RetailerSaleItem> CopySaleItems(IEnumerable<RetailerSaleItem> values)
        {
            if (values == null) return EmptySaleItems;
            List<RetailerSaleItem> copy = new List<RetailerSaleItem>();
            foreach (RetailerSaleItem value in values)
            {
                if (value == null) { copy.Add(null); continue; }
                RetailerSaleItem replacement = new RetailerSaleItem();
                replacement.SetProductCode(value.ProductCode);
                replacement.SetUnitOfMeasure(value.UnitOfMeasure);
                replacement.SetProductQuantity(value.ProductQuantity);
                replacement.SetUnitPrice(value.UnitPrice);
                replacement.SetProductAmount(value.ProductAmount);
                replacement.SetProductDescription(value.ProductDescription);
                replacement.SetValueAddedTax(value.ValueAddedTax);
                replacement.SetTaxType(value.TaxType);
                copy.Add(replacement);
            }
            return copy.AsReadOnly();
        }

        /// <summary>
        /// Runs the retailer-level copy first, then every field here. The list values are built by
        /// the Copy helpers and then pass through the target's setters, so target and source always
        /// end up with distinct list instances, even when both lists are empty.
        /// </summary>
        internal void CopyTo(BaseFinancialParam target)
        {
            base.CopyTo(target);
            target.ValueAddedTax = CopyDetailedAmounts(ValueAddedTax);
            target.Fees = CopyDetailedAmounts(Fees);
            target.AdditionalSaleData = AdditionalSaleData;
            target.AdditionalSaleData1 = AdditionalSaleData1;
            target.AdditionalSaleData2 = AdditionalSaleData2;
            target.CardBrand = CardBrand;
            target.CardDataEntryMode = CardDataEntryMode;
            target.ForceOnlineFlag = ForceOnlineFlag;
            target.PartialApproval = PartialApproval;
            target.ReceiptConstruct = CopyReceiptConstruct(ReceiptConstruct);
            target.MobilePhone = CopyStrings(MobilePhone);
            target.EmailAddress = EmailAddress;
            target.MerchantIdentification = MerchantIdentification;
            target.MerchantIdentificationName = MerchantIdentificationName;
            target.PoiIdentificationId = PoiIdentificationId;
            target.TokenIdentification = TokenIdentification;
            target.RequiredESignFlag = RequiredESignFlag;
            target.AttendanceContext = AttendanceContext;
        }

        /// <summary>
        /// Zero-length read-only wrappers shared by all instances as the value for unset or null
        /// lists; nothing can add to them.
        /// </summary>
        private static readonly ReadOnlyCollection<DetailedAmount> EmptyAmounts = Array.AsReadOnly(new DetailedAmount[0]);
        private static readonly ReadOnlyCollection<MsgDisplayCapabilities> EmptyCapabilities = Array.AsReadOnly(new MsgDisplayCapabilities[0]);
        private static readonly ReadOnlyCollection<string> EmptyStrings = Array.AsReadOnly(new string[0]);
        private static readonly ReadOnlyCollection<RetailerSaleItem> EmptySaleItems = Array.AsReadOnly(new RetailerSaleItem[0]);
        /// <summary>
        /// These start as the shared empty lists, so the getters never return null, even on a param
        /// whose lists were never set.
        /// </summary>
        private IReadOnlyList<DetailedAmount> _valueAddedTax = EmptyAmounts;
        private IReadOnlyList<DetailedAmount> _fees = EmptyAmounts;
        private IReadOnlyList<MsgDisplayCapabilities> _receiptConstruct = EmptyCapabilities;
        private IReadOnlyList<string> _mobilePhone = EmptyStrings;
        /// <summary>
        /// Protected, so only derived params can be constructed.
        /// </summary>
        protected BaseFinancialParam() { }
    }

    /// <summary>
    /// Self-typed generic: TBuilder names the concrete builder, so each shared method returns it
    /// and a derived builder's own methods remain chainable after a shared one. TParam must have a
    /// parameterless constructor.
    /// </summary>
    public abstract class BaseFinancialParamBuilder<TBuilder, TParam> : BaseRetailerParamBuilder<TBuilder, TParam>
        where TBuilder : BaseFinancialParamBuilder<TBuilder, TParam>
        where TParam : BaseFinancialParam, new()
    {
        /// <summary>
        /// Each method forwards to the matching Set method on Param. List arguments are therefore
        /// copied at the time of the call, and changing the caller's list afterwards does not
        /// affect the built param.
        /// </summary>
        public TBuilder ValueAddedTax(IEnumerable<DetailedAmount> values) { Param.SetValueAddedTax(values); return Self; }
        public TBuilder Fees(IEnumerable<DetailedAmount> values) { Param.SetFees(values); return Self; }
        public TBuilder AdditionalSaleData(string value) { Param.SetAdditionalSaleData(value); return Self; }
        public TBuilder AdditionalSaleData1(string value) { Param.SetAdditionalSaleData1(value); return Self; }
        public TBuilder AdditionalSaleData2(string value) { Param.SetAdditionalSaleData2(value); return Self; }
        public TBuilder CardBrand(string value) { Param.SetCardBrand(value); return Self; }
        public TBuilder CardDataEntryMode(CardDataReadingCode value) { Param.SetCardDataEntryMode(value); return Self; }
        public TBuilder ForceOnlineFlag(bool value) { Param.SetForceOnlineFlag(value); return Self; }
        public TBuilder PartialApproval(bool value) { Param.SetPartialApproval(value); return Self; }
        public TBuilder ReceiptConstruct(IEnumerable<MsgDisplayCapabilities> values) { Param.SetReceiptConstruct(values); return Self; }
        public TBuilder MobilePhone(IEnumerable<string> values) { Param.SetMobilePhone(values); return Self; }
        public TBuilder EmailAddress(string value) { Param.SetEmailAddress(value); return Self; }
        public TBuilder MerchantIdentification(string value) { Param.SetMerchantIdentification(value); return Self; }
        public TBuilder MerchantIdentificationName(string value) { Param.SetMerchantIdentificationName(value); return Self; }
        public TBuilder PoiIdentificationId(string value) { Param.SetPoiIdentificationId(value); return Self; }
        public TBuilder TokenIdentification(string value) { Param.SetTokenIdentification(value); return Self; }
        public TBuilder RequiredESignFlag(bool value) { Param.SetRequiredESignFlag(value); return Self; }
        public TBuilder AttendanceContext(AttendanceContextCode value) { Param.SetAttendanceContext(value); return Self; }
    }
}
