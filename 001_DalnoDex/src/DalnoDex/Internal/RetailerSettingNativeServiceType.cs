/*
 * Lists 36 service codes with explicit values running without gaps from 0x00 to 0x23, so each
 * number is fixed by its initializer rather than by member order.
 */
namespace DalnoDex.Internal
{
    internal enum RetailerSettingNativeServiceType
    {
        CARD_PAYMENT = 0x00,
        CASH_PAYMENT = 0x01,
        SCAN_CODE_PAYMENT = 0x02,
        QR_CODE_PAYMENT = 0x03,
        REFUND = 0x04,
        REVERSAL = 0x05,
        PRE_AUTH = 0x06,
        PRE_AUTH_COMPLETION = 0x07,
        MESSAGE_STATUS = 0x08,
        REPRINT = 0x09,
        TRANSMIT_MESSAGE = 0x0A,
        AUTH_ADJUSTMENT = 0x0B,
        TIP_ADJUSTMENT = 0x0C,
        CARD_AUTH = 0x0D,
        ABORT = 0x0E,
        CLEAR_REVERSAL_FLAG = 0x0F,
        RECONCILIATION = 0x10,
        BALANCE_INQUIRY = 0x11,
        VICE_DISPLAY = 0x12,
        DISPLAY = 0x13,
        CASTING = 0x14,
        AD_DISPLAY = 0x15,
        ABORT_NFC_TAG = 0x16,
        ABORT_DISPLAY_TAG = 0x17,
        PRINTER = 0x18,
        ServiceTypes_INPUT = 0x19,
        NFC_TAG = 0x1A,
        TTS = 0x1B,
        VOICE = 0x1C,
        PASS_THROUGH = 0x1D,
        EVENT_NOTIFICATION = 0x1E,
        INIT_CARD_READER = 0x1F,
        CARD_READER_APDU = 0x20,
        POWER_OFF_CARD_READER = 0x21,
        ACTIVATE_CARD_BRAND = 0x22,
        /// <summary>
        /// ServiceTypes_ALL takes the last code, 0x23 (35); a member added without a value would
        /// take the previous value plus one.
        /// </summary>
        ServiceTypes_ALL = 0x23
    }

}
