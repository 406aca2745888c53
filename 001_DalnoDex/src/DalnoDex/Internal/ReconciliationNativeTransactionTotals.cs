/*
 * Declares the managed mirrors of the nested native totals structs. A totals set embeds five
 * totals records, and each record embeds two arrays of eight detailed amounts, each array followed
 * by an int. All members are fixed-size, so field order and SizeConst values define the native
 * layout.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    /// <summary>
    /// Native struct for storing reconciliation transaction totals.
    /// </summary>
    internal struct ReconciliationNativeTransactionTotals
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string totalAmount;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string totalNum;


        /// <summary>
        /// Inline array of eight elements, so the managed array always has length 8 after
        /// marshaling, independent of feesNum.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public FinancialNativeDetailedAmount[] fees;

        [MarshalAs(UnmanagedType.I4)]
        public int feesNum;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public FinancialNativeDetailedAmount[] valueAddedTax;

        [MarshalAs(UnmanagedType.I4)]
        public int vatNum;
    }

    /// <summary>
    /// Native struct for storing reconciliation transaction total set.
    /// </summary>
    internal struct ReconciliationNativeTransactionTotalsSet
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string brand;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string acquirerIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string saleIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string shiftNumber;


        /// <summary>
        /// Five totals records are embedded inline, each holding its own fee and tax arrays, so
        /// changing any SizeConst in this chain moves every later offset.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public ReconciliationNativeTransactionTotals[] transTotals;

        [MarshalAs(UnmanagedType.I4)]
        public int transTotalsNum;
    }
}
