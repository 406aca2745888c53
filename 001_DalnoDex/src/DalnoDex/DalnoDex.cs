/*
 * Declares the public code lists used in requests and results, plus one internal enum for the ways
 * a terminal can be reached. Most lists begin with an Unspecified or Unknown member at zero, so a
 * field that was never assigned holds that member. The remaining members take implicit consecutive
 * values, so their order fixes their numeric values.
 */
using DalnoDex.Internal;

namespace DalnoDex
{
    public enum ServiceTypes
    {
        /// <summary>
        /// Minus one is kept apart from the real service numbers 0 to 34; ALL comes last at 35.
        /// </summary>
        UNKNOWN = -1,
        CARD_PAYMENT = 0,
        CASH_PAYMENT = 1,
        SCAN_CODE_PAYMENT = 2,
        QR_CODE_PAYMENT = 3,
        REFUND = 4,
        REVERSAL = 5,
        PRE_AUTH = 6,
        PRE_AUTH_COMPLETION = 7,
        MESSAGE_STATUS = 8,
        REPRINT = 9,
        TRANSMIT_MESSAGE = 10,
        AUTH_ADJUSTMENT = 11,
        TIP_ADJUSTMENT = 12,
        CARD_AUTH = 13,
        ABORT = 14,
        CLEAR_REVERSAL_FLAG = 15,
        RECONCILIATION = 16,
        BALANCE_INQUIRY = 17,
        VICE_DISPLAY = 18,
        DISPLAY = 19,
        CASTING = 20,
        AD_DISPLAY = 21,
        ABORT_NFC_TAG = 22,
        ABORT_DISPLAY_TAG = 23,
        PRINTER = 24,
        INPUT = 25,
        NFC_TAG = 26,
        TTS = 27,
        VOICE = 28,
        PASS_THROUGH = 29,
        EVENT_NOTIFICATION = 30,
        INIT_CARD_READER = 31,
        CARD_READER_APDU = 32,
        POWER_OFF_CARD_READER = 33,
        ACTIVATE_CARD_BRAND = 34,
        ALL = 35
    }

    public enum ServiceCategory
    {
        FINANCIAL = 0,
        ADMINISTRATIVE = 1,
        SYSTEM = 2,
        DEVICE = 3,
        GENERAL = 4,
        UNKNOWN = 5
    }

    public enum ResponseCode
    {
        /// <summary>
        /// Unspecified is the default for a result whose response was never set; the other members
        /// number from 1.
        /// </summary>
        Unspecified = 0,
        SUCC,
        FAIL,
        PART,
        WARN,
        ACPT
    }

    /// <summary>
    /// Values are explicit, so they stay stable even if members are reordered.
    /// </summary>
    public enum RememberStrategy
    {
        ChooseEveryTime = 0,
        RememberThisService = 1,
        RememberThisTerminal = 2
    }

    /// <summary>
    /// Alphabetic ISO 4217 currency codes. They take implicit values from 1 upward (AFN = 1, ALL =
    /// 2, DZD = 3), so inserting a member shifts the number of every member after it.
    /// </summary>
    public enum ISO4217ActiveCurrency
    {
        Unspecified = 0,
        AFN, ALL, DZD, USD, AOA, XCD, ARS, AMD, AWG, AUD, AZN, BSD, BHD, BDT, BBD, BYN, BZD,
        XOF, BMD, INR, BTN, BOB, BOV, BAM, BWP, NOK, BRL, BND, BGN, BIF, CVE, KHR, XAF, CAD,
        KYD, CLP, CLF, CNY, COP, COU, KMF, CDF, NZD, CRC, CUP, CUC, ANG, CZK, DKK, DJF, DOP,
        EGP, SVC, ERN, SZL, ETB, EUR, FKP, FJD, XPF, GMD, GEL, GHS, GIP, GTQ, GBP, GNF, GYD,
        HTG, HNL, HKD, HUF, ISK, IDR, XDR, IRR, IQD, ILS, JMD, JPY, JOD, KZT, KES, KPW, KRW,
        KWD, KGS, LAK, LBP, LSL, ZAR, LRD, LYD, CHF, MOP, MKD, MGA, MWK, MYR, MVR, MRU, MUR,
        XUA, MXN, MXV, MDL, MNT, MAD, MZN, MMK, NAD, NPR, NIO, NGN, OMR, PKR, PAB, PGK, PYG,
        PEN, PHP, PLN, QAR, RON, RUB, RWF, SHP, WST, STN, SAR, RSD, SCR, SLL, SLE, SGD, XSU,
        SBD, SOS, SSP, LKR, SDG, SRD, SEK, CHE, CHW, SYP, TWD, TJS, TZS, THB, TOP, TTD, TND,
        TRY, TMT, UGX, UAH, AED, USN, UYU, UYI, UYW, UZS, VUV, VES, VED, VND, YER, ZMW, ZWL,
        XBA, XBB, XBC, XBD, XTS, XXX, XAU, XPD, XPT, XAG
    }

    public enum ReconciliationTypeCode
    {
        Unspecified = 0,
        AREC,
        ASYN,
        PREC,
        SREC
    }

    public enum OutputFormatCode
    {
        Unspecified = 0,
        BARC,
        MENT,
        MREF,
        SREF,
        TEXT,
        HTML,
        ESC
    }

    public enum ReceiptOutputTarget
    {
        Unspecified = 0,
        CDSP,
        CRCP,
        MDSP,
        MRCP,
        CRDO,
        NOCRCP,
        JNRL,
        HRCP,
        RPIN,
        VCHR
    }

    public enum CardAccountTypeCode
    {
        Unspecified = 0,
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

    public enum CardDataReadingCode
    {
        Unspecified = 0,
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

    public enum ReversalReasonCode
    {
        Unspecified = 0,
        CUSC,
        MALF,
        MERC,
        UNAB
    }

    public enum AttendanceContextCode
    {
        Unspecified = 0,
        ATTD,
        SATT,
        UATT
    }

    public enum MsgCapabilityOutputFormatCode
    {
        Unspecified = 0,
        MREF,
        TEXT,
        HTML
    }

    public enum TerminalCommunicationType
    {
        Unknown = 0,
        Serial,
        LAN
    }

    public enum ConnectionMethod
    {
        /// <summary>
        /// Numbering starts at 1, so default(ConnectionMethod) is 0, which matches no named member.
        /// </summary>
        USB = 1,
        LAN,
        UART
    }

    public enum EventToNotifyCode
    {
        Unspecified = 0,
        ABRT,
        MAIB,
        CRDI,
        COMP,
        CRDR,
        CUSL,
        MAIE,
        INIT,
        KEYP,
        MAIR,
        OODR,
        SADM,
        SWUP,
        SECA,
        SHUT,
        SASS,
        DISC,
        CNTN,
        TNOK,
        TNKO,
        CDIS,
        ASEL,
        CREA,
        CRDS,
        CREM,
        UCAN,
        ONPR,
        ONAP,
        ONDE,
        CSIG,
        MCAE,
        PINE
    }

    /// <summary>
    /// Six destination kinds that mirror the adapters' destination methods: Terminal,
    /// ServiceDestination with one or with two arguments, and TerminalOnLan, TerminalOnUsb and
    /// TerminalOnUart.
    /// </summary>
    internal enum DestinationKind
    {
        /// <summary>
        /// Terminal is the first member, so it is the default value at 0.
        /// </summary>
        Terminal,
        Service,
        ServiceOnTerminal,
        LAN,
        USB,
        UART
    }
}
