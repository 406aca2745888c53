/*
 * Mirrors a native payment result record made mostly of fixed-width text buffers, plus one
 * single-byte flag and three inline arrays of eight entries, each followed by an int count. The
 * struct gets the default sequential layout and ANSI string marshalling. Each field's position and
 * SizeConst therefore fixes the native byte offsets, and inserting, reordering or resizing any
 * field shifts all the fields after it.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    internal struct PaymentNativeResult
    {
        /// <summary>
        /// Each ByValTStr buffer holds at most SizeConst-1 characters plus a terminator, and longer
        /// strings are truncated when marshalled to native.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string ExchangeIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string CashierIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string RecipientPartyIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string Response;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string ResponseReason;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string AuthRspnReason;

        /// <summary>
        /// One of two 256-wide buffers; the other text fields are 64.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal string AdditionalResponseInformation;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string IssuerReferenceData;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string TransactionReference;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string TransactionType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string TransactionDateTime;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string TotalAmount;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string Currency;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string PoiTransactionIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string MerchantIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string MerchantIdentificationName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string PoiIdentificationId;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string MaskedPan;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string CardDataEntryMode;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string CardBrand;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string ExpiryDate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string Pan;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string InvoiceNumber;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string AcquirerShortName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string Gratuity;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string PoiReconciliationIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string AccountType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string AuthorisationCode;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string AuthorisationIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string Aid;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string AdditionalSaleData;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string TokenIdentification;

        /// <summary>
        /// I1 makes this a one-byte bool; without it the marshaller would use a four-byte Win32
        /// BOOL and misalign every following field.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        internal bool EndFlag;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string RequestedAmount;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string AuthorisedAmount;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string CumulativeAmount;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string CashBack;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal string IccRelatedData;

        /// <summary>
        /// ByValArray embeds eight receipt structs inline, and a managed array shorter than eight
        /// fails to marshal. Each receipt is three 64-character buffers, so 192 chars, and eight
        /// take 1536 bytes under ANSI.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal PaymentNativePrintReceipt[] PrintReceipts;

        /// <summary>
        /// A separate int after the array; nothing here keeps it within 0 to 8, so bound it by the
        /// array length before indexing.
        /// </summary>
        internal int ReceiptsCount;

        /// <summary>
        /// Same eight-slot inline shape as PrintReceipts, with its count after it; the fee and tax
        /// arrays share one element type.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal PaymentNativeDetailedAmount[] Fees;

        internal int FeesCount;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal PaymentNativeDetailedAmount[] ValueAddedTax;

        /// <summary>
        /// This count is the last field, so it ends the marshalled layout, and Marshal.SizeOf of
        /// this struct must match the native record's size.
        /// </summary>
        internal int ValueAddedTaxCount;
    }
}
