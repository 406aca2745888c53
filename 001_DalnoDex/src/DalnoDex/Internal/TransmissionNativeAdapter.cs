/*
 * Builds a native free-form message transmission from a TransmissionParam and starts it on a
 * terminal, following the same lifecycle as the reversal adapter. TransmissionSafeHandle owns the
 * native object. The adapter constructor applies the retailer fields and the four transmission
 * fields, and disposes the handle if any of them fails. The caller can then set a destination and
 * call Start, and the result comes back through static callbacks. Those callbacks convert it into
 * a TransmissionResult for TransmissionExchange.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Text;

namespace DalnoDex.Internal
{
    /// <summary>
    /// Owns one native transmission object; the base class ensures Destroy runs at most once, and
    /// only for a non-zero, non-minus-one handle.
    /// </summary>
    internal sealed class TransmissionSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private TransmissionSafeHandle() : base(ownsHandle: true)
        {
        }

        internal static TransmissionSafeHandle Create()
        {
            IntPtr handle = TransmissionNativeMethods.Create();
            // A zero pointer means native creation failed, so no wrapper is built around it.
            if (handle == IntPtr.Zero)
            {
                throw new InvalidOperationException("Failed to create native transmission object.");
            }

            TransmissionSafeHandle safeHandle = new TransmissionSafeHandle();
            safeHandle.SetHandle(handle);
            return safeHandle;
        }

        protected override bool ReleaseHandle()
        {
            TransmissionNativeMethods.Destroy(handle);
            return true;
        }
    }

    internal sealed class TransmissionNativeAdapter : IDisposable
    {
        /// <summary>
        /// Builds one callback struct per exchange. TransmissionExchange keeps it until its native
        /// callback has come, so native code can still call the delegates after Start returns.
        /// </summary>
        internal static TransmissionNativeCallbacks NativeCallbacks(TransmissionNativeErrorCallback onError, Action<TransmissionResult> onResult) => new TransmissionNativeCallbacks
        {
            onError = onError,
            onResult = value => onResult(ToPublicResult(value))
        };

        private readonly TransmissionSafeHandle _handle;

        internal TransmissionNativeAdapter(TransmissionParam param)
        {
            _handle = TransmissionSafeHandle.Create();
            try
            {
                // On any setter failure the handle is released before rethrowing, because the
                // caller never gets an adapter to dispose.
                Apply(param);
            }
            catch
            {
                _handle.Dispose();
                throw;
            }
        }

        internal void Terminal(String value)
        {
            Ensure(TransmissionNativeMethods.Terminal(_handle, value), nameof(Terminal));
        }

        internal void ServiceDestination(String value)
        {
            Ensure(TransmissionNativeMethods.ServiceDestination(_handle, value), nameof(ServiceDestination));
        }

        internal void ServiceDestination(String serviceId, String serialNumber)
        {
            Ensure(TransmissionNativeMethods.ServiceDestination(_handle, serviceId, serialNumber), nameof(ServiceDestination));
        }

        internal void TerminalOnLan(String ip, String port)
        {
            Ensure(TransmissionNativeMethods.TerminalOnLan(_handle, ip, port), nameof(TerminalOnLan));
        }

        internal void TerminalOnUsb(String value)
        {
            Ensure(TransmissionNativeMethods.TerminalOnUsb(_handle, value), nameof(TerminalOnUsb));
        }

        internal void TerminalOnUart(String value)
        {
            Ensure(TransmissionNativeMethods.TerminalOnUart(_handle, value), nameof(TerminalOnUart));
        }

        /// <summary>
        /// Returns the native result unchecked: a failed start is reported as false, not as an
        /// exception.
        /// </summary>
        internal Boolean Start(TransmissionNativeCallbacks callbacks)
        {
            return TransmissionNativeMethods.StartAsyncExchange(_handle, callbacks);
        }

        internal String GetExchangeIdentification()
        {
            // The StringBuilder capacity of 256 is the buffer size the native call can write the
            // identification into.
            StringBuilder value = new StringBuilder(256);
            Ensure(TransmissionNativeMethods.GetExchangeIdentification(_handle, value), "ExchangeIdentification");
            return value.ToString();
        }

        public void Dispose()
        {
            _handle.Dispose();
        }

        /// <summary>
        /// All four transmission fields are sent unconditionally, even when they hold their default
        /// values.
        /// </summary>
        private void Apply(TransmissionParam param)
        {
            ApplyRetailer(param);
            Ensure(TransmissionNativeMethods.SetDestinationAddress(_handle, param.DestinationAddress), "DestinationAddress");
            Ensure(TransmissionNativeMethods.SetMaximumTransmissionTime(_handle, param.MaximumTransmissionTime), "MaximumTransmissionTime");
            // The message bytes are decoded as UTF-8 before they are sent; invalid sequences
            // become U+FFFD. A null array makes GetString throw ArgumentNullException.
            Ensure(TransmissionNativeMethods.SetMessageToSend(_handle, Encoding.UTF8.GetString(param.MessageToSend)), "MessageToSend");
            Ensure(TransmissionNativeMethods.SetMaximumWaitingTime(_handle, param.MaximumWaitingTime), "MaximumWaitingTime");
        }

        private void ApplyRetailer(BaseRetailerParam param)
        {
            // Cashier identification is sent only when non-empty, but RunInBackground is always
            // sent.
            ApplyString(param.CashierIdentification, value => TransmissionNativeMethods.SetCashierIdentification(_handle, value), "CashierIdentification");
            Ensure(TransmissionNativeMethods.SetRunInBackground(_handle, param.RunInBackground), "RunInBackground");
        }

        /// <summary>
        /// Runs inside the native result callback. Only the response code is mapped to an enum;
        /// every other field is copied as it is.
        /// </summary>
        private static TransmissionResult ToPublicResult(TransmissionNativeResult value)
        {
            return new TransmissionResult
            {
                ExchangeIdentification = value.exchangeIdentification,
                CashierIdentification = value.cashierIdentification,
                RecipientPartyIdentification = value.recipientPartyIdentification,
                Response = ResponseCodeMapper.FromProtocol(value.response),
                ResponseReason = value.responseReason,
                AuthRspnReason = value.authRspnReason,
                AdditionalResponseInformation = value.additionalResponseInformation,
                IssuerReferenceData = value.issuerReferenceData,
                ReceivedMessage = value.receivedMessage
            };
        }

        private static void ApplyString(String value, Func<String, Boolean> setter, String field)
        {
            // Null and empty strings skip the native call, so the native default stays in place.
            if (!String.IsNullOrEmpty(value))
            {
                Ensure(setter(value), field);
            }
        }

        private static void ApplyCode<T>(T value, Func<String, Boolean> setter, String field)
            where T : struct
        {
            String protocol = FinancialProtocolCode.ToProtocol(value);
            if (protocol.Length != 0)
            {
                Ensure(setter(protocol), field);
            }
        }

        private static void Ensure(Boolean result, String operation)
        {
            // Turns a native false into an exception that names the failed field or method.
            if (!result)
            {
                throw new InvalidOperationException("Native Transmission operation failed: " + operation + ".");
            }
        }
    }
}
