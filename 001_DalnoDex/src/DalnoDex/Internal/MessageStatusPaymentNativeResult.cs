/*
 * Native payment result carried inside the message-status reply. Identification, response, card
 * and amount fields are all fixed-width text, mostly 64 characters, with 256 for additional
 * response information and ICC data. Three repeating groups, receipts, fees and value-added tax,
 * are each a fixed eight-element inline array followed by a four-byte count field. Because the
 * struct is laid out sequentially, each field's position depends on every field before it.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    struct MessageStatusPaymentNativeResult
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String exchangeIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String cashierIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String recipientPartyIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String response;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String responseReason;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String authRspnReason;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String additionalResponseInformation;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String issuerReferenceData;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String transactionReference;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String transactionType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String transactionDateTime;

        /// <summary>
        /// Amounts are carried as text of up to 63 characters, not as numbers.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String totalAmount;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String currency;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String poiTransactionIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String merchantIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String merchantIdentificationName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String poiIdentificationId;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String maskedPAN;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String cardDataEntryMode;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String cardBrand;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String expiryDate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String pan;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String invoiceNumber;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String acquirerShortName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String gratuity;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String poiReconciliationIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String accountType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String authorisationCode;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String authorisationIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String aid;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String additionalSaleData;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String tokenIdentification;

        /// <summary>
        /// Marshalled as one byte to match a native bool.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public Boolean endFlag;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String requestedAmount;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String authorisedAmount;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String cumulativeAmount;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String cashback;

        /// <summary>
        /// 256 slots for ICC related data, so at most 255 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String iccRelatedData;

        /// <summary>
        /// Always marshalled as eight inline receipt structs whatever receiptsNum holds, and each
        /// struct has three 64-character fields, so this block alone spans 1,536 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public FinancialNativePrintReceipt[] printReceipts;

        /// <summary>
        /// Four-byte count placed after the receipt array; the array is always eight long, so a
        /// count above eight has no matching slots.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 receiptsNum;

        /// <summary>
        /// Fees and value-added tax reuse the label-and-amount pair: eight inline entries of two
        /// 16-character buffers each, which makes 256 characters per array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public FinancialNativeDetailedAmount[] fees;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 feesNum;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public FinancialNativeDetailedAmount[] valueAddedTax;

        /// <summary>
        /// This is the last field, so a field added after it leaves earlier offsets unchanged but
        /// still changes the struct size that the native side must agree on.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 vatNum;
    }
}
