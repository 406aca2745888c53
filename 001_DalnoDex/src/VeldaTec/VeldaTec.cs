/*
 * Declares the fixed-size result records that the native terminal library fills in for
 * pre-authorisation, pre-authorisation completion, receipt printing, reconciliation and refund.
 * Each struct is a flat sequence of inline text buffers followed, in most cases, by fixed arrays
 * of nested records, with an int after each array. The marshaller copies native memory into these
 * fields in declaration order, so the order, the SizeConst values and the marshalling types
 * together form a binary contract with the native side. Every text field, amounts included,
 * arrives as a string, and callers must parse any numbers themselves.
 */
using System.Runtime.InteropServices;

namespace VeldaTec
{
    //Result structures
    public struct stPreAuthCompletionResult
    {
        /// <summary>
        /// The struct has no StructLayout attribute, so C# gives it sequential layout with the
        /// default Ansi character set. Each ByValTStr field is therefore an inline buffer of its
        /// SizeConst, 64 bytes or 256 for additionalResponseInformation and iccRelatedData, not a
        /// pointer. Reading from native memory stops at the first null byte. Writing back
        /// truncates text to one character less than the buffer. Reordering, inserting or resizing any
        /// field shifts the offsets of every field after it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string exchangeIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashierIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string recipientPartyIdentification;
        /// <summary>
        /// The response and reason fields are plain text copied as they arrive. Nothing here maps
        /// them to codes or checks them, so callers must compare the strings themselves.
        /// </summary>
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
        /// <summary>
        /// Amounts are kept as text exactly as the native side wrote them, with no numeric
        /// conversion. Parsing, scale and culture handling are left to the caller.
        /// </summary>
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
        /// <summary>
        /// The masked and unmasked card number fields each take their own 64-byte slot, and nothing
        /// in this type blanks either one.
        /// </summary>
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
        /// <summary>
        /// This is the 34th text field; iccRelatedData follows it, so the first array below starts
        /// at byte offset 33 × 64 + 256 + 256 = 2624. That offset holds only if every earlier
        /// field keeps its size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authorisedAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string iccRelatedData;
        
        /// <summary>
        /// ByValArray embeds exactly eight PrintReceipt records inline. When the struct is read
        /// from native memory, the managed array always gets eight elements, however many the
        /// native side actually used.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] // MAX_RECEIPTS = 8
        public PrintReceipt[] printReceipts;
        /// <summary>
        /// The I4 marshalling matches the default for int, so this stays a 4-byte field right after
        /// the receipt block. Code that treats it as the count of used slots should keep it within
        /// 0 to 8 before indexing printReceipts, because a larger value would run past the array.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int receiptsNum;
        
        /// <summary>
        /// There are eight inline DetailedAmount slots, with the int that follows acting as the
        /// companion count. The same 0 to 8 bound applies before indexing.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] // MAX_FEES = 8
        public DetailedAmount[] fees;
        [MarshalAs(UnmanagedType.I4)]
        public int feesNum;
        
        /// <summary>
        /// Tax entries use the same DetailedAmount record and an eight-slot inline block as fees.
        /// They are a separate field, so the two lists never share slots.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] // MAX_VATS = 8
        public DetailedAmount[] valueAddedTax;
        [MarshalAs(UnmanagedType.I4)]
        public int vatNum;
    }
     
    /// <summary>
    /// Declares the same fields, in the same order and with the same sizes, as
    /// stPreAuthCompletionResult, so the two produce identical native layouts. They are still
    /// distinct C# types, so a value of one cannot be assigned to the other without copying each
    /// field. A layout change to one leaves the other as it was.
    /// </summary>
    public struct stPreAuthResult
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
        /// <summary>
        /// As in the completion record, 34 text fields and iccRelatedData come before the arrays,
        /// so printReceipts begins at byte offset 2624.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authorisedAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string iccRelatedData;
        
        /// <summary>
        /// This block behaves like the one in the completion record: eight receipt slots are always
        /// allocated on read, and receiptsNum is the only value that pairs with them.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] // MAX_RECEIPTS = 8
        public PrintReceipt[] printReceipts;
        [MarshalAs(UnmanagedType.I4)]
        public int receiptsNum;
        
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] // MAX_FEES = 8
        public DetailedAmount[] fees;
        [MarshalAs(UnmanagedType.I4)]
        public int feesNum;
        
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] // MAX_VATS = 8
        public DetailedAmount[] valueAddedTax;
        /// <summary>
        /// vatNum is the last field, so the struct's total native size depends on the sizes of
        /// PrintReceipt and DetailedAmount as well as on the 2624 bytes of text.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int vatNum;
    }

    /// <summary>
    /// Holds only the eight header text fields shared by every other result record, giving a fixed
    /// size of 7 × 64 + 256 = 704 bytes. It has no arrays, so a default-constructed value has only null
    /// strings and nothing to index.
    /// </summary>
    public struct stPrintResult
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string exchangeIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashierIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string recipientPartyIdentification;
        /// <summary>
        /// The header fields sit at the same offsets, 0 to 640, as the first eight fields of every
        /// other result struct. Code that reads only the header can therefore look at the same
        /// positions in any of these records.
        /// </summary>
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
    }

    /// <summary>
    /// Carries the eight header fields plus nine reconciliation fields, all 64-byte text but the
    /// 256-byte additionalResponseInformation, and then a block of totals sets. There are 17 text
    /// fields in all, so the totals block begins at byte offset 16 × 64 + 256 = 1280.
    /// </summary>
    public struct stReconciliationResult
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
        public string reconciliationType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiReconciliationIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionReference;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionDateTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string merchantIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string merchantIdentificationName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string poiIdentificationId;
        /// <summary>
        /// The shift number is text like every other field here, so any comparison or ordering by
        /// shift has to parse it first.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string shiftNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string invoiceNumber;

        /// <summary>
        /// There are five inline TransTotalsSet slots, not eight like the receipt and fee blocks.
        /// The managed array always has five elements after a read from native memory.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] // MAX_TRANS_TOTALS_SETS = 5
        public TransTotalsSet[] transTotalsSets;
        /// <summary>
        /// The paired count for the totals block should be kept within 0 to 5 before it is used to
        /// index transTotalsSets, or access will go past the last slot.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int transTotalsSetsNum;
    }
    
    /// <summary>
    /// Starts with the same 32 text fields as the pre-authorisation records, then inserts a
    /// one-byte flag before the amount fields. It adds cumulative, cashback and
    /// original-transaction fields that the other records lack. Because of that flag, the offsets
    /// of every later field differ from stPreAuthResult, so the two layouts cannot be read through
    /// each other.
    /// </summary>
    public struct stRefundResult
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
        /// <summary>
        /// The 32 text fields before endFlag occupy bytes 0 to 2239, so the flag sits at offset
        /// 2240.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string tokenIdentification;
        /// <summary>
        /// I1 makes the bool a single byte; any nonzero byte reads as true. Without this attribute,
        /// bool would marshal as a 4-byte value, and every later field would move by three bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool endFlag;
        /// <summary>
        /// With Ansi text buffers needing no padding, requestedAmount starts right after the flag
        /// byte at offset 2241, and the six amount and original-reference strings run to offset
        /// 2625, where iccRelatedData begins.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string requestedAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string authorisedAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cumulativeAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cashback;
        /// <summary>
        /// The original transaction reference and date-time are returned as text alongside the new
        /// transaction's own reference and date-time. Nothing in this type checks that they are
        /// consistent with each other.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string orgTransactionReference;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string orgTransactionDateTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string iccRelatedData;
        
        /// <summary>
        /// The receipt, fee and tax blocks here use the same sizes and count pattern as the
        /// pre-authorisation records. Their offsets are shifted, though, by the flag and the four
        /// extra text fields that come before them.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] // MAX_RECEIPTS = 8
        public PrintReceipt[] printReceipts;
        [MarshalAs(UnmanagedType.I4)]
        public int receiptsNum;
        
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] // MAX_FEES = 8
        public DetailedAmount[] fees;
        [MarshalAs(UnmanagedType.I4)]
        public int feesNum;
        
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] // MAX_VATS = 8
        public DetailedAmount[] valueAddedTax;
        /// <summary>
        /// As the final field, vatNum closes the refund record, and its offset depends on the sizes
        /// of PrintReceipt and DetailedAmount plus any padding the marshaller adds to align them.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int vatNum;
    }
}
