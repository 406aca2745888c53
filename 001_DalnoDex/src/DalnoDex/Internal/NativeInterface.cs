/*
 * Declares the managed mirror of a native terminal interface: code enumerations, plus sequential
 * structs and cdecl delegates whose layouts must match the native side field for field. Each
 * callback pair puts an error handler before a result handler. Result structs hold fixed-size
 * inline text buffers that are copied into managed strings during marshaling.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    /// <summary>
    /// Members take implicit values numbered from zero in declaration order, so ACTL is 0 and RESD
    /// is 7; inserting or reordering members shifts every later value.
    /// </summary>
    internal enum NativeAmountQualifierCode
    {
        ACTL,
        ESTM,
        MAXI,
        DFAM,
        RPLT,
        INCR,
        DECR,
        RESD
    }
    
    /// <summary>
    /// Implicit numbering applies here too: ATTD 0, SATT 1, UATT 2.
    /// </summary>
    internal enum NativeAttendanceContextCode
    {
        ATTD,
        SATT,
        UATT
    }
    
    /// <summary>
    /// Values follow declaration order from CTDP 0, so new codes belong at the end to keep existing
    /// numbers stable.
    /// </summary>
    internal enum NativeCardAccountTypeCode
    {
        CTDP,
        CHCK,
        CRDT,
        CURR,
        CDBT,
        DFLT,
        EPRS,
        HEQL,
        ISTL,
        INVS,
        LCDT,
        MBNW,
        MNMK,
        MNMC,
        MTGL,
        RTRM,
        RVLV,
        SVNG,
        STBD,
        UVRL,
        PRPD,
        FLTC,
        EBTC,
        EBTF,
        EBTCS,
        EBTCW
    }
    
    /// <summary>
    /// TAGC is 0 and MANU is 13; any reordering changes the number each name maps to.
    /// </summary>
    internal enum NativeCardDataReadingCode
    {
        TAGC,
        PHYS,
        BRCD,
        MGST,
        CICC,
        DFLE,
        CTLS,
        ECTL,
        CDFL,
        SICC,
        UNKW,
        QRCD,
        OPTC,
        MANU
    }
    
    /// <summary>
    /// Order defines each member's number, AFN 0, ALL 1, DZD 2 and so on; adding a code anywhere
    /// but the end renumbers all codes that follow.
    /// </summary>
    internal enum NativeCurrencyCode
    {
        AFN,
        ALL,
        DZD,
        USD,
        AOA,
        XCD,
        ARS,
        AMD,
        AWG,
        AUD,
        AZN,
        BSD,
        BHD,
        BDT,
        BBD,
        BYN,
        BZD,
        XOF,
        BMD,
        INR,
        BTN,
        BOB,
        BOV,
        BAM,
        BWP,
        NOK,
        BRL,
        BND,
        BGN,
        BIF,
        CVE,
        KHR,
        XAF,
        CAD,
        KYD,
        CLP,
        CLF,
        CNY,
        COP,
        COU,
        KMF,
        CDF,
        NZD,
        CRC,
        CUP,
        CUC,
        ANG,
        CZK,
        DKK,
        DJF,
        DOP,
        EGP,
        SVC,
        ERN,
        SZL,
        ETB,
        EUR,
        FKP,
        FJD,
        XPF,
        GMD,
        GEL,
        GHS,
        GIP,
        GTQ,
        GBP,
        GNF,
        GYD,
        HTG,
        HNL,
        HKD,
        HUF,
        ISK,
        IDR,
        XDR,
        IRR,
        IQD,
        ILS,
        JMD,
        JPY,
        JOD,
        KZT,
        KES,
        KPW,
        KRW,
        KWD,
        KGS,
        LAK,
        LBP,
        LSL,
        ZAR,
        LRD,
        LYD,
        CHF,
        MOP,
        MKD,
        MGA,
        MWK,
        MYR,
        MVR,
        MRU,
        MUR,
        XUA,
        MXN,
        MXV,
        MDL,
        MNT,
        MAD,
        MZN,
        MMK,
        NAD,
        NPR,
        NIO,
        NGN,
        OMR,
        PKR,
        PAB,
        PGK,
        PYG,
        PEN,
        PHP,
        PLN,
        QAR,
        RON,
        RUB,
        RWF,
        SHP,
        WST,
        STN,
        SAR,
        RSD,
        SCR,
        SLL,
        SLE,
        SGD,
        XSU,
        SBD,
        SOS,
        SSP,
        LKR,
        SDG,
        SRD,
        SEK,
        CHE,
        CHW,
        SYP,
        TWD,
        TJS,
        TZS,
        THB,
        TOP,
        TTD,
        TND,
        TRYC,
        TMT,
        UGX,
        UAH,
        AED,
        USNC,
        UYU,
        UYI,
        UYW,
        UZS,
        VUV,
        VES,
        VED,
        VND,
        YER,
        ZMW,
        ZWL,
        XBA,
        XBB,
        XBC,
        XBD,
        XTS,
        XXX,
        XAU,
        XPD,
        XPT,
        XAG
    }
    
    /// <summary>
    /// AREC 0 through SREC 3, by declaration order.
    /// </summary>
    internal enum NativeReconciliationTypeCode
    {
        AREC,
        ASYN,
        PREC,
        SREC
    }
    
    /// <summary>
    /// SCDP 0 through CACT 12, by declaration order.
    /// </summary>
    internal enum NativeTransactionType
    {
        SCDP,
        QRCP,
        CSHP,
        HCEP,
        CRDP,
        RFND,
        SCDR,
        PCDR,
        CSHB,
        RESA,
        SCPP,
        PCPP,
        CACT
    }
    
    /// <summary>
    /// Sequential layout places onError before onResult. Each delegate marshals as a function
    /// pointer and must stay referenced from managed code while native code can still call it, or
    /// the garbage collector may reclaim it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NfcTagNativeCallbacks
    {
        public NfcTagNativeErrorCallback onError;
        public NfcTagNativeResultCallback onResult;
    }
    
    /// <summary>
    /// Under the default Ansi character set the layout is seven 64-byte buffers, one 256-byte
    /// buffer and a 4-byte int: 448 + 256 + 4 = 708 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NfcTagNativeResult
    {
        /// <summary>
        /// ByValTStr with SizeConst 64 embeds a 64-character buffer. It holds at most 63 characters
        /// plus the terminating null, and longer values are truncated.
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
        /// The one larger buffer, holding at most 255 characters plus the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string additionalResponseInformation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string issuerReferenceData;
        /// <summary>
        /// I4 fixes a 4-byte integer at offset 704, after the seven 64-byte fields and the 256-byte
        /// field.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int detectCount;
    }
    
    /// <summary>
    /// Cdecl makes the caller clean the stack. The result struct arrives by value, and its buffers
    /// are copied into new managed strings.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void NfcTagNativeResultCallback(NfcTagNativeResult result);
    
    /// <summary>
    /// By default msg is marshaled as a null-terminated Ansi string.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void NfcTagNativeErrorCallback(int code, string msg);
    
    /// <summary>
    /// Uses the same error-then-result order as NfcTagNativeCallbacks. The internal fields marshal
    /// exactly like public ones.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct PaymentCallbacks
    {
        internal PaymentErrorCallback OnError;
        internal PaymentResultCallback OnResult;
    }
    
    /// <summary>
    /// Two 16-character buffers, 32 bytes under Ansi. Amount is text, so a value like 1234.56 fits,
    /// but anything over 15 characters is cut off.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct PaymentNativeDetailedAmount
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        internal string Amount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        internal string Label;
    }
}
