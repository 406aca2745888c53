/*
 * Defines the request-side data types shared by the retailer operations: a base with cashier
 * identification and a background flag, a generic fluent builder base, and holders for amounts,
 * sale items and message capabilities, plus a read-only receipt. Builders fill a private working
 * instance, and Build hands out a separate copy, so later builder calls do not change an object
 * already built. PrintReceipt can only be created inside this assembly and cannot be changed
 * afterwards.
 */
namespace DalnoDex
{
    public abstract class BaseRetailerParam
    {
        public string CashierIdentification { get; set; }

        public bool RunInBackground { get; set; }

        public void SetCashierIdentification(string value)
        {
            CashierIdentification = value;
        }

        public void SetRunInBackground(bool value)
        {
            RunInBackground = value;
        }

        /// <summary>
        /// Derived parameter types call this when cloning so the two base values travel with the
        /// copy; the derived type copies its own fields itself, as NFCTagParam.Clone does.
        /// </summary>
        internal void CopyTo(BaseRetailerParam target)
        {
            target.CashierIdentification = CashierIdentification;
            target.RunInBackground = RunInBackground;
        }
    }

    /// <summary>
    /// Self-referencing generic: TBuilder is the concrete builder, so the shared
    /// CashierIdentification and RunInBackground calls return the derived type and a chain can
    /// continue with its own methods. TParam needs a public parameterless constructor because the
    /// base creates it.
    /// </summary>
    public abstract class BaseRetailerParamBuilder<TBuilder, TParam>
        where TBuilder : BaseRetailerParamBuilder<TBuilder, TParam>
        where TParam : BaseRetailerParam, new()
    {
        /// <summary>
        /// Created once per builder and changed in place by every call; derived builders hand out a
        /// copy in Build, since returning this instance would let later calls change an object
        /// already returned.
        /// </summary>
        protected TParam Param { get; } = new TParam();

        /// <summary>
        /// The cast succeeds only when the derived class passes itself as TBuilder, as
        /// NFCTagParam.Builder does; any other type argument would throw InvalidCastException here.
        /// </summary>
        protected TBuilder Self => (TBuilder)this;

        public TBuilder CashierIdentification(string value)
        {
            Param.SetCashierIdentification(value);
            return Self;
        }

        public TBuilder RunInBackground(bool value)
        {
            Param.SetRunInBackground(value);
            return Self;
        }
    }

    public sealed class DetailedAmount
    {
        public DetailedAmount()
        { }

        /// <summary>
        /// Amount is kept as a string, so no numeric parsing or rounding happens here.
        /// </summary>
        public DetailedAmount(string amount, string label)
        {
            Amount = amount;
            Label = label;
        }

        public string Amount
        {
            get;
            set;
        }

        public string Label
        {
            get;
            set;
        }

        public void SetAmount(string value) => Amount = value;

        public void SetLabel(string value) => Label = value;
    }

    public sealed class RetailerSaleItem
    {
        public string ProductCode { get; set; }

        public UnitOfMeasureCode UnitOfMeasure { get; set; }

        public string ProductQuantity { get; set; }

        public string UnitPrice { get; set; }

        public string ProductAmount { get; set; }

        public string ProductDescription { get; set; }

        public string ValueAddedTax { get; set; }

        public string TaxType { get; set; }

        public void SetProductCode(string value) => ProductCode = value;

        public void SetUnitOfMeasure(UnitOfMeasureCode value) => UnitOfMeasure = value;

        public void SetProductQuantity(string value) => ProductQuantity = value;

        public void SetUnitPrice(string value) => UnitPrice = value;

        public void SetProductAmount(string value) => ProductAmount = value;

        public void SetProductDescription(string value) => ProductDescription = value;

        public void SetValueAddedTax(string value) => ValueAddedTax = value;

        public void SetTaxType(string value) => TaxType = value;

        /// <summary>
        /// Collects values into a private working item; Build copies them into a fresh item so
        /// repeated Build calls return separate objects.
        /// </summary>
        public sealed class Builder
        {
            private readonly RetailerSaleItem _item = new RetailerSaleItem();

            public Builder ProductCode(string value)
            {
                _item.SetProductCode(value);
                return this;
            }

            public Builder UnitOfMeasure(UnitOfMeasureCode value)
            {
                _item.SetUnitOfMeasure(value);
                return this;
            }

            public Builder ProductQuantity(string value)
            {
                _item.SetProductQuantity(value);
                return this;
            }

            public Builder UnitPrice(string value)
            {
                _item.SetUnitPrice(value);
                return this;
            }

            public Builder ProductAmount(string value)
            {
                _item.SetProductAmount(value);
                return this;
            }

            public Builder ProductDescription(string value)
            {
                _item.SetProductDescription(value);
                return this;
            }

            public Builder ValueAddedTax(string value)
            {
                _item.SetValueAddedTax(value);
                return this;
            }

            public Builder TaxType(string value)
            {
                _item.SetTaxType(value);
                return this;
            }

            public RetailerSaleItem Build()
            {
                var item = new RetailerSaleItem();
                item.SetProductCode(_item.ProductCode);
                item.SetUnitOfMeasure(_item.UnitOfMeasure);
                item.SetProductQuantity(_item.ProductQuantity);
                item.SetUnitPrice(_item.UnitPrice);
                item.SetProductAmount(_item.ProductAmount);
                item.SetProductDescription(_item.ProductDescription);
                item.SetValueAddedTax(_item.ValueAddedTax);
                item.SetTaxType(_item.TaxType);
                return item;
            }
        }
    }

    /// <summary>
    /// Describes what a message destination can show: format, line width, line count and language,
    /// as plain settable values with no checks.
    /// </summary>
    public sealed class MsgDisplayCapabilities
    {
        public ReceiptOutputTarget Destination { get; set; }

        public MsgCapabilityOutputFormatCode AvailableFormat { get; set; }

        public uint LineWidth { get; set; }

        public uint NumberOfLines { get; set; }

        public string AvailableLanguage { get; set; }

        public void SetDestination(ReceiptOutputTarget value) => Destination = value;

        public void SetAvailableFormat(MsgCapabilityOutputFormatCode value) => AvailableFormat = value;

        public void SetLineWidth(uint value) => LineWidth = value;

        public void SetNumberOfLines(uint value) => NumberOfLines = value;

        public void SetAvailableLanguage(string value) => AvailableLanguage = value;
    }

    /// <summary>
    /// Only code in this assembly can create it, and all three values are fixed at construction.
    /// </summary>
    public sealed class PrintReceipt
    {
        internal PrintReceipt(
            string documentQualifier,
            string format,
            string content)
        {
            DocumentQualifier = documentQualifier;
            Format = format;
            Content = content;
        }

        public string DocumentQualifier { get; }

        public string Format { get; }

        public string Content { get; }
    }
}
