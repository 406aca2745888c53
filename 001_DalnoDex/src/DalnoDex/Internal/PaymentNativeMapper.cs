/*
 * Converts a native payment result into the public PaymentResult. Scalar fields are copied
 * directly. The response is mapped through ResponseCodeMapper, coded fields through
 * FinancialProtocolCode.FromProtocol, and ICC data through BinaryDataMapper. The native receipt,
 * fee and tax arrays each come with a separate count, and MapReceipts and MapAmounts reconcile
 * that count with the array to build read-only lists.
 */
using System.Collections.Generic;

namespace DalnoDex.Internal
{
    internal static class PaymentNativeMapper
    {
        /// <summary>
        /// Coded fields such as the transaction type, currency, entry mode and account type are
        /// parsed from their protocol strings into enums. The native Cashback is renamed to
        /// Cashback on the public type.
        /// </summary>
        internal static PaymentResult ToPublicResult(PaymentNativeResult value)
        {
            // Each list is built from its array and count pair, so a count that disagrees with the
            // array cannot index past what the mapper allows.
            return new PaymentResult
            {
                ExchangeIdentification = value.ExchangeIdentification,
                CashierIdentification = value.CashierIdentification,
                RecipientPartyIdentification = value.RecipientPartyIdentification,
                Response = ResponseCodeMapper.FromProtocol(value.Response),
                ResponseReason = value.ResponseReason,
                AuthRspnReason = value.AuthRspnReason,
                AdditionalResponseInformation = value.AdditionalResponseInformation,
                IssuerReferenceData = value.IssuerReferenceData,
                TransactionReference = value.TransactionReference,
                TransactionType = FinancialProtocolCode.FromProtocol<TransactionType>(value.TransactionType),
                TransactionDateTime = value.TransactionDateTime,
                TotalAmount = value.TotalAmount,
                Currency = FinancialProtocolCode.FromProtocol<ISO4217ActiveCurrency>(value.Currency),
                PoiTransactionIdentification = value.PoiTransactionIdentification,
                MerchantIdentification = value.MerchantIdentification,
                MerchantIdentificationName = value.MerchantIdentificationName,
                PoiIdentificationId = value.PoiIdentificationId,
                MaskedPAN = value.MaskedPan,
                CardDataEntryMode = FinancialProtocolCode.FromProtocol<CardDataReadingCode>(value.CardDataEntryMode),
                CardBrand = value.CardBrand,
                ExpiryDate = value.ExpiryDate,
                Pan = value.Pan,
                InvoiceNumber = value.InvoiceNumber,
                AcquirerShortName = value.AcquirerShortName,
                Gratuity = value.Gratuity,
                PoiReconciliationIdentification = value.PoiReconciliationIdentification,
                AccountType = FinancialProtocolCode.FromProtocol<CardAccountTypeCode>(value.AccountType),
                AuthorisationCode = value.AuthorisationCode,
                AuthorisationIdentification = value.AuthorisationIdentification,
                Aid = value.Aid,
                AdditionalSaleData = value.AdditionalSaleData,
                TokenIdentification = value.TokenIdentification,
                IccRelatedData = BinaryDataMapper.FromProtocol(value.IccRelatedData),
                EndFlag = value.EndFlag,
                RequestedAmount = value.RequestedAmount,
                AuthorisedAmount = value.AuthorisedAmount,
                CumulativeAmount = value.CumulativeAmount,
                Cashback = value.CashBack,
                PrintReceipts = MapReceipts(value.PrintReceipts, value.ReceiptsCount),
                Fees = MapAmounts(value.Fees, value.FeesCount),
                ValueAddedTax = MapAmounts(value.ValueAddedTax, value.ValueAddedTaxCount)
            };
        }

        /// <summary>
        /// The returned list is read-only and holds at most eight receipts.
        /// </summary>
        private static IReadOnlyList<PrintReceipt> MapReceipts(
            PaymentNativePrintReceipt[] values,
            int count)
        {
            var result = new List<PrintReceipt>();
            // The count is clamped to the range from zero to the smaller of the array length and
            // 8. For example, an array of 10 with count 12 gives 8, count −3 gives 0, and a null
            // array gives 0 whatever the count.
            var safeCount = values == null ? 0 : System.Math.Min(values.Length, 8);
            safeCount = System.Math.Min(System.Math.Max(count, 0), safeCount);
            for (var i = 0; i < safeCount; i++)
            {
                result.Add(new PrintReceipt(
                    values[i].DocumentQualifier,
                    values[i].Format,
                    values[i].Content));
            }
            return result.AsReadOnly();
        }

        private static IReadOnlyList<DetailedAmount> MapAmounts(
            PaymentNativeDetailedAmount[] values,
            int count)
        {
            // Same clamping as MapReceipts. A four-entry array with count 6 yields four amounts,
            // each built from its amount and label.
            var result = new List<DetailedAmount>();
            var safeCount = values == null ? 0 : System.Math.Min(values.Length, 8);
            safeCount = System.Math.Min(System.Math.Max(count, 0), safeCount);
            for (var i = 0; i < safeCount; i++)
            {
                result.Add(new DetailedAmount(values[i].Amount, values[i].Label));
            }
            return result.AsReadOnly();
        }
    }
}
