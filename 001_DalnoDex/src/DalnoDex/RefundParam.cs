/*
 * Holds the inputs for a refund: amount, currency, Org-prefixed references, card data such as
 * MaskedPAN, ExpiryDate and Cvv2, address fields, a full-reversal flag, a transaction type, an
 * invoice number and a list of sale items. Values can be set through the properties, the Set
 * methods or the nested Builder. The builder starts with Currency set to USD, and Build returns a
 * copy made by Clone. Sale items are handled unlike the other fields: every write, including the
 * field's starting value, passes through BaseFinancialParam.CopySaleItems. No value is validated
 * here.
 */
using System;
using System.Collections.Generic;
using DalnoDex.Internal;

namespace DalnoDex
{
    public sealed class RefundParam : BaseFinancialParam
    {
        /// <summary>
        /// Starts from whatever CopySaleItems returns for null, so even the initial value comes
        /// from the same helper as every later write.
        /// </summary>
        private IReadOnlyList<RetailerSaleItem> _saleItems = BaseFinancialParam.CopySaleItems(null);

        /// <summary>
        /// A string passed on as given; no format, sign or range check happens here.
        /// </summary>
        public string TotalAmount { get; set; }

        public ISO4217ActiveCurrency Currency { get; set; }

        public string TransactionReference { get; set; }

        public string OrgTransactionReference { get; set; }

        public string OrgTransactionDateTime { get; set; }

        public string OrgPoiIdentificationId { get; set; }

        public string OrgIssuerReferenceData { get; set; }

        public string OrgAuthorisationCode { get; set; }

        public string OrgPoiTransactionIdentification { get; set; }

        public string Gratuity { get; set; }

        /// <summary>
        /// The setter sends any value, null included, through CopySaleItems, the same path
        /// SetSaleItems uses, so the getter returns the helper's result.
        /// </summary>
        public IReadOnlyList<RetailerSaleItem> SaleItems
        {
            get { return this._saleItems; }
            set { this._saleItems = BaseFinancialParam.CopySaleItems(value); }
        }

        public CardAccountTypeCode AccountType { get; set; }

        public string MaskedPAN { get; set; }

        public string ExpiryDate { get; set; }

        public string PostCode { get; set; }

        public string AddressLine { get; set; }

        public string Cvv2 { get; set; }

        /// <summary>
        /// False unless set; the builder method that sets it is IsFullReversal.
        /// </summary>
        public bool FullReversal { get; set; }

        /// <summary>
        /// Left at the enum's default value unless set; unlike Currency, the builder does not
        /// preset it.
        /// </summary>
        public TransactionType TransactionType { get; set; }

        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Set methods only assign; a null or empty string is stored unchanged.
        /// </summary>
        public void SetTotalAmount(string value)
        {
            this.TotalAmount = value;
        }

        public void SetCurrency(ISO4217ActiveCurrency value)
        {
            this.Currency = value;
        }

        public void SetTransactionReference(string value)
        {
            this.TransactionReference = value;
        }

        public void SetOrgTransactionReference(string value)
        {
            this.OrgTransactionReference = value;
        }

        public void SetOrgTransactionDateTime(string value)
        {
            this.OrgTransactionDateTime = value;
        }

        public void SetOrgPoiIdentificationId(string value)
        {
            this.OrgPoiIdentificationId = value;
        }

        public void SetOrgIssuerReferenceData(string value)
        {
            this.OrgIssuerReferenceData = value;
        }

        public void SetOrgAuthorisationCode(string value)
        {
            this.OrgAuthorisationCode = value;
        }

        public void SetOrgPoiTransactionIdentification(string value)
        {
            this.OrgPoiTransactionIdentification = value;
        }

        public void SetGratuity(string value)
        {
            this.Gratuity = value;
        }

        /// <summary>
        /// Replaces the stored list with the helper's result for values; earlier items are not
        /// kept.
        /// </summary>
        public void SetSaleItems(IEnumerable<RetailerSaleItem> values)
        {
            this._saleItems = BaseFinancialParam.CopySaleItems(values);
        }

        public void SetAccountType(CardAccountTypeCode value)
        {
            this.AccountType = value;
        }

        public void SetMaskedPAN(string value)
        {
            this.MaskedPAN = value;
        }

        public void SetExpiryDate(string value)
        {
            this.ExpiryDate = value;
        }

        public void SetPostCode(string value)
        {
            this.PostCode = value;
        }

        public void SetAddressLine(string value)
        {
            this.AddressLine = value;
        }

        public void SetCvv2(string value)
        {
            this.Cvv2 = value;
        }

        public void SetFullReversal(bool value)
        {
            this.FullReversal = value;
        }

        public void SetTransactionType(TransactionType value)
        {
            this.TransactionType = value;
        }

        public void SetInvoiceNumber(string value)
        {
            this.InvoiceNumber = value;
        }

        /// <summary>
        /// Private, but the nested Builder calls it. CopyTo copies the base class's fields, and
        /// each line after it copies one field of this class. A field added to this class must be
        /// added here too, or Build drops its value.
        /// </summary>
        private RefundParam Clone()
        {
            var clone = new RefundParam();
            this.CopyTo(clone);
            clone.TotalAmount = this.TotalAmount;
            clone.Currency = this.Currency;
            clone.TransactionReference = this.TransactionReference;
            clone.OrgTransactionReference = this.OrgTransactionReference;
            clone.OrgTransactionDateTime = this.OrgTransactionDateTime;
            clone.OrgPoiIdentificationId = this.OrgPoiIdentificationId;
            clone.OrgIssuerReferenceData = this.OrgIssuerReferenceData;
            clone.OrgAuthorisationCode = this.OrgAuthorisationCode;
            clone.OrgPoiTransactionIdentification = this.OrgPoiTransactionIdentification;
            clone.Gratuity = this.Gratuity;
            // The items pass through CopySaleItems here and again in the SaleItems setter, so the
            // clone's list is the helper's output.
            clone.SaleItems = BaseFinancialParam.CopySaleItems(this.SaleItems);
            clone.AccountType = this.AccountType;
            clone.MaskedPAN = this.MaskedPAN;
            clone.ExpiryDate = this.ExpiryDate;
            clone.PostCode = this.PostCode;
            clone.AddressLine = this.AddressLine;
            clone.Cvv2 = this.Cvv2;
            clone.FullReversal = this.FullReversal;
            clone.TransactionType = this.TransactionType;
            clone.InvoiceNumber = this.InvoiceNumber;
            return clone;
        }

        /// <summary>
        /// Each method writes to the builder's Param through the matching Set method and returns
        /// this; calling a method again overwrites the earlier value.
        /// </summary>
        public sealed class Builder : BaseFinancialParamBuilder<RefundParam.Builder, RefundParam>
        {
            public Builder()
            {
                // Currency begins as USD, so a refund built without calling Currency still carries
                // USD; calling Currency replaces it.
                this.Param.SetCurrency(ISO4217ActiveCurrency.USD);
            }

            public RefundParam.Builder TotalAmount(string value)
            {
                this.Param.SetTotalAmount(value);
                return this;
            }

            public RefundParam.Builder Currency(ISO4217ActiveCurrency value)
            {
                this.Param.SetCurrency(value);
                return this;
            }

            public RefundParam.Builder TransactionReference(string value)
            {
                this.Param.SetTransactionReference(value);
                return this;
            }

            public RefundParam.Builder OrgTransactionReference(string value)
            {
                this.Param.SetOrgTransactionReference(value);
                return this;
            }

            public RefundParam.Builder OrgTransactionDateTime(string value)
            {
                this.Param.SetOrgTransactionDateTime(value);
                return this;
            }

            public RefundParam.Builder OrgPoiIdentificationId(string value)
            {
                this.Param.SetOrgPoiIdentificationId(value);
                return this;
            }

            public RefundParam.Builder OrgIssuerReferenceData(string value)
            {
                this.Param.SetOrgIssuerReferenceData(value);
                return this;
            }

            public RefundParam.Builder OrgAuthorisationCode(string value)
            {
                this.Param.SetOrgAuthorisationCode(value);
                return this;
            }

            public RefundParam.Builder OrgPoiTransactionIdentification(string value)
            {
                this.Param.SetOrgPoiTransactionIdentification(value);
                return this;
            }

            public RefundParam.Builder Gratuity(string value)
            {
                this.Param.SetGratuity(value);
                return this;
            }

            /// <summary>
            /// Each call replaces the sale items from any earlier call instead of adding to them,
            /// because it delegates to SetSaleItems; pass all items in one call.
            /// </summary>
            public RefundParam.Builder AddSaleItem(IEnumerable<RetailerSaleItem> values)
            {
                this.Param.SetSaleItems(values);
                return this;
            }

            public RefundParam.Builder AccountType(CardAccountTypeCode value)
            {
                this.Param.SetAccountType(value);
                return this;
            }

            public RefundParam.Builder MaskedPAN(string value)
            {
                this.Param.SetMaskedPAN(value);
                return this;
            }

            public RefundParam.Builder ExpiryDate(string value)
            {
                this.Param.SetExpiryDate(value);
                return this;
            }

            public RefundParam.Builder PostCode(string value)
            {
                this.Param.SetPostCode(value);
                return this;
            }

            public RefundParam.Builder AddressLine(string value)
            {
                this.Param.SetAddressLine(value);
                return this;
            }

            public RefundParam.Builder Cvv2(string value)
            {
                this.Param.SetCvv2(value);
                return this;
            }

            /// <summary>
            /// Sets FullReversal; the property keeps false when this is never called.
            /// </summary>
            public RefundParam.Builder IsFullReversal(bool value)
            {
                this.Param.SetFullReversal(value);
                return this;
            }

            public RefundParam.Builder TransactionType(TransactionType value)
            {
                this.Param.SetTransactionType(value);
                return this;
            }

            public RefundParam.Builder InvoiceNumber(string value)
            {
                this.Param.SetInvoiceNumber(value);
                return this;
            }

            /// <summary>
            /// Returns a new copy on every call, so changes made to the builder after Build do not
            /// reach params already built.
            /// </summary>
            public RefundParam Build()
            {
                return this.Param.Clone();
            }
        }
    }
}
