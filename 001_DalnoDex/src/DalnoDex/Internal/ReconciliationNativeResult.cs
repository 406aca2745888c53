/*
 * Declares the managed mirror of a native reconciliation result and the Cdecl callback that
 * receives that struct by value. Fields are laid out in declaration order as inline fixed-size
 * text buffers followed by an inline array of totals sets and an int. Field order and every
 * SizeConst must stay matched to the native definition, or the offsets shift.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    /// <summary>
    /// Native struct for storing reconciliation results.
    /// </summary>
    internal struct ReconciliationNativeResult
    {
        /// <summary>
        /// Each ByValTStr field is an inline buffer of SizeConst characters that includes the
        /// terminating null, so a 64-slot field holds at most 63 characters and longer managed
        /// strings are truncated when marshaled.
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
        /// This buffer has 256 slots, so it holds up to 255 characters.
        /// </summary>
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

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string shiftNumber;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string invoiceNumber;

        /// <summary>
        /// Marshaled as exactly five inline elements, so after unmarshaling the array length is
        /// always 5, whatever native code filled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public ReconciliationNativeTransactionTotalsSet[] transTotalsSets;

        [MarshalAs(UnmanagedType.I4)]
        public int transTotalsSetsNum;
    }

    /// <summary>
    /// Callback for OnReconciliationResult event.
    /// </summary>
    /// <param name="result">Reconciliation result</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void ReconciliationNativeResultCallback(ReconciliationNativeResult result);
}
