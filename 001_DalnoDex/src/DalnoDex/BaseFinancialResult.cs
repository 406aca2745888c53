/*
 * Read-only view of a financial transaction's outcome as reported by the POI: references, amounts,
 * currency, merchant and terminal identifiers, card and authorisation data, receipts, fees and
 * tax. Every property has an internal setter, so code outside the assembly can only read the
 * values that the library fills in after construction. PaymentResult and BasePreAuthResult build
 * on it with their own amount members.
 */
using System.Collections.Generic;

namespace DalnoDex
{
    /// <summary>
    /// Defines the response from a POI system to the Service layer as the result of a financial transaction.
    /// </summary>
    public abstract class BaseFinancialResult : BaseRetailerResult
    {
        public string TransactionReference { get; internal set; }

        public TransactionType TransactionType { get; internal set; }

        public string TransactionDateTime { get; internal set; }

        /// <summary>
        /// Amounts such as TotalAmount and Gratuity are kept as strings; this class neither parses
        /// nor checks their format.
        /// </summary>
        public string TotalAmount { get; internal set; }

        public ISO4217ActiveCurrency Currency { get; internal set; }

        public string PoiTransactionIdentification { get; internal set; }

        public string MerchantIdentification { get; internal set; }

        public string MerchantIdentificationName { get; internal set; }

        public string PoiIdentificationId { get; internal set; }

        public string MaskedPAN { get; internal set; }

        public CardDataReadingCode CardDataEntryMode { get; internal set; }

        public string CardBrand { get; internal set; }

        public string ExpiryDate { get; internal set; }

        public string Pan { get; internal set; }

        public string InvoiceNumber { get; internal set; }

        public string AcquirerShortName { get; internal set; }

        public string Gratuity { get; internal set; }

        public string PoiReconciliationIdentification { get; internal set; }

        /// <summary>
        /// 信用卡选择账户类型 -SAV: saving
        /// -CHQ:cheque
        /// -CRD:credit
        /// </summary>
        public CardAccountTypeCode AccountType { get; internal set; }

        public string AuthorisationCode { get; internal set; }

        public string AuthorisationIdentification { get; internal set; }

        public string Aid { get; internal set; }

        public string AdditionalSaleData { get; internal set; }

        public string TokenIdentification { get; internal set; }

        public byte[] IccRelatedData { get; internal set; }

        public IReadOnlyList<PrintReceipt> PrintReceipts { get; internal set; }

        public IReadOnlyList<DetailedAmount> Fees { get; internal set; }

        public IReadOnlyList<DetailedAmount> ValueAddedTax { get; internal set; }

        /// <summary>
        /// Empty and protected: only derived result types create instances, and the properties are
        /// assigned afterwards through the internal setters.
        /// </summary>
        protected BaseFinancialResult()
        {
        }
    }
}
