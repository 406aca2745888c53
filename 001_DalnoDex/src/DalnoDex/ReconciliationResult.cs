/*
 * Defines the data a reconciliation returns. A ReconciliationResult holds a list of
 * TransTotalsSet. Each set names its brand, acquirer, POI, sale and shift and holds a list of
 * TransTotals, each with a count, an amount string, and fee and tax lists. Setters are internal,
 * so code outside this assembly can only read these values.
 */
using System.Collections.Generic;

namespace DalnoDex
{
    public sealed class TransTotals
    {
        /// <summary>
        /// A long count held next to a string amount; nothing here checks one against the other.
        /// </summary>
        public long TotalNum { get; internal set; }

        public string TotalAmount { get; internal set; }

        public IReadOnlyList<DetailedAmount> Fees { get; internal set; }

        public IReadOnlyList<DetailedAmount> ValueAddedTax { get; internal set; }
    }

    public sealed class TransTotalsSet
    {
        public string Brand { get; internal set; }

        public string AcquirerIdentification { get; internal set; }

        public string PoiIdentification { get; internal set; }

        public string SaleIdentification { get; internal set; }

        public string ShiftNumber { get; internal set; }

        public IReadOnlyList<TransTotals> TransactionTotals { get; internal set; }
    }

    public sealed class ReconciliationResult : BaseRetailerResult
    {
        public string PoiReconciliationIdentification { get; internal set; }

        public string MerchantIdentification { get; internal set; }

        public string MerchantIdentificationName { get; internal set; }

        public string PoiIdentificationId { get; internal set; }

        public string ShiftNumber { get; internal set; }

        public string InvoiceNumber { get; internal set; }

        public string TransactionDateTime { get; internal set; }

        public string TransactionReference { get; internal set; }

        /// <summary>
        /// Holds the per-set totals described by TransTotalsSet; each set holds its own list of
        /// TransTotals.
        /// </summary>
        public IReadOnlyList<TransTotalsSet> TransTotalsSets { get; internal set; }
    }
}
