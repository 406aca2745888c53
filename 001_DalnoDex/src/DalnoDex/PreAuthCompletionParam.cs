/*
 * Holds the inputs for a pre-auth completion: Org-prefixed references to an earlier authorisation,
 * plus the new transaction reference, amount, currency, gratuity, account type, invoice number and
 * address data. Each value can be set in three ways: the public property, the matching Set method,
 * or the nested Builder. Builder methods call those Set methods on the builder's Param and return
 * the builder for chaining. Build returns a copy made by Clone, so a param already built is not
 * changed by later builder calls. Nothing here validates values; amounts and date-times are plain
 * strings stored as given.
 */
using System;
using DalnoDex.Internal;

namespace DalnoDex
{
    public sealed class PreAuthCompletionParam : BaseFinancialParam
    {
        public string OrgTransactionReference { get; set; }

        public string OrgAuthorisationCode { get; set; }

        public string OrgTransactionDateTime { get; set; }

        public string OrgPoiIdentification { get; set; }

        public string TransactionReference { get; set; }

        /// <summary>
        /// A string, so no numeric format, sign or range is checked here; whatever text is set is
        /// passed on unchanged.
        /// </summary>
        public string TotalAmount { get; set; }

        public string OrgIssuerReferenceData { get; set; }

        /// <summary>
        /// No builder default is set for this enum, so it holds default(ISO4217ActiveCurrency)
        /// unless a caller sets it.
        /// </summary>
        public ISO4217ActiveCurrency Currency { get; set; }

        /// <summary>
        /// Stored as a string next to TotalAmount; nothing here adds the two together or compares
        /// them.
        /// </summary>
        public string Gratuity { get; set; }

        /// <summary>
        /// Left at the enum's default value unless set; the builder does not preset it.
        /// </summary>
        public TransactionType TransactionType { get; set; }

        /// <summary>
        /// Also left at the enum's default value unless set.
        /// </summary>
        public CardAccountTypeCode AccountType { get; set; }

        public string OrgPoiTransactionIdentification { get; set; }

        public string InvoiceNumber { get; set; }

        public string OrgAuthorisationIdentification { get; set; }

        public string PostCode { get; set; }

        public string AddressLine { get; set; }

        /// <summary>
        /// Each Set method only assigns its property. A null or empty string is stored as is, and
        /// the Builder routes every field through these methods.
        /// </summary>
        public void SetOrgTransactionReference(string value)
        {
            this.OrgTransactionReference = value;
        }

        public void SetOrgAuthorisationCode(string value)
        {
            this.OrgAuthorisationCode = value;
        }

        public void SetOrgTransactionDateTime(string value)
        {
            this.OrgTransactionDateTime = value;
        }

        public void SetOrgPoiIdentification(string value)
        {
            this.OrgPoiIdentification = value;
        }

        public void SetTransactionReference(string value)
        {
            this.TransactionReference = value;
        }

        public void SetTotalAmount(string value)
        {
            this.TotalAmount = value;
        }

        public void SetOrgIssuerReferenceData(string value)
        {
            this.OrgIssuerReferenceData = value;
        }

        public void SetCurrency(ISO4217ActiveCurrency value)
        {
            this.Currency = value;
        }

        public void SetGratuity(string value)
        {
            this.Gratuity = value;
        }

        public void SetTransactionType(TransactionType value)
        {
            this.TransactionType = value;
        }

        public void SetAccountType(CardAccountTypeCode value)
        {
            this.AccountType = value;
        }

        public void SetOrgPoiTransactionIdentification(string value)
        {
            this.OrgPoiTransactionIdentification = value;
        }

        public void SetInvoiceNumber(string value)
        {
            this.InvoiceNumber = value;
        }

        public void SetOrgAuthorisationIdentification(string value)
        {
            this.OrgAuthorisationIdentification = value;
        }

        public void SetPostCode(string value)
        {
            this.PostCode = value;
        }

        public void SetAddressLine(string value)
        {
            this.AddressLine = value;
        }

        /// <summary>
        /// Private, but the nested Builder can call it. CopyTo copies the base class's fields
        /// first, and each line after it copies one field of this class. A property added to this
        /// class must also be added here, or params made by Build will lose its value.
        /// </summary>
        private PreAuthCompletionParam Clone()
        {
            var clone = new PreAuthCompletionParam();
            this.CopyTo(clone);
            clone.OrgTransactionReference = this.OrgTransactionReference;
            clone.OrgAuthorisationCode = this.OrgAuthorisationCode;
            clone.OrgTransactionDateTime = this.OrgTransactionDateTime;
            clone.OrgPoiIdentification = this.OrgPoiIdentification;
            clone.TransactionReference = this.TransactionReference;
            clone.TotalAmount = this.TotalAmount;
            clone.OrgIssuerReferenceData = this.OrgIssuerReferenceData;
            // Currency, TransactionType and AccountType are enums, so the clone gets its own
            // values; the string fields share immutable instances.
            clone.Currency = this.Currency;
            clone.Gratuity = this.Gratuity;
            clone.TransactionType = this.TransactionType;
            clone.AccountType = this.AccountType;
            clone.OrgPoiTransactionIdentification = this.OrgPoiTransactionIdentification;
            clone.InvoiceNumber = this.InvoiceNumber;
            clone.OrgAuthorisationIdentification = this.OrgAuthorisationIdentification;
            clone.PostCode = this.PostCode;
            clone.AddressLine = this.AddressLine;
            return clone;
        }

        /// <summary>
        /// Wraps a param instance that BaseFinancialParamBuilder provides as Param. Each method
        /// mutates that instance and returns this, and calling a method again overwrites the
        /// earlier value rather than adding to it.
        /// </summary>
        public sealed class Builder : BaseFinancialParamBuilder<PreAuthCompletionParam.Builder, PreAuthCompletionParam>
        {
            public PreAuthCompletionParam.Builder OrgTransactionReference(string value)
            {
                this.Param.SetOrgTransactionReference(value);
                return this;
            }

            public PreAuthCompletionParam.Builder OrgAuthorisationCode(string value)
            {
                this.Param.SetOrgAuthorisationCode(value);
                return this;
            }

            public PreAuthCompletionParam.Builder OrgTransactionDateTime(string value)
            {
                this.Param.SetOrgTransactionDateTime(value);
                return this;
            }

            public PreAuthCompletionParam.Builder OrgPoiIdentification(string value)
            {
                this.Param.SetOrgPoiIdentification(value);
                return this;
            }

            public PreAuthCompletionParam.Builder TransactionReference(string value)
            {
                this.Param.SetTransactionReference(value);
                return this;
            }

            public PreAuthCompletionParam.Builder TotalAmount(string value)
            {
                this.Param.SetTotalAmount(value);
                return this;
            }

            public PreAuthCompletionParam.Builder OrgIssuerReferenceData(string value)
            {
                this.Param.SetOrgIssuerReferenceData(value);
                return this;
            }

            public PreAuthCompletionParam.Builder Currency(ISO4217ActiveCurrency value)
            {
                this.Param.SetCurrency(value);
                return this;
            }

            public PreAuthCompletionParam.Builder Gratuity(string value)
            {
                this.Param.SetGratuity(value);
                return this;
            }

            public PreAuthCompletionParam.Builder TransactionType(TransactionType value)
            {
                this.Param.SetTransactionType(value);
                return this;
            }

            public PreAuthCompletionParam.Builder AccountType(CardAccountTypeCode value)
            {
                this.Param.SetAccountType(value);
                return this;
            }

            public PreAuthCompletionParam.Builder OrgPoiTransactionIdentification(string value)
            {
                this.Param.SetOrgPoiTransactionIdentification(value);
                return this;
            }

            public PreAuthCompletionParam.Builder InvoiceNumber(string value)
            {
                this.Param.SetInvoiceNumber(value);
                return this;
            }

            public PreAuthCompletionParam.Builder OrgAuthorisationIdentification(string value)
            {
                this.Param.SetOrgAuthorisationIdentification(value);
                return this;
            }

            public PreAuthCompletionParam.Builder PostCode(string value)
            {
                this.Param.SetPostCode(value);
                return this;
            }

            public PreAuthCompletionParam.Builder AddressLine(string value)
            {
                this.Param.SetAddressLine(value);
                return this;
            }

            /// <summary>
            /// Each call returns a new copy, so one builder can produce several params. A param it
            /// returned is not changed by builder calls made afterwards.
            /// </summary>
            public PreAuthCompletionParam Build()
            {
                return this.Param.Clone();
            }
        }
    }
}
