/*
 * Native message-status reply: the common response fields are fixed 64-character buffers, with 256
 * for additional information, followed by one nested result struct per transaction kind. The
 * nested structs are embedded inline rather than referenced, so the whole block, all six included,
 * is marshalled every time the result callback receives it.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    struct MessageStatusNativeResult
    {
        /// <summary>
        /// Strings coming from native code are read up to the first null or to the end of the
        /// buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String exchangeIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String cashierIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String recipientPartyIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String response;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String responseReason;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String refusalReason;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String authRspnReason;

        /// <summary>
        /// 256 slots, so up to 255 characters of additional information survive.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String additionalResponseInformation;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String issuerReferenceData;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String orgExchangeIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String initiatingPartyIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String transactionResponse;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String transactionResponseReason;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String transactionAddInformation;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String processStatus;

        /// <summary>
        /// Embedded by value in declaration order, so reordering or resizing any nested struct
        /// shifts every field after it.
        /// </summary>
        public MessageStatusPaymentNativeResult paymentResult;
        public ReversalNativeResult reversalResult;
        public RefundNativeResult refundResult;
        public PreAuthNativeResult preAuthResult;
        public PreAuthCompletionNativeResult preAuthCompletionResult;
        public AuthAdjustmentNativeResult authAdjustmentResult;
    }
}
