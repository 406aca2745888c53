/*
 * Defines the native layout of a print result and the two cdecl delegates through which unmanaged
 * code reports either that result or an error code with a message.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct PrintNativeResult
    {
        /// <summary>
        /// Uses the same sequential ANSI layout as the pre-authorisation result. Seven 64-byte
        /// buffers plus one 256-byte buffer give 704 bytes, and the field order must match the
        /// native struct.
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
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void PrintResultCallback(PrintNativeResult result);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void PrintErrorCallback(int code, string msg);
}
