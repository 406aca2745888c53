/*
 * Holds the inputs for a payment request: account type, requested and total amounts, cashback,
 * gratuity, currency, sale items, transaction type and card data such as PAN, expiry, tracks and
 * CVV2, on top of the members inherited from BaseFinancialParam. Each member can be set through
 * its public property or a matching Set method. For SaleItems both routes pass the values through
 * CopySaleItems, while every other member declared here is assigned as given. The nested Builder
 * fills one private instance and Build hands out a Clone of it, so the builder can still be
 * changed after a build.
 */
using System;
using System.Collections.Generic;

namespace DalnoDex
{
    /// <summary>
    /// 负载消费的参数类，由Service层向POI做出
    /// </summary>
    public sealed class PaymentParam : BaseFinancialParam
    {
        public CardAccountTypeCode AccountType { get; set; }

        /// <summary>
        /// Amounts are strings and are stored as given; this class does no parsing, range check or
        /// currency check on them.
        /// </summary>
        public String RequestedAmount { get; set; }

        public String TotalAmount { get; set; }

        public String TransactionReference { get; set; }

        public String CashBack { get; set; }

        public String Gratuity { get; set; }

        public ISO4217ActiveCurrency Currency { get; set; }

        /// <summary>
        /// Both this setter and SetSaleItems store whatever CopySaleItems returns for the given
        /// value.
        /// </summary>
        public IReadOnlyList<RetailerSaleItem> SaleItems
        {
            get => _saleItems;
            set => _saleItems = CopySaleItems(value);
        }

        /// <summary>
        /// Starts from CopySaleItems(null), so an untouched instance holds the same value as one
        /// whose SaleItems was set to null.
        /// </summary>
        private IReadOnlyList<RetailerSaleItem> _saleItems = CopySaleItems(null);

        public TransactionType TransactionType { get; set; }

        public String MaskedPAN { get; set; }

        public String ExpiryDate { get; set; }

        public String PostCode { get; set; }

        public String AddressLine { get; set; }

        public String Cvv2 { get; set; }

        public String Track1 { get; set; }

        public String Track2 { get; set; }

        public String Track3 { get; set; }

        public String Pan { get; set; }

        /// <summary>
        /// Each Set method only assigns its property, so calling it has the same effect as using
        /// the property setter; the Builder goes through these methods.
        /// </summary>
        public void SetAccountType(CardAccountTypeCode value) { AccountType = value; }
        public void SetRequestedAmount(String value) { RequestedAmount = value; }
        public void SetTotalAmount(String value) { TotalAmount = value; }
        public void SetTransactionReference(String value) { TransactionReference = value; }
        public void SetCashBack(String value) { CashBack = value; }
        public void SetGratuity(String value) { Gratuity = value; }
        public void SetCurrency(ISO4217ActiveCurrency value) { Currency = value; }
        /// <summary>
        /// Writes the backing field directly, but through the same CopySaleItems call as the
        /// property setter, so both routes agree.
        /// </summary>
        public void SetSaleItems(IEnumerable<RetailerSaleItem> values) { _saleItems = CopySaleItems(values); }
        public void SetTransactionType(TransactionType value) { TransactionType = value; }
        public void SetMaskedPAN(String value) { MaskedPAN = value; }
        public void SetExpiryDate(String value) { ExpiryDate = value; }
        public void SetPostCode(String value) { PostCode = value; }
        public void SetAddressLine(String value) { AddressLine = value; }
        public void SetCvv2(String value) { Cvv2 = value; }
        public void SetTrack1(String value) { Track1 = value; }
        public void SetTrack2(String value) { Track2 = value; }
        public void SetTrack3(String value) { Track3 = value; }
        public void SetPan(String value) { Pan = value; }

        /// <summary>
        /// 复制一份Param对象
        /// </summary>
        internal PaymentParam Clone()
        {
            // Names every member, including the inherited ones, instead of calling a shared base
            // copy step. Any member left out of this initializer keeps its default on the built
            // object, so a new property must be added here. Strings, flags and enums are assigned
            // as they are. ValueAddedTax, Fees, ReceiptConstruct, MobilePhone and SaleItems go
            // through their Copy helpers, and SaleItems then passes through its setter's
            // CopySaleItems call as well.
            return new PaymentParam
            {
                CashierIdentification = CashierIdentification,
                RunInBackground = RunInBackground,
                ValueAddedTax = CopyDetailedAmounts(ValueAddedTax),
                Fees = CopyDetailedAmounts(Fees),
                AdditionalSaleData = AdditionalSaleData,
                AdditionalSaleData1 = AdditionalSaleData1,
                AdditionalSaleData2 = AdditionalSaleData2,
                CardBrand = CardBrand,
                CardDataEntryMode = CardDataEntryMode,
                ForceOnlineFlag = ForceOnlineFlag,
                PartialApproval = PartialApproval,
                ReceiptConstruct = CopyReceiptConstruct(ReceiptConstruct),
                MobilePhone = CopyStrings(MobilePhone),
                EmailAddress = EmailAddress,
                MerchantIdentification = MerchantIdentification,
                MerchantIdentificationName = MerchantIdentificationName,
                PoiIdentificationId = PoiIdentificationId,
                TokenIdentification = TokenIdentification,
                RequiredESignFlag = RequiredESignFlag,
                AttendanceContext = AttendanceContext,
                AccountType = AccountType,
                RequestedAmount = RequestedAmount,
                TotalAmount = TotalAmount,
                TransactionReference = TransactionReference,
                CashBack = CashBack,
                Gratuity = Gratuity,
                Currency = Currency,
                SaleItems = CopySaleItems(SaleItems),
                TransactionType = TransactionType,
                MaskedPAN = MaskedPAN,
                ExpiryDate = ExpiryDate,
                PostCode = PostCode,
                AddressLine = AddressLine,
                Cvv2 = Cvv2,
                Track1 = Track1,
                Track2 = Track2,
                Track3 = Track3,
                Pan = Pan,
            };
        }

        /// <summary>
        /// 一个构建消费的参数对象的构建器类，筛选了构建消费服务中不需要用到的接口
        /// </summary>
        public sealed class Builder
        {
            /// <summary>
            /// Unlike PreAuthParam.Builder, this builder has no base builder class and owns its
            /// instance directly. The instance stays with the builder, and each Build returns a
            /// separate Clone of it.
            /// </summary>
            private readonly PaymentParam _param = new PaymentParam();
            /// <summary>
            /// 设置CashierIdentification的值
            /// </summary>
            public Builder CashierIdentification(String value)
            {
                // Inherited setters such as SetCashierIdentification come from the base parameter
                // type; this builder only forwards to them and returns itself for chaining.
                _param.SetCashierIdentification(value);
                return this;
            }

            /// <summary>
            /// 设置RunInBackground的值
            /// </summary>
            public Builder RunInBackground(Boolean value)
            {
                _param.SetRunInBackground(value);
                return this;
            }

            /// <summary>
            /// 设置ValueAddedTax的值
            /// </summary>
            public Builder ValueAddedTax(IEnumerable<DetailedAmount> values)
            {
                // The sequence goes to SetValueAddedTax on the base type, and Clone later passes
                // the stored list through CopyDetailedAmounts.
                _param.SetValueAddedTax(values);
                return this;
            }

            /// <summary>
            /// 设置Fees的值
            /// </summary>
            public Builder Fees(IEnumerable<DetailedAmount> values)
            {
                // Follows the same path as ValueAddedTax: the base setter stores it, then
                // CopyDetailedAmounts copies it in Clone.
                _param.SetFees(values);
                return this;
            }

            /// <summary>
            /// 设置AdditionalSaleData的值
            /// </summary>
            public Builder AdditionalSaleData(String value)
            {
                _param.SetAdditionalSaleData(value);
                return this;
            }

            /// <summary>
            /// 设置AdditionalSaleData1的值
            /// </summary>
            public Builder AdditionalSaleData1(String value)
            {
                _param.SetAdditionalSaleData1(value);
                return this;
            }

            /// <summary>
            /// 设置AdditionalSaleData2的值
            /// </summary>
            public Builder AdditionalSaleData2(String value)
            {
                _param.SetAdditionalSaleData2(value);
                return this;
            }

            /// <summary>
            /// 设置CardBrand的值
            /// </summary>
            public Builder CardBrand(String value)
            {
                _param.SetCardBrand(value);
                return this;
            }

            /// <summary>
            /// 设置CardDataEntryMode的值
            /// </summary>
            public Builder CardDataEntryMode(CardDataReadingCode value)
            {
                _param.SetCardDataEntryMode(value);
                return this;
            }

            /// <summary>
            /// 设置ForceOnlineFlag的值
            /// </summary>
            public Builder ForceOnlineFlag(Boolean value)
            {
                _param.SetForceOnlineFlag(value);
                return this;
            }

            /// <summary>
            /// 设置PartialApproval的值
            /// </summary>
            public Builder PartialApproval(Boolean value)
            {
                _param.SetPartialApproval(value);
                return this;
            }

            /// <summary>
            /// 设置ReceiptConstruct的值
            /// </summary>
            public Builder ReceiptConstruct(IEnumerable<MsgDisplayCapabilities> values)
            {
                // Clone copies ReceiptConstruct through CopyReceiptConstruct.
                _param.SetReceiptConstruct(values);
                return this;
            }

            /// <summary>
            /// 设置MobilePhone的值
            /// </summary>
            public Builder MobilePhone(IEnumerable<String> values)
            {
                // Takes a sequence of strings, which Clone copies through CopyStrings;
                // EmailAddress, by contrast, is a single string.
                _param.SetMobilePhone(values);
                return this;
            }

            /// <summary>
            /// 设置EmailAddress的值
            /// </summary>
            public Builder EmailAddress(String value)
            {
                _param.SetEmailAddress(value);
                return this;
            }

            /// <summary>
            /// 设置MerchantIdentification的值
            /// </summary>
            public Builder MerchantIdentification(String value)
            {
                _param.SetMerchantIdentification(value);
                return this;
            }

            /// <summary>
            /// 设置MerchantIdentificationName的值
            /// </summary>
            public Builder MerchantIdentificationName(String value)
            {
                _param.SetMerchantIdentificationName(value);
                return this;
            }

            /// <summary>
            /// 设置PoiIdentificationId的值
            /// </summary>
            public Builder PoiIdentificationId(String value)
            {
                _param.SetPoiIdentificationId(value);
                return this;
            }

            /// <summary>
            /// 设置TokenIdentification的值
            /// </summary>
            public Builder TokenIdentification(String value)
            {
                _param.SetTokenIdentification(value);
                return this;
            }

            /// <summary>
            /// 设置RequiredESignFlag的值
            /// </summary>
            public Builder RequiredESignFlag(Boolean value)
            {
                _param.SetRequiredESignFlag(value);
                return this;
            }

            /// <summary>
            /// 设置AttendanceContext的值
            /// </summary>
            public Builder AttendanceContext(AttendanceContextCode value)
            {
                _param.SetAttendanceContext(value);
                return this;
            }

            /// <summary>
            /// 设置AccountType的值
            /// </summary>
            public Builder AccountType(CardAccountTypeCode value)
            {
                _param.SetAccountType(value);
                return this;
            }

            /// <summary>
            /// 设置RequestedAmount的值
            /// </summary>
            public Builder RequestedAmount(String value)
            {
                // RequestedAmount and TotalAmount are set independently; neither method checks one
                // against the other.
                _param.SetRequestedAmount(value);
                return this;
            }

            /// <summary>
            /// 设置TotalAmount的值
            /// </summary>
            public Builder TotalAmount(String value)
            {
                _param.SetTotalAmount(value);
                return this;
            }

            /// <summary>
            /// 设置TransactionReference的值
            /// </summary>
            public Builder TransactionReference(String value)
            {
                _param.SetTransactionReference(value);
                return this;
            }

            /// <summary>
            /// 设置CashBack的值
            /// </summary>
            public Builder CashBack(String value)
            {
                _param.SetCashBack(value);
                return this;
            }

            /// <summary>
            /// 设置Gratuity的值
            /// </summary>
            public Builder Gratuity(String value)
            {
                _param.SetGratuity(value);
                return this;
            }

            /// <summary>
            /// 设置Currency的值
            /// </summary>
            public Builder Currency(ISO4217ActiveCurrency value)
            {
                // This builder sets no default, so a build without a Currency call carries the
                // enum's default value; PreAuthParam.Builder starts from USD instead.
                _param.SetCurrency(value);
                return this;
            }

            /// <summary>
            /// 设置SaleItems的值
            /// </summary>
            public Builder AddSaleItem(IEnumerable<RetailerSaleItem> values)
            {
                // Each call replaces the whole sale-item list with the given items through
                // SetSaleItems; items from an earlier call are not kept.
                _param.SetSaleItems(values);
                return this;
            }

            /// <summary>
            /// 设置TransactionType的值
            /// </summary>
            public Builder TransactionType(TransactionType value)
            {
                _param.SetTransactionType(value);
                return this;
            }

            /// <summary>
            /// 设置MaskedPAN的值
            /// </summary>
            public Builder MaskedPAN(String value)
            {
                _param.SetMaskedPAN(value);
                return this;
            }

            /// <summary>
            /// 设置ExpiryDate的值
            /// </summary>
            public Builder ExpiryDate(String value)
            {
                _param.SetExpiryDate(value);
                return this;
            }

            /// <summary>
            /// 设置PostCode的值
            /// </summary>
            public Builder PostCode(String value)
            {
                _param.SetPostCode(value);
                return this;
            }

            /// <summary>
            /// 设置AddressLine的值
            /// </summary>
            public Builder AddressLine(String value)
            {
                _param.SetAddressLine(value);
                return this;
            }

            /// <summary>
            /// 设置Cvv2的值
            /// </summary>
            public Builder Cvv2(String value)
            {
                // Cvv2 and the Track1 to Track3 setters store card data as plain strings, with no
                // masking or format check in this class.
                _param.SetCvv2(value);
                return this;
            }

            /// <summary>
            /// 设置Track1的值
            /// </summary>
            public Builder Track1(String value)
            {
                _param.SetTrack1(value);
                return this;
            }

            /// <summary>
            /// 设置Track2的值
            /// </summary>
            public Builder Track2(String value)
            {
                _param.SetTrack2(value);
                return this;
            }

            /// <summary>
            /// 设置Track3的值
            /// </summary>
            public Builder Track3(String value)
            {
                _param.SetTrack3(value);
                return this;
            }

            /// <summary>
            /// 设置Pan的值
            /// </summary>
            public Builder Pan(String value)
            {
                // Pan is stored separately from MaskedPAN, and Clone copies both unchanged.
                _param.SetPan(value);
                return this;
            }

            /// <summary>
            /// 构建一个PaymentParam对象
            /// </summary>
            public PaymentParam Build()
            {
                // 构建一份拷贝以防builder后续的设置有副作用
                return _param.Clone();
            }
        }
    }
}
