/*
 * Managed mirrors of native structures and callback signatures, used to exchange reversal and
 * transmission data with native code. Sequential layouts with fixed-size inline buffers let the
 * marshaler copy a native memory block field by field into strings and arrays. Reversal results
 * arrive by value through ReversalNativeResultCallback. Transmission errors and results go through
 * the two delegates held in TransmissionNativeCallbacks. Field order and every SizeConst fix the
 * byte offsets, so they must match the native declarations exactly.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal {
	/// <summary>
	/// With the default Ansi charset, each ByValTStr field is an inline buffer of SizeConst bytes.
	/// One byte is kept for the terminator, so a 64-byte field holds at most 63 characters, and
	/// longer managed strings are truncated when marshaled.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct ReversalNativeResult {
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
		/// This buffer is 256 bytes, unlike its 64-byte neighbours. Changing any SizeConst moves
		/// the offset of every later field.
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

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string iccRelatedData;

		/// <summary>
		/// Inline array of exactly 8 elements. The size of the whole block depends on the element
		/// type's own layout.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public FinancialNativePrintReceipt[] printReceipts;

		/// <summary>
		/// A 4-byte signed integer placed straight after the 8-element block. The same pattern
		/// repeats for the two arrays below.
		/// </summary>
		[MarshalAs(UnmanagedType.I4)]
		public int receiptsNum;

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
	/// Cdecl means the caller cleans the stack. The struct is passed by value, so the whole block
	/// is copied on every call. A delegate handed to native code must stay referenced on the
	/// managed side for as long as native code may call it.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void ReversalNativeResultCallback(ReversalNativeResult result);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void TransmissionNativeErrorCallback(int code, string msg);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void TransmissionNativeResultCallback(TransmissionNativeResult result);

	/// <summary>
	/// Each delegate is marshaled as a function pointer, in this order: onError first, then
	/// onResult.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct TransmissionNativeCallbacks {
		public TransmissionNativeErrorCallback onError;
		public TransmissionNativeResultCallback onResult;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct TransmissionNativeResult {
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
		/// Seven 64-byte fields plus one 256-byte field put this buffer at offset 704. That makes
		/// the struct 704 + 10240 = 10944 bytes, all copied on each callback.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10240)]
		public string receivedMessage;
	}
}
