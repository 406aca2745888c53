/*
 * Holds the inputs for a pre-authorisation: total amount, cashback, gratuity, currency, merchant
 * category code, sale items, transaction and account type, and card data, alongside what
 * BaseFinancialParam provides. Properties and their Set methods assign values as given, except
 * SaleItems, which goes through CopySaleItems on both routes. The nested Builder inherits its
 * working instance, Param, from BaseFinancialParamBuilder and starts it with USD as the currency.
 * Build returns a private Clone of that instance.
 */
using System;
using System.Collections.Generic;

namespace DalnoDex
{
    /// <summary>
    /// 负载Pre-Authorisation的参数类，由Service层向POI做出
    /// </summary>
    public sealed class PreAuthParam : BaseFinancialParam
    {
        /// <summary>
        /// Amounts are strings stored as given; nothing here parses them or checks TotalAmount
        /// against CashBack or Gratuity.
        /// </summary>
        public String TotalAmount { get; set; }

        public String CashBack { get; set; }

        public String Gratuity { get; set; }

        public ISO4217ActiveCurrency Currency { get; set; }
        public String TransactionReference { get; set; }

        public String MerchantCategoryCode { get; set; }
        /// <summary>
        /// The setter and SetSaleItems both store the result of CopySaleItems for the given value.
        /// </summary>
        public IReadOnlyList<RetailerSaleItem> SaleItems
        {
            get => _saleItems;
            set => _saleItems = CopySaleItems(value);
        }

        /// <summary>
        /// Initialised through CopySaleItems(null), so a fresh instance matches one whose SaleItems
        /// was set to null.
        /// </summary>
        private IReadOnlyList<RetailerSaleItem> _saleItems = CopySaleItems(null);

        public TransactionType TransactionType { get; set; }

        public CardAccountTypeCode AccountType { get; set; }

        public String MaskedPAN { get; set; }

        public String Pan { get; set; }

        public String ExpiryDate { get; set; }

        public String PostCode { get; set; }

        public String AddressLine { get; set; }

        public String Cvv2 { get; set; }

        public String Track1 { get; set; }

        public String Track2 { get; set; }

        public String Track3 { get; set; }

        public void SetTotalAmount(String value) { TotalAmount = value; }
        public void SetCashBack(String value) { CashBack = value; }
        public void SetGratuity(String value) { Gratuity = value; }
        public void SetCurrency(ISO4217ActiveCurrency value) { Currency = value; }
        public void SetTransactionReference(String value) { TransactionReference = value; }
        public void SetMerchantCategoryCode(String value) { MerchantCategoryCode = value; }
        /// <summary>
        /// Writes the field directly, using the same CopySaleItems call as the property setter.
        /// </summary>
        public void SetSaleItems(IEnumerable<RetailerSaleItem> values) { _saleItems = CopySaleItems(values); }
        public void SetTransactionType(TransactionType value) { TransactionType = value; }
        public void SetAccountType(CardAccountTypeCode value) { AccountType = value; }
        public void SetMaskedPAN(String value) { MaskedPAN = value; }
        public void SetPan(String value) { Pan = value; }
        public void SetExpiryDate(String value) { ExpiryDate = value; }
        public void SetPostCode(String value) { PostCode = value; }
        public void SetAddressLine(String value) { AddressLine = value; }
        public void SetCvv2(String value) { Cvv2 = value; }
        public void SetTrack1(String value) { Track1 = value; }
        public void SetTrack2(String value) { Track2 = value; }
        public void SetTrack3(String value) { Track3 = value; }

        /// <summary>
        /// Private, yet reachable from the nested Builder, because nested types can use their
        /// container's private members.
        /// </summary>
        private PreAuthParam Clone()
        {
            var copy = new PreAuthParam();
            // CopyTo handles the base-type members, and the members declared in this class are
            // then assigned one by one below. A new member here needs its own line, or Build
            // leaves it at its default.
            CopyTo(copy);
            copy.TotalAmount = TotalAmount;
            copy.CashBack = CashBack;
            copy.Gratuity = Gratuity;
            copy.Currency = Currency;
            copy.TransactionReference = TransactionReference;
            copy.MerchantCategoryCode = MerchantCategoryCode;
            // Runs CopySaleItems, then the property setter, which calls CopySaleItems again on
            // that result.
            copy.SaleItems = CopySaleItems(SaleItems);
            copy.TransactionType = TransactionType;
            copy.AccountType = AccountType;
            copy.MaskedPAN = MaskedPAN;
            copy.Pan = Pan;
            copy.ExpiryDate = ExpiryDate;
            copy.PostCode = PostCode;
            copy.AddressLine = AddressLine;
            copy.Cvv2 = Cvv2;
            copy.Track1 = Track1;
            copy.Track2 = Track2;
            copy.Track3 = Track3;
            return copy;
        }

        /// <summary>
        /// 一个构建PreAuthParam的参数对象的构建器类
        /// </summary>
        public sealed class Builder : BaseFinancialParamBuilder<Builder, PreAuthParam>
        {
            /// <summary>
            /// A build that never calls Currency therefore carries USD; calling Currency replaces
            /// it.
            /// </summary>
            public Builder()
            {
                // Mandatory attribute with default value
                Param.SetCurrency(ISO4217ActiveCurrency.USD);
            }

            /// <summary>
            /// 设置TotalAmount的值
            /// </summary>
            public Builder TotalAmount(String value)
            {
                Param.SetTotalAmount(value);
                return this;
            }

            /// <summary>
            /// 设置CashBack的值
            /// </summary>
            public Builder CashBack(String value)
            {
                Param.SetCashBack(value);
                return this;
            }

            /// <summary>
            /// 设置Gratuity的值
            /// </summary>
            public Builder Gratuity(String value)
            {
                Param.SetGratuity(value);
                return this;
            }

            /// <summary>
            /// 设置Currency的值
            /// </summary>
            public Builder Currency(ISO4217ActiveCurrency value)
            {
                Param.SetCurrency(value);
                return this;
            }

            /// <summary>
            /// 设置TransactionReference的值
            /// </summary>
            public Builder TransactionReference(String value)
            {
                Param.SetTransactionReference(value);
                return this;
            }

            /// <summary>
            /// 设置MerchantCategoryCode的值
            /// </summary>
            public Builder MerchantCategoryCode(String value)
            {
                // The merchant category code exists on this parameter type but not on
                // PaymentParam.
                Param.SetMerchantCategoryCode(value);
                return this;
            }

            /// <summary>
            /// 设置SaleItem的值
            /// </summary>
            public Builder AddSaleItem(IEnumerable<RetailerSaleItem> values)
            {
                // Each call replaces the whole sale-item list through SetSaleItems rather than
                // appending to it.
                Param.SetSaleItems(values);
                return this;
            }

            /// <summary>
            /// 设置TransactionType的值
            /// </summary>
            public Builder TransactionType(TransactionType value)
            {
                Param.SetTransactionType(value);
                return this;
            }

            /// <summary>
            /// 设置AccountType的值
            /// </summary>
            public Builder AccountType(CardAccountTypeCode value)
            {
                Param.SetAccountType(value);
                return this;
            }

            /// <summary>
            /// 设置MaskedPAN的值
            /// </summary>
            public Builder MaskedPAN(String value)
            {
                Param.SetMaskedPAN(value);
                return this;
            }

            /// <summary>
            /// 设置Pan的值
            /// </summary>
            public Builder Pan(String value)
            {
                // Pan and MaskedPAN are separate members; setting one neither fills nor checks the
                // other.
                Param.SetPan(value);
                return this;
            }

            /// <summary>
            /// 设置ExpiryDate的值
            /// </summary>
            public Builder ExpiryDate(String value)
            {
                Param.SetExpiryDate(value);
                return this;
            }

            /// <summary>
            /// 设置PostCode的值
            /// </summary>
            public Builder PostCode(String value)
            {
                Param.SetPostCode(value);
                return this;
            }

            /// <summary>
            /// 设置AddressLine的值
            /// </summary>
            public Builder AddressLine(String value)
            {
                Param.SetAddressLine(value);
                return this;
            }

            /// <summary>
            /// 设置Cvv2的值
            /// </summary>
            public Builder Cvv2(String value)
            {
                // Cvv2 and the track members are stored as plain strings, with no masking or
                // format check here.
                Param.SetCvv2(value);
                return this;
            }

            /// <summary>
            /// 设置Track1的值
            /// </summary>
            public Builder Track1(String value)
            {
                Param.SetTrack1(value);
                return this;
            }

            /// <summary>
            /// 设置Track2的值
            /// </summary>
            public Builder Track2(String value)
            {
                Param.SetTrack2(value);
                return this;
            }

            /// <summary>
            /// 设置Track3的值
            /// </summary>
            public Builder Track3(String value)
            {
                Param.SetTrack3(value);
                return this;
            }

            /// <summary>
            /// 构建一个PreAuthParam对象
            /// </summary>
            public PreAuthParam Build()
            {
                // 构建一份拷贝以防builder后续的设置有副作用
                return Param.Clone();
            }
        }
    }
}
