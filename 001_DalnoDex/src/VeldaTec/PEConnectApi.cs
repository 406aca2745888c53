/*
 * Defines the managed side of a native terminal connector interface: code enumerations, callback
 * delegate types, structs that pair an error delegate with a result delegate per service, and
 * fixed-size records that the marshaler copies between managed and native memory. Control comes
 * back from native code through the delegates, each of which receives either an integer code with
 * a message or one result record passed by value. The records carry no StructLayout attribute, so
 * C# gives them sequential layout and the default ANSI character set. That makes field order,
 * field types and every SizeConst part of the binary contract, while field names play no part in
 * it. Enum members have no explicit values, so their integers follow declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace VeldaTec
{
    /// <summary>
    /// Members take consecutive integers from zero in the order written, so AFN is 0, USD is 3, EUR
    /// is 56 and XAG is 179. Inserting, removing or sorting members shifts every later value and
    /// changes what any stored or exchanged integer means. Names are spelled as they stand,
    /// including TRYC and USNC, so Enum.Parse succeeds only with those exact spellings.
    /// </summary>
    public enum ISO4217ActiveCurrency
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
    /// documentQualifier is 0 and messageContent is 1, and these names match two of the string
    /// fields in PrintReceipt below.
    /// </summary>
    public enum PaymentReceipt
    {
        documentQualifier,
        messageContent
    }

    /// <summary>
    /// RNONE is the zero value, so a field or variable of this type left at its default reads as
    /// RNONE rather than as any other target.
    /// </summary>
    public enum ReceiptOutputTarget
    {
        RNONE, CDSP, CRCP, MDSP, MRCP, CRDO, NOCRCP, JNRL, HRCP, RPIN, VCHR
    }

    /// <summary>
    /// MNONE is 0 and is what an unset value of this type holds; TEXT is 2 and HTML is 3.
    /// </summary>
    public enum MsgCapabilityOutputFormatCode
    {
        MNONE, MREF, TEXT, HTML
    }

    /// <summary>
    /// Holds 25 codes numbered 0 to 24 in written order, CDIS being 0 and SASS 24. New codes must
    /// go at the end if existing integers are to keep their meaning.
    /// </summary>
    public enum ProcessStatus
    {
        CDIS, ASEL, CREA, CREM, UCAN, ONPR, ONAP, ONDE, CSIG, MCAE, PINE, MAIB, CRDI,
        COMP, CUSL, MAIE, INIT, KEYP, MAIR, OODR, SADM, SWUP, SECA, SHUT, SASS
    }

    /// <summary>
    /// ABRT is 0, so a zero read back as this type means ABRT, and there is no separate member for
    /// no value.
    /// </summary>
    public enum RetailerResultDetail1Code
    {
        ABRT, BUSY, CANC, DEVO, WPIN, NHOS, UNVS, UNVD, REFU, TNFD, WIPG
    }

    public enum PaymentInstrumentType
    {
        CARD, CASH, CHCK, LOYT, SVAC, DRDT, CRTF
    }

    /// <summary>
    /// Inside this namespace an unqualified Type names this enum, because members of the enclosing
    /// namespace are found before the types brought in by the using System directive. Code here
    /// that needs the reflection type object must write System.Type.
    /// </summary>
    public enum Type
    {
        CRDR, DEBT, DBTR, DECL, RESV
    }

    public enum ReconciliationType1Code
    {
        AREC, ASYN, PREC, SREC
    }

    public enum ValueAddedTax
    {
        amount, label
    }

    /// <summary>
    /// SUCC is 0, so a Response5Code that was never assigned reads as SUCC; code that builds a
    /// response should set it explicitly rather than rely on the default.
    /// </summary>
    public enum Response5Code
    {
        SUCC, FAIL, PART
    }

    /// <summary>
    /// Runs from ACTL as 0 to RESD as 7.
    /// </summary>
    public enum TypeOfAmount8Code
    {
        ACTL, ESTM, MAXI, DFAM, RPLT, INCR, DECR, RESD
    }

    /// <summary>
    /// Runs from CUSC as 0 to UNAB as 3.
    /// </summary>
    public enum ReversalReason1Code
    {
        CUSC, MALF, MERC, UNAB
    }

    /// <summary>
    /// Holds 13 codes, SCDP being 0 and CACT 12.
    /// </summary>
    public enum TransactionType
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
        CACT,
        Payment = CRDP,
        PreAuthorisation = RESA,
        Refund = RFND
    }
    /// <summary>
    /// CATEGORY_UNKNOWN is last with value 5; the trailing comma and the semicolon after the brace
    /// have no effect on the values.
    /// </summary>
    public enum ServiceCategory
    {
        CATEGORY_FINANCIAL,
        CATEGORY_ADMINISTRATIVE,
        CATEGORY_SYSTEM,
        CATEGORY_DEVICE,
        CATEGORY_GENERAL,
        CATEGORY_UNKNOWN,
    };

    /// <summary>
    /// ServiceTypes_ALL is the 36th member and so has value 35, the same as the number of members
    /// declared before it. Adding a service type ahead of it raises that value by one.
    /// </summary>
    public enum ServiceTypes
    {
        CARD_PAYMENT,
        CASH_PAYMENT,
        SCAN_CODE_PAYMENT,
        QR_CODE_PAYMENT,
        REFUND,
        REVERSAL,
        PRE_AUTH,
        PRE_AUTH_COMPLETION,
        MESSAGE_STATUS,
        REPRINT,
        TRANSMIT_MESSAGE,
        AUTH_ADJUSTMENT,
        TIP_ADJUSTMENT,
        CARD_AUTH,
        ABORT,
        CLEAR_REVERSAL_FLAG,
        RECONCILIATION,
        BALANCE_INQUIRY,
        VICE_DISPLAY,
        DISPLAY,
        CASTING,
        AD_DISPLAY,
        ABORT_NFC_TAG,
        ABORT_DISPLAY_TAG,
        PRINTER,
        ServiceTypes_INPUT,
        NFC_TAG,
        TTS,
        VOICE,
        PASS_THROUGH,
        EVENT_NOTIFICATION,
        INIT_CARD_READER,
        CARD_READER_APDU,
        POWER_OFF_CARD_READER,
        ACTIVATE_CARD_BRAND,
        ServiceTypes_ALL
    };


    // For C#, 'CallingConvention.Cdecl' has to be set.
    // For Unity C#, 'CallingConvention.Cdecl' needs not be set.
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onAbortError(int code, string msg);
    /// <summary>
    /// Each result delegate receives its record by value. When native code calls through the
    /// function pointer, the marshaler builds a new managed struct from the native bytes and turns
    /// each fixed character buffer into a string ending at its first null. Changes a handler makes
    /// to that struct are not seen by native code. As with the error delegate above, an instance
    /// handed to native code must stay referenced from managed code for as long as native code may
    /// call it, or the garbage collector can reclaim it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onAbortResult(stAbortResult result);
    /// <summary>
    /// Error and result delegates come in pairs, one pair per service, and each pair has the types
    /// of the onError and onResult fields of the matching callback struct below.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onAuthorizationAdjustmentError(int code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onAuthorizationAdjustmentResult(stAuthorizationAdjustmentResult result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onBalanceInquiryError(int code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onBalanceInquiryResult(stBalanceInquiryResult result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onCardAuthenticationError(int code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onCardAuthenticationResult(stCardAuthenticationResult result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onDisplayError(int code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onDisplayResult(stDisplayResult result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onEventToNotifyError(int code, string msg);
    /// <summary>
    /// Unlike the other result callbacks, this one receives stEventToNotifyParam rather than a
    /// record whose name ends in Result.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onEventToNotifyResult(stEventToNotifyParam result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onMessageStatusError(int code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onMessageStatusResult(stMessageStatusResult result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onNFCTagError(int code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onNFCTagResult(stNFCTagResult result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onPaymentError(int code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onPaymentResult(stPaymentResult result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onPreAuthCompletionError(int code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onPreAuthCompletionResult(stPreAuthCompletionResult result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onPreAuthError(int code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onPreAuthResult(stPreAuthResult result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onPrintError(int code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onPrintResult(stPrintResult result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onReconciliationError(int code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onReconciliationResult(stReconciliationResult result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onRefundError(int code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onRefundResult(stRefundResult result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onReversalError(int code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onReversalResult(stReversalResult result);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onTransmissionError(int code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Func_onTransmissionResult(stTransmissionResult result);

    /**
     * The structure of callback function about Abort
     * \brief this structure is needed by invoking SetCallbackFuncAbort() to set callback functions.
     * \sa SetCallbackFuncAbort()
     */
    public struct ST_Abort_Callback_Func
    {
        /// <summary>
        /// The fields are delegate references. When such a struct is marshaled, each field becomes
        /// a function pointer and a null field becomes a null pointer. Marshaling does not keep the
        /// delegates alive, so the struct or its delegates must be held in a long-lived managed
        /// field while callbacks can still arrive.
        /// </summary>
        public Func_onAbortError onError;
        public Func_onAbortResult onResult;
    };

    /**
     * The structure of callback function about AuthorizationAdjustment
     * \brief this structure is needed by invoking SetCallbackFuncAuthorizationAdjustment() to set callback functions.
     * \sa SetCallbackFuncAuthorizationAdjustment()
     */
    public struct ST_AuthorizationAdjustment_Callback_Func
    {
        public Func_onAuthorizationAdjustmentError onError;
        public Func_onAuthorizationAdjustmentResult onResult;
    };

    /**
     * The structure of callback function about BalanceInquiry
     * \brief this structure is needed by invoking SetCallbackFuncBalanceInquiry() to set callback functions.
     * \sa SetCallbackFuncBalanceInquiry()
     */
    public struct ST_BalanceInquiry_Callback_Func
    {
        public Func_onBalanceInquiryError onError;
        public Func_onBalanceInquiryResult onResult;
    };

    /**
     * The structure of callback function about CardAuthentication
     * \brief this structure is needed by invoking SetCallbackFuncCardAuthentication() to set callback functions.
     * \sa SetCallbackFuncCardAuthentication()
     */
    public struct ST_CardAuthentication_Callback_Func
    {
        public Func_onCardAuthenticationError onError;
        public Func_onCardAuthenticationResult onResult;
    };

    /**
     * The structure of callback function about DiscoverDeviceInfo
     * \brief this structure is needed by invoking SetCallbackFuncGetAllDiscoverDeviceInfo() to set callback functions.
     * \sa SetCallbackFuncGetAllDiscoverDeviceInfo()
     */
    public struct ST_DiscoverDeviceInfo_Callback_Func
    {
        /// <summary>
        /// Holds one delegate instead of an error and result pair, so this service reports through
        /// a single callback.
        /// </summary>
        public Func_Callback_DiscoverDeviceInfo onDiscoverDeviceInfo;
    };

    /**
     * The structure of callback function about Display
     * \brief this structure is needed by invoking SetCallbackFuncDisplay() to set callback functions.
     * \sa SetCallbackFuncDisplay()
     */
    public struct ST_Display_Callback_Func
    {
        public Func_onDisplayError onError;
        public Func_onDisplayResult onResult;
    };

    /**
     * The structure of callback function about EventToNotify
     * \brief this structure is needed by invoking SetCallbackFuncEventToNotify() to set callback functions.
     * \sa SetCallbackFuncEventToNotify()
     */
    public struct ST_EventToNotify_Callback_Func
    {
        public Func_onEventToNotifyError onError;
        public Func_onEventToNotifyResult onResult;
    };

    /**
     * The structure of callback function about MessageStatus
     * \brief this structure is needed by invoking SetCallbackFuncMessageStatus() to set callback functions.
     * \sa SetCallbackFuncMessageStatus()
     */
    public struct ST_MessageStatus_Callback_Func
    {
        public Func_onMessageStatusError onError;
        public Func_onMessageStatusResult onResult;
    };

    /**
     * The structure of callback function about NFC Tag
     * \brief this structure is needed by invoking SetCallbackFuncNFCTag() to set callback functions.
     * \sa SetCallbackFuncNFCTag()
     */
    public struct ST_NFCTag_Callback_Func
    {
        public Func_onNFCTagError onError;
        public Func_onNFCTagResult onResult;
    };

    /**
     * The structure of callback function about Payment
     * \brief this structure is needed by invoking SetCallbackFuncPayment() to set callback functions.
     * \sa SetCallbackFuncPayment()
     */
    public struct ST_Payment_Callback_Func
    {
        public Func_onPaymentError onError;
        public Func_onPaymentResult onResult;
    };

    /**
     * The structure of callback function about PreAuthCompletion
     * \brief this structure is needed by invoking SetCallbackFuncPreAuthCompletion() to set callback functions.
     * \sa SetCallbackFuncPreAuthCompletion()
     */
    public struct ST_PreAuthCompletion_Callback_Func
    {
        public Func_onPreAuthCompletionError onError;
        public Func_onPreAuthCompletionResult onResult;
    };

    /**
     * The structure of callback function about PreAuth
     * \brief this structure is needed by invoking SetCallbackFuncPreAuth() to set callback functions.
     * \sa SetCallbackFuncPreAuth()
     */
    public struct ST_PreAuth_Callback_Func
    {
        public Func_onPreAuthError onError;
        public Func_onPreAuthResult onResult;
    };

    /**
     * The structure of callback function about Print
     * \brief this structure is needed by invoking SetCallbackFuncPrint() to set callback functions.
     * \sa SetCallbackFuncPrint()
     */
    public struct ST_Print_Callback_Func
    {
        public Func_onPrintError onError;
        public Func_onPrintResult onResult;
    };

    /**
     * The structure of callback function about Reconciliation
     * \brief this structure is needed by invoking SetCallbackFuncReconciliation() to set callback functions.
     * \sa SetCallbackFuncReconciliation()
     */
    public struct ST_Reconciliation_Callback_Func
    {
        public Func_onReconciliationError onError;
        public Func_onReconciliationResult onResult;
    };

    /**
     * The structure of callback function about Refund
     * \brief this structure is needed by invoking SetCallbackFuncRefund() to set callback functions.
     * \sa SetCallbackFuncRefund()
     */
    public struct ST_Refund_Callback_Func
    {
        public Func_onRefundError onError;
        public Func_onRefundResult onResult;
    };

    /**
     * The structure of callback function about Reversal
     * \brief this structure is needed by invoking SetCallbackFuncReversal() to set callback functions.
     * \sa SetCallbackFuncReversal()
     */
    public struct ST_Reversal_Callback_Func
    {
        public Func_onReversalError onError;
        public Func_onReversalResult onResult;
    };

    /**
     * The structure of callback function about TerminalServiceInfo
     * \brief this structure is needed by invoking SetCallbackFuncGetAllTerminalServiceInfo() to set callback functions.
     * \sa SetCallbackFuncGetAllTerminalServiceInfo()
     */
    public struct ST_TerminalServiceInfo_Callback_Func
    {
        /// <summary>
        /// Like the discovery struct above, this holds a single callback rather than an error and
        /// result pair.
        /// </summary>
        public Func_Callback_TerminalServiceInfo onTerminalServiceInfo;
    };

    /**
     * The structure of callback function about Transmission
     * \brief this structure is needed by invoking SetCallbackFuncTransmission() to set callback functions.
     * \sa SetCallbackFuncTransmission()
     */
    public struct ST_Transmission_Callback_Func
    {
        public Func_onTransmissionError onError;
        public Func_onTransmissionResult onResult;
    };

    public struct stAbortResult
    {
        /// <summary>
        /// The eight fields are inline buffers laid out in this order, 64 characters each but the
        /// 256 of additionalResponseInformation, which is 704 bytes under the default ANSI setting.
        /// A string longer than its buffer less one is cut when sent to native code so that the
        /// terminating null still fits.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string exchangeIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string cashierIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string recipientPartyIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string response;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string responseReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string authRspnReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string additionalResponseInformation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string issuerReferenceData;
    };

    public struct mobilePhoneNumber
    {
        /// <summary>
        /// Fits 31 characters plus the terminator, so a 35-character value sent to native code
        /// keeps only its first 31.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string phoneNo;
    };

    public struct PrintReceipt
    {
        /// <summary>
        /// Each field fits 63 characters, so receipt text longer than that cannot pass through this
        /// record whole.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string documentQualifier;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string format;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string messageContent;
    };

    public struct MsgDisplayCapabilities
    {
        /// <summary>
        /// destination, availableFormat and availableLanguage each fit 15 characters plus the
        /// terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string destination;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string availableFormat;
        /// <summary>
        /// U4 passes the int as an unsigned 32-bit value with the same bits, so -1 arrives as
        /// 4294967295; keep lineWidth and numberOfLines non-negative.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)] public int lineWidth;
        [MarshalAs(UnmanagedType.U4)] public int numberOfLines;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string availableLanguage;
    };

    public struct RetailerSaleItem
    {
        /// <summary>
        /// Amounts, quantities and prices travel as text in 16-character buffers, so each formatted
        /// value must stay within 15 characters. For example, "1234567890.12345" is 16 characters
        /// and loses its last digit.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string productAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string productCode;
        /// <summary>
        /// productDescription is the widest field at 64 and productCode takes 32, so descriptions
        /// up to 63 characters and codes up to 31 pass whole.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string productDescription;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string productQuantity;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string taxType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string unitOfMeasure;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string unitPrice;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string valueAddedTax;
    };

    public struct TransTotals
    {
        /// <summary>
        /// Amount and count travel as text in 64-character buffers rather than as numbers, so
        /// readers must parse them.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string totalAmount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string totalNum;
        /// <summary>
        /// ByValArray embeds exactly 8 DetailedAmount records inline, whatever number are in use.
        /// When this struct is marshaled to native code, the managed array must be allocated with
        /// at least 8 elements; a shorter array makes marshaling throw.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public DetailedAmount[] fees;
        /// <summary>
        /// Stored as a plain 32-bit int after the fixed 8-slot array; any value above 8 would refer
        /// to slots that do not exist.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)] public int feesNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public DetailedAmount[] valueAddedTax;
        [MarshalAs(UnmanagedType.I4)] public int vatNum;
    };


    public struct TransTotalsSet
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string brand;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string acquirerIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string poiIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string saleIdentification;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string shiftNumber;
        /// <summary>
        /// Embeds 5 TransTotals inline, each holding two 8-slot DetailedAmount blocks. This array
        /// must have 5 elements, and every element's arrays need their own 8.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public TransTotals[] transTotals;
        /// <summary>
        /// Relates to the 5-slot array above as feesNum does to its 8 slots, so any value above 5
        /// would refer to slots that do not exist.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)] public int transTotalsNum;
    };

    //address info struct defined for listening device discovery.
    public struct destInfo
    {
        /// <summary>
        /// Fits 15 characters plus the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string destination;
    }

    //Structure containing white device SN for discovering
    public struct WhiteDeviceInfo
    {
        /// <summary>
        /// Fits 63 characters plus the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string sn;
    }

    public struct TerminalServiceInfo
    {
        /// <summary>
        /// serviceType is text of up to 31 characters, not a ServiceTypes value, and this record
        /// does no conversion between the two. sn and the package, id and name fields each fit 63
        /// characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string sn;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string serviceType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string serviceTypeName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string packageName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string serviceId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string serviceName;
    }

    public struct OutputResult
    {
        /// <summary>
        /// Fits 63 characters and longer output is cut. The capitalized name differs from the other
        /// fields but has no effect on layout, which depends only on position and type.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string Content;
    };
}
