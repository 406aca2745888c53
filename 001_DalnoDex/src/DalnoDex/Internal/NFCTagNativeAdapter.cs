/*
 * Wraps one native NFC-tag object so it can be configured from an NFCTagParam and then started.
 * The constructor creates the handle and applies the retailer fields, message content, detect
 * count and maximum waiting time. A false return from any native setter becomes an
 * InvalidOperationException. NativeCallbacks wraps the result callback so each native result
 * reaches the caller as an NFCTagResult.
 */
using System;
using System.Text;

namespace DalnoDex.Internal
{
    internal sealed class NFCTagNativeAdapter : IDisposable
    {
        /// <summary>
        /// A failure in Apply disposes the freshly created handle before rethrowing, so no native
        /// object is left behind.
        /// </summary>
        internal NFCTagNativeAdapter(NFCTagParam param)
        {
            _handle = NFCTagSafeHandle.Create();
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
            // Each transport wrapper forwards to the native object and throws, naming the
            // operation, if it returns false.
            Ensure(NFCTagNativeMethods.Terminal(_handle, value), "Terminal");
        }

        internal void ServiceDestination(string value)
        {
            Ensure(NFCTagNativeMethods.ServiceDestination(_handle, value), "ServiceDestination");
        }

        internal void ServiceDestination(string serviceId, string serialNumber)
        {
            Ensure(NFCTagNativeMethods.ServiceDestination(_handle, serviceId, serialNumber), "ServiceDestination");
        }

        internal void TerminalOnLan(string ip, string port)
        {
            Ensure(NFCTagNativeMethods.TerminalOnLan(_handle, ip, port), "TerminalOnLan");
        }

        internal void TerminalOnUsb(string value)
        {
            Ensure(NFCTagNativeMethods.TerminalOnUsb(_handle, value), "TerminalOnUsb");
        }

        internal void TerminalOnUart(string value)
        {
            Ensure(NFCTagNativeMethods.TerminalOnUart(_handle, value), "TerminalOnUart");
        }

        // Runtime
        internal bool Start(NfcTagNativeCallbacks callbacks)
        {
            // The native start result is returned as-is; false is not converted into an exception.
            return NFCTagNativeMethods.StartAsyncExchange(_handle, callbacks);
        }

        internal string GetExchangeIdentification()
        {
            // The 256-character builder is the buffer the native call fills with the exchange
            // identification.
            var builder = new StringBuilder(256);
            Ensure(NFCTagNativeMethods.GetExchangeIdentification(_handle, builder), "ExchangeIdentification");
            return builder.ToString();
        }

        public void Dispose()
        {
            _handle.Dispose();
        }

        private void Apply(NFCTagParam param)
        {
            ApplyRetailer(param);
            Ensure(NFCTagNativeMethods.SetMessageContent(_handle, param.MessageContent), "MessageContent");
            // The checked casts throw OverflowException if the value does not fit in an int. That
            // exception reaches the constructor's catch, which disposes the handle and rethrows.
            Ensure(NFCTagNativeMethods.SetDetectCount(_handle, checked((int)param.DetectCount)), "DetectCount");
            Ensure(NFCTagNativeMethods.SetMaximumWaitingTime(_handle, checked((int)param.MaximumWaitingTime)), "MaximumWaitingTime");
        }

        private void ApplyRetailer(BaseRetailerParam param)
        {
            ApplyString(param.CashierIdentification, value =>
                NFCTagNativeMethods.SetCashierIdentification(_handle, value),
                "CashierIdentification");
            // The background flag is always sent, while a null or empty cashier identification is
            // skipped.
            Ensure(NFCTagNativeMethods.SetRunInBackground(_handle, param.RunInBackground), "RunInBackground");
        }

        private static NFCTagResult ToPublicResult(NfcTagNativeResult value)
        {
            // The detect count is copied back from the native result, so the caller sees the value
            // the native side reports, not the one requested.
            return new NFCTagResult()
            {
                ExchangeIdentification = value.exchangeIdentification,
                CashierIdentification= value.cashierIdentification,
                RecipientPartyIdentification = value.recipientPartyIdentification,
                Response = ResponseCodeMapper.FromProtocol(value.response),
                ResponseReason = value.responseReason,
                AuthRspnReason = value.authRspnReason,
                AdditionalResponseInformation = value.additionalResponseInformation,
                IssuerReferenceData = value.issuerReferenceData,
                DetectCount = value.detectCount
            };
        }

        private static void ApplyString(string value, Func<string, bool> setter, string field)
        {
            if (!string.IsNullOrEmpty(value))
            {
                Ensure(setter(value), field);
            }
        }

        private static void ApplyCode<T>(T value, Func<string, bool> setter, string field) where T : struct
        {
            // An empty protocol string marks the code as unset and the setter is not called.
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
                throw new InvalidOperationException($"Native NFCTag operation failed: {operation}.");
            }
        }

        /// <summary>
        /// Error callbacks pass straight through; result callbacks are converted before the
        /// caller's action runs.
        /// </summary>
        internal static NfcTagNativeCallbacks NativeCallbacks(NfcTagNativeErrorCallback onError, Action<NFCTagResult> onResult) => new NfcTagNativeCallbacks
        {
            onError = onError,
            onResult = value => onResult(ToPublicResult(value))
        };

        private readonly NFCTagSafeHandle _handle;
    }
}
