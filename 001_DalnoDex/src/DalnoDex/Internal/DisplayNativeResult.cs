/*
 * Declares the cdecl callback types native code uses to report a display result, which arrives by
 * value as a fixed-layout struct, or an error, which arrives as a code and message text.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate void DisplayResultCallback(DisplayNativeResult result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate void DisplayErrorCallback(int code, string msg);
    struct DisplayNativeResult
    {
        /// <summary>
        /// Each ByValTStr field is an inline buffer of SizeConst characters that includes the
        /// terminator, so a 70-character value here is cut to 63.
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

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal string AdditionalResponseInformation;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string IssuerReferenceData;

        /// <summary>
        /// Always marshalled as exactly ten inline elements, with the four-byte count placed
        /// directly after them.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        internal DisplayNativeOutputResult[] OutputResults;
        internal Int32 OutputResultCount;
    }
}
