/*
 * Wraps one native message-status object so it can be configured from a MessageStatusParam and
 * then started. The constructor creates the handle and pushes every request field into it through
 * native setters. Each setter's bool result goes through Ensure, which turns false into an
 * InvalidOperationException. After construction, callers can set the transport (terminal, LAN,
 * USB, UART or service destination) and then call Start with a callback set built by
 * NativeCallbacks. NativeCallbacks converts each native result into a MessageStatusResult before
 * handing it on. The adapter owns the handle, and Dispose releases the native object.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DalnoDex.Internal
{
    internal sealed class MessageStatusNativeAdapter : IDisposable
    {
        /// <summary>
        /// If any setter in Apply fails, the handle is released before the exception propagates, so
        /// a half-configured native object never outlives a failed construction.
        /// </summary>
        internal MessageStatusNativeAdapter(MessageStatusParam param)
        {
            _handle = MessageStatusSafeHandle.Create();
            try
            {
                Apply(param);
            }
            catch
            {
                _handle.Dispose();
                throw;
            }
        }

        // Configuration wrappers
        internal void Terminal(string value)
        {
            // Each transport wrapper forwards its arguments to the native object and throws,
            // naming the operation, when the native call returns false.
            Ensure(MessageStatusNativeMethods.Terminal(_handle, value), "Terminal");
        }

        internal void ServiceDestination(string value)
        {
            Ensure(MessageStatusNativeMethods.ServiceDestination(_handle, value), "ServiceDestination");
        }

        internal void ServiceDestination(string serviceId, string serialNumber)
        {
            Ensure(MessageStatusNativeMethods.ServiceDestination(_handle, serviceId, serialNumber), "ServiceDestination");
        }

        internal void TerminalOnLan(string ip, string port)
        {
            Ensure(MessageStatusNativeMethods.TerminalOnLan(_handle, ip, port), "TerminalOnLan");
        }

        internal void TerminalOnUsb(string value)
        {
            Ensure(MessageStatusNativeMethods.TerminalOnUsb(_handle, value), "TerminalOnUsb");
        }

        internal void TerminalOnUart(string value)
        {
            Ensure(MessageStatusNativeMethods.TerminalOnUart(_handle, value), "TerminalOnUart");
        }

        // Runtime
        internal bool Start(MessageStatusNativeCallbacks callbacks)
        {
            // Unlike the setters, a false return here is passed back to the caller rather than
            // turned into an exception.
            return MessageStatusNativeMethods.StartAsyncExchange(_handle, callbacks);
        }

        internal string GetExchangeIdentification()
        {
            // The builder starts with a capacity of 256 characters and is passed to the native
            // call; whatever it holds afterwards is returned.
            var builder = new StringBuilder(256);
            Ensure(MessageStatusNativeMethods.GetExchangeIdentification(_handle, builder), "ExchangeIdentification");
            return builder.ToString();
        }

        public void Dispose()
        {
            // Disposing the handle runs its ReleaseHandle, which destroys the native object.
            _handle.Dispose();
        }

        private void Apply(MessageStatusParam param)
        {
            // Setters run in this fixed order and stop at the first failure. Only the optional
            // strings, the transaction-type code and the document-qualifier list can be skipped;
            // the original exchange identification, the reprint flag and the retailer flag are
            // always sent.
            ApplyRetailer(param);
            Ensure(MessageStatusNativeMethods.SetOriginalExchangeIdentification(_handle, param.OrgExchangeIdentification), "OrgExchangeIdentification");
            ApplyString(param.InitiatingPartyIdentification, value =>
                MessageStatusNativeMethods.SetInitiatingPartyIdentification(_handle, value),
                "InitiatingPartyIdentification");
            ApplyString(param.OrgTransactionReference, value =>
                MessageStatusNativeMethods.SetOriginalTransactionReference(_handle, value),
                "OrgTransactionReference");
            Ensure(MessageStatusNativeMethods.SetReceiptReprintFlag(_handle, param.ReceiptReprintFlag), "ReceiptReprintFlag");
            ApplyCode(param.OrgTransactionType, value =>
                MessageStatusNativeMethods.SetOriginalTransactionType(_handle, value),
                "OrgTransactionType");
            ApplyDocumentQualifier(param.DocumentQualifier);
        }

        private void ApplyRetailer(BaseRetailerParam param)
        {
            ApplyString(param.CashierIdentification, value =>
                MessageStatusNativeMethods.SetCashierIdentification(_handle, value),
                "CashierIdentification");
            Ensure(MessageStatusNativeMethods.SetRunInBackground(_handle, param.RunInBackground), "RunInBackground");
        }

        private void ApplyDocumentQualifier(IReadOnlyList<ReceiptOutputTarget> source)
        {
            // An empty list sends nothing to the native side, so no document qualifier is set at
            // all.
            if (source.Count == 0)
            {
                return;
            }
            // The array is sized to the list, so three targets produce three entries and a count
            // of 3.
            var values = new MessageStatusNativeReceiptOutputTarget[source.Count];
            for (var i = 0; i < values.Length; i++)
            {
                values[i].Content = ActionMessageProtocolCode.ToProtocol(source[i]);
            }
            Ensure(MessageStatusNativeMethods.SetDocumentQualifier(_handle, values, values.Length), "DocumentQualifier");
        }

        private static MessageStatusResult ToPublicResult(MessageStatusNativeResult value)
        {
            // The payment, reversal, refund and pre-auth results are each reduced to their nested
            // response field. Only the top-level response is mapped through ResponseCodeMapper.
            return new MessageStatusResult()
            {
                ExchangeIdentification = value.exchangeIdentification,
                CashierIdentification = value.cashierIdentification,
                RecipientPartyIdentification = value.recipientPartyIdentification,
                Response = ResponseCodeMapper.FromProtocol(value.response),
                ResponseReason = value.responseReason,
                AuthRspnReason = value.authRspnReason,
                AdditionalResponseInformation = value.additionalResponseInformation,
                IssuerReferenceData = value.issuerReferenceData,
                OrgExchangeIdentification = value.orgExchangeIdentification,
                InitiatingPartyIdentification = value.initiatingPartyIdentification,
                PaymentResult = value.paymentResult.response,
                ReversalResult = value.reversalResult.response,
                RefundResult = value.refundResult.response,
                PreAuthResult = value.preAuthResult.response
            };
        }

        private static void ApplyString(string value, Func<string, bool> setter, string field)
        {
            // Null and empty strings are both skipped, so such a field is left at whatever the
            // native object holds by default.
            if (!string.IsNullOrEmpty(value))
            {
                Ensure(setter(value), field);
            }
        }

        private static void ApplyCode<T>(T value, Func<string, bool> setter, string field) where T : struct
        {
            // A code whose protocol form is an empty string is treated as unset and skipped.
            var protocol = FinancialProtocolCode.ToProtocol(value);
            if (protocol.Length != 0)
            {
                Ensure(setter(protocol), field);
            }
        }

        private static void Ensure(bool result, string operation)
        {
            if (!result)
            {
                // The message carries only the operation label, not the value that was rejected.
                throw new InvalidOperationException($"Native MessageStatus operation failed: {operation}.");
            }
        }

        /// <summary>
        /// The result delegate wraps the caller's action, so the caller receives converted
        /// MessageStatusResult objects. Error callbacks are passed through unchanged.
        /// </summary>
        internal static MessageStatusNativeCallbacks NativeCallbacks(MessageStatusNativeErrorCallback onError, Action<MessageStatusResult> onResult) => new MessageStatusNativeCallbacks
        {
            onError = onError,
            onResult = value => onResult(ToPublicResult(value))
        };

        private readonly MessageStatusSafeHandle _handle;
    }
}
