/*
 * Holds a balance inquiry outcome as native code lays it out. It adds currentBalance to a subset
 * of the identification and card fields in the authorisation adjustment result, and it declares
 * the cdecl callback that receives the struct by value.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    internal struct BalanceInquiryNativeResult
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
        /// <summary>
        /// At 256 characters this is the only wide buffer here, since the other fields are 64. The
        /// struct's size and offsets depend on keeping these widths in step with the native side.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string additionalResponseInformation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string issuerReferenceData;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string transactionDateTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string currency;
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
    }

    /// <summary>
    /// Cdecl must match the native caller's convention, because a mismatch corrupts the stack when
    /// the callback returns.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void BalanceInquiryNativeResultCallback(BalanceInquiryNativeResult result);
}
