/*
 * Declares value-type records that mirror fixed-size native result blocks, so that marshaling can
 * copy them field by field between managed and unmanaged memory. None of the types has methods or
 * constructors. Each is only a layout, and the order, widths and kinds of its fields define that
 * layout. Most of the records open with the same run of identification and response text fields
 * and then add their own; stMessageStatusResult embeds six of the other records by value. Text
 * fields are fixed inline character buffers, and repeated items are fixed-length inline arrays,
 * each followed by an int.
 */
using System.Runtime.InteropServices;

namespace VeldaTec
{
    /// <summary>
    /// Unlike every other record here, this one has no response fields and mixes a flag in among
    /// its text buffers. C# gives a struct sequential layout unless told otherwise, so the field
    /// order here is the order in native memory.
    /// </summary>
    public struct stEventToNotifyParam
    {
        /// <summary>
        /// ByValTStr stores the text inline as a fixed 64-character buffer rather than as a
        /// pointer. When copied to native memory, a longer string is cut to 63 characters plus a
        /// terminating null, so a 70-character value arrives as its first 63 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string exchangeIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashierIdentification;
        /// <summary>
        /// I1 makes the bool a single byte. Without it the marshaler would use a four-byte Win32
        /// BOOL, and the offset of every later field would move.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool runInBackground;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string EventToNotify2Code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string eventTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string initiatingPartyIdentification;
    }
    /// <summary>
    /// This is the widest flat record: the shared response header, then transaction, merchant, card
    /// and amount details as text, then three fixed arrays, each followed by its count. Amounts
    /// such as totalAmount are strings, so any arithmetic on them needs explicit parsing.
    /// </summary>
    public struct stPaymentResult
    {
        /// <summary>
        /// The eight fields from here through issuerReferenceData repeat, with the same widths, at
        /// the start of every result record. The one exception is stMessageStatusResult, which
        /// inserts refusalReason after responseReason.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string exchangeIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashierIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string recipientPartyIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string response;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string responseReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authRspnReason;
        /// <summary>
        /// additionalResponseInformation gets 256 characters, four times the 64 used by most
        /// fields, so up to 255 characters survive the copy.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string additionalResponseInformation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string issuerReferenceData;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionReference;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionDateTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string totalAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string currency;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiTransactionIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string merchantIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string merchantIdentificationName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiIdentificationId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string maskedPAN;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cardDataEntryMode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cardBrand;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string expiryDate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string pan;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string invoiceNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string acquirerShortName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string gratuity;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiReconciliationIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string accountType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authorisationCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authorisationIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string aid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string additionalSaleData;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string tokenIdentification;
        /// <summary>
        /// endFlag is a second one-byte bool sitting between text buffers, so changing its
        /// marshaled size would shift requestedAmount and every field after it.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool endFlag;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string requestedAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authorisedAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cumulativeAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashback;
        /// <summary>
        /// iccRelatedData and additionalResponseInformation are the only two 256-character buffers
        /// in this record; all its other strings are 64.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string iccRelatedData;
        /// <summary>
        /// ByValArray embeds exactly eight PrintReceipt values inline. When native data is copied
        /// in, the managed array always has eight elements no matter how many were filled, so its
        /// Length is always 8.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public PrintReceipt[] printReceipts;
        /// <summary>
        /// receiptsNum follows the array as a four-byte int and is the only field shown beside it
        /// that can bound how many of the eight slots a reader walks. Only values from 0 through 8
        /// index within the array.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int receiptsNum;
        /// <summary>
        /// fees and valueAddedTax reuse the DetailedAmount layout, each with eight inline slots and
        /// its own count, so the two lists are filled and counted independently.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public DetailedAmount[] fees;
        [MarshalAs(UnmanagedType.I4)]
        public int feesNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public DetailedAmount[] valueAddedTax;
        [MarshalAs(UnmanagedType.I4)]
        public int vatNum;
    };
    /// <summary>
    /// This record shares the response header with the payment record but carries one
    /// currentBalance text field in place of transaction amounts. It has no arrays, ints or flags,
    /// so every field is a fixed text buffer.
    /// </summary>
    public struct stBalanceInquiryResult
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string exchangeIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashierIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string recipientPartyIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string response;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string responseReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authRspnReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string additionalResponseInformation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string issuerReferenceData;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionDateTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string currency;
        /// <summary>
        /// currentBalance is text paired with the currency field above; nothing here turns it into
        /// a number.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string currentBalance;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiTransactionIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string merchantIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string merchantIdentificationName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiIdentificationId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string maskedPAN;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cardBrand;
    };
    /// <summary>
    /// This record is the shared eight-field header plus one int count and nothing else.
    /// </summary>
    public struct stNFCTagResult
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string exchangeIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashierIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string recipientPartyIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string response;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string responseReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authRspnReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string additionalResponseInformation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string issuerReferenceData;
        /// <summary>
        /// detectCount comes after eight text buffers totalling 704 characters (seven of 64 and one
        /// of 256), so it starts right after them as a four-byte int.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int detectCount;
    }
    /// <summary>
    /// This record is like the text part of the payment record but has no transactionType, amounts,
    /// entry mode, arrays or flags. It ends with tokenIdentification, so its offsets differ from
    /// the payment record even where field names match.
    /// </summary>
    public struct stCardAuthenticationResult
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string exchangeIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashierIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string recipientPartyIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string response;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string responseReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authRspnReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string additionalResponseInformation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string issuerReferenceData;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionReference;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionDateTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiTransactionIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string merchantIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string merchantIdentificationName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiIdentificationId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string maskedPAN;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cardBrand;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string tokenIdentification;
    }
    /// <summary>
    /// After the shared header this record holds its output entries as an inline array followed by
    /// a count.
    /// </summary>
    public struct stDisplayResult
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string exchangeIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashierIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string recipientPartyIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string response;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string responseReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authRspnReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string additionalResponseInformation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string issuerReferenceData;
        /// <summary>
        /// This array has ten slots rather than the eight used by the receipt and amount arrays,
        /// and the managed array comes back with ten elements regardless.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public OutputResult[] outputResultList;
        /// <summary>
        /// outputResultListNum pairs with the ten slots; only 0 through 10 can index within the
        /// array.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int outputResultListNum;
    };
    /// <summary>
    /// This record joins its own status text fields with six complete result records embedded by
    /// value, so a single copy brings back all six, whichever one the status concerns. Its size is
    /// its own buffers plus the full size of each nested record.
    /// </summary>
    public struct stMessageStatusResult
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string exchangeIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashierIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string recipientPartyIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string response;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string responseReason;
        /// <summary>
        /// refusalReason sits between responseReason and authRspnReason, so from this field on the
        /// offsets differ from the header that the other records share.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string refusalReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authRspnReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string additionalResponseInformation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string issuerReferenceData;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string orgExchangeIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string initiatingPartyIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionResponse;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionResponseReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionAddInformation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string processStatus;
        /// <summary>
        /// The nested records carry no MarshalAs of their own. Each is marshaled inline with its
        /// own field attributes, in the order declared here, so reordering these six lines changes
        /// where the native side finds each one.
        /// </summary>
        public stPaymentResult paymentResult;
        public stReversalResult reversalResult;
        public stRefundResult refundResult;
        public stPreAuthResult preAuthResult;
        public stPreAuthCompletionResult preAuthCompletionResult;
        public stAuthorizationAdjustmentResult authAdjustmentResult;
    }
    /// <summary>
    /// This record repeats the payment record field for field through tokenIdentification. It then
    /// has no endFlag and no cashback, so requestedAmount and everything after it sit at different
    /// offsets, and the two types cannot be read through one layout.
    /// </summary>
    public struct stAuthorizationAdjustmentResult
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string exchangeIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashierIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string recipientPartyIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string response;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string responseReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authRspnReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string additionalResponseInformation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string issuerReferenceData;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionReference;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionDateTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string totalAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string currency;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiTransactionIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string merchantIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string merchantIdentificationName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiIdentificationId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string maskedPAN;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cardDataEntryMode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cardBrand;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string expiryDate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string pan;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string invoiceNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string acquirerShortName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string gratuity;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiReconciliationIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string accountType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authorisationCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authorisationIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string aid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string additionalSaleData;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string tokenIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string requestedAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authorisedAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cumulativeAmount;
        /// <summary>
        /// As in the payment record, iccRelatedData gets 256 characters, so up to 255 characters
        /// survive the copy.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string iccRelatedData;
        /// <summary>
        /// This is the same eight-slot receipt array and count as in the payment record, but the
        /// fields dropped earlier mean it starts at a different offset.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public PrintReceipt[] printReceipts;
        [MarshalAs(UnmanagedType.I4)]
        public int receiptsNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public DetailedAmount[] fees;
        [MarshalAs(UnmanagedType.I4)]
        public int feesNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public DetailedAmount[] valueAddedTax;
        [MarshalAs(UnmanagedType.I4)]
        public int vatNum;
    }
    /// <summary>
    /// This record matches the adjustment record through tokenIdentification but has no requested,
    /// authorised or cumulative amounts. It goes straight to iccRelatedData and the three arrays
    /// with their counts.
    /// </summary>
    public struct stReversalResult
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string exchangeIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashierIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string recipientPartyIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string response;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string responseReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authRspnReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string additionalResponseInformation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string issuerReferenceData;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionReference;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionDateTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string totalAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string currency;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiTransactionIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string merchantIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string merchantIdentificationName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiIdentificationId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string maskedPAN;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cardDataEntryMode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cardBrand;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string expiryDate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string pan;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string invoiceNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string acquirerShortName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string gratuity;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiReconciliationIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string accountType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authorisationCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authorisationIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string aid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string additionalSaleData;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string tokenIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string iccRelatedData;
        /// <summary>
        /// These arrays keep the same fixed slot counts as the other records, so up to eight
        /// receipts, eight fees and eight tax entries can be carried, each bounded by the int that
        /// follows it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public PrintReceipt[] printReceipts;
        [MarshalAs(UnmanagedType.I4)]
        public int receiptsNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public DetailedAmount[] fees;
        [MarshalAs(UnmanagedType.I4)]
        public int feesNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public DetailedAmount[] valueAddedTax;
        [MarshalAs(UnmanagedType.I4)]
        public int vatNum;
    }
    /// <summary>
    /// This record is the shared header followed by one very large text buffer.
    /// </summary>
    public struct stTransmissionResult
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string exchangeIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashierIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string recipientPartyIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string response;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string responseReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authRspnReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string additionalResponseInformation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string issuerReferenceData;
        /// <summary>
        /// receivedMessage holds up to 10240 characters inline, 40 times the widest field elsewhere
        /// in this file. Longer text is cut to 10239 characters plus the null, and the whole buffer
        /// is part of every copy of this struct, however little it holds.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10240)]
        public string receivedMessage;
    }
}
