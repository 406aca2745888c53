/*
 * Declares the interop shapes for a native abort call and an auth adjustment call. Cdecl delegates
 * receive an error as a code and message, or an abort result. A sequential struct mirrors the
 * native result record. Two callback structs each pair an error delegate with a result delegate.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void AbortNativeErrorCallback(int code, string msg);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void AbortNativeResultCallback(AbortNativeResult result);

    [StructLayout(LayoutKind.Sequential)]
    internal struct AbortNativeResult
    {
        /// <summary>
        /// ByValTStr stores each string inline as a fixed 64-character buffer rather than a
        /// pointer, so field sizes and order fix every later offset.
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
        /// This field alone takes 256 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string additionalResponseInformation;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string issuerReferenceData;
    }

    /// <summary>
    /// Delegate fields marshal as function pointers, so each delegate must stay referenced while
    /// native code can still call it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct AbortNativeCallbacks
    {
        public AbortNativeErrorCallback onError;
        public AbortNativeResultCallback onResult;
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void AuthAdjustmentNativeErrorCallback(int code, string msg);

    [StructLayout(LayoutKind.Sequential)]
    internal struct AuthAdjustmentNativeCallbacks
    {
        public AuthAdjustmentNativeErrorCallback onError;
        public AuthAdjustmentNativeResultCallback onResult;
    }
}
