/*
 * Runs one payment through a PaymentNativeAdapter created from a PaymentParam snapshot and
 * delivers either a mapped PaymentResult or an error code to the caller. Routing changes are
 * allowed only before the single StartAsyncExchange. The native callback object is parked in a
 * static table keyed by per-start state, and each native notification removes that entry before
 * calling the caller. Unlike the card-acquisition and pre-authorisation exchanges, the result
 * handler converts a PaymentNativeResult with PaymentNativeMapper before the result callback sees
 * it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DalnoDex.Internal;

namespace DalnoDex
{
    /// <summary>
    /// <para>Orchestrates a payment exchange through the payment native adapter; native results are mapped to a PaymentResult.</para>
    /// <para>StartAsyncExchange can only be called once; routing cannot be changed after start.</para>
    /// <para>If native start returns failure, this exchange returns an empty exchangeIdentification and does not call the registered callbacks.</para>
    /// </summary>
    public sealed class PaymentExchange
    {
        private const int CallbackFailed = -2;
        private static readonly object CallbackSyncRoot = new object();
        /// <summary>
        /// Shared by every PaymentExchange and locked on CallbackSyncRoot; entries are added at
        /// start and removed by ReleaseCallbacks, and their values are never read here.
        /// </summary>
        private static readonly Dictionary<CallbackState, PaymentCallbacks> PendingCallbacks = new Dictionary<CallbackState, PaymentCallbacks>();

        private readonly PaymentNativeAdapter _native;
        /// <summary>
        /// 0 before start and 1 from the first StartAsyncExchange onward; nothing resets it.
        /// </summary>
        private int _started;

        internal PaymentExchange(PaymentParam snapshot)
        {
            _native = new PaymentNativeAdapter(snapshot);
            ExchangeIdentification = string.Empty;
        }

        public string ExchangeIdentification { get; private set; }

        public PaymentExchange Destination(Destination destination)
        {
            EnsureNotStarted();
            DestinationRouter.Apply(
                destination,
                _native.Terminal,
                _native.ServiceDestination,
                _native.ServiceDestination,
                _native.TerminalOnLan,
                _native.TerminalOnUsb,
                _native.TerminalOnUart);
            return this;
        }

        public string StartAsyncExchange(Action<PaymentResult> resultCallback, Action<int, string> errorCallback)
        {
            if (resultCallback == null)
            {
                throw new ArgumentNullException(nameof(resultCallback));
            }

            if (errorCallback == null)
            {
                throw new ArgumentNullException(nameof(errorCallback));
            }

            // Only the first call swaps 0 to 1, even under concurrency, and later calls throw. The
            // argument checks run first, so a call with a null delegate leaves the exchange
            // startable.
            if (Interlocked.CompareExchange(ref _started, 1, 0) != 0)
            {
                throw new InvalidOperationException("PaymentExchange can only be started once.");
            }

            var state = new CallbackState(resultCallback, errorCallback);
            try
            {
                var nativeCallbacks = new PaymentCallbacks
                {
                    OnError = (code, message) => OnNativeError(state, code, message),
                    OnResult = nativeResult => OnNativeResult(state, nativeResult),
                };
                // Registered inside the try, so the registration step is also covered by the
                // finally that disposes the adapter.
                lock (CallbackSyncRoot)
                {
                    PendingCallbacks[state] = nativeCallbacks;
                }

                if (!_native.Start(nativeCallbacks))
                {
                    ReleaseCallbacks(state);
                    ExchangeIdentification = string.Empty;
                    return string.Empty;
                }

                // A null identifier is stored and returned as an empty string, matching what a
                // failed start returns.
                ExchangeIdentification = _native.GetExchangeIdentification() ?? string.Empty;
                return ExchangeIdentification;
            }
            finally
            {
                _native.Dispose();
            }
        }

        private static void OnNativeError(CallbackState callbacks, int code, string message)
        {
            // Removal comes first, so a throwing error callback cannot leave the entry in the
            // table.
            ReleaseCallbacks(callbacks);
            try
            {
                // The caller's error callback never sees a null message, and anything it throws is
                // caught and dropped.
                callbacks.ErrorCallback?.Invoke(code, message ?? string.Empty);
            }
            catch
            {
            }
        }

        private static void OnNativeResult(CallbackState callbacks, PaymentNativeResult nativeResult)
        {
            ReleaseCallbacks(callbacks);
            try
            {
                // Mapping runs inside the try, so an exception from
                // PaymentNativeMapper.ToPublicResult is reported the same way as one from the
                // result callback: code -2 with the exception message, through the error callback.
                callbacks.ResultCallback?.Invoke(PaymentNativeMapper.ToPublicResult(nativeResult));
            }
            catch (Exception ex)
            {
                try
                {
                    callbacks.ErrorCallback?.Invoke(CallbackFailed, ex.Message);
                }
                catch
                {
                }
            }
        }

        private void EnsureNotStarted()
        {
            if (Volatile.Read(ref _started) != 0)
            {
                throw new InvalidOperationException("PaymentExchange routing cannot be changed after start.");
            }
        }

        private static void ReleaseCallbacks(CallbackState callbacks)
        {
            lock (CallbackSyncRoot)
            {
                PendingCallbacks.Remove(callbacks);
            }
        }

        /// <summary>
        /// Compared by reference because it has no equality override, so each started exchange is
        /// its own dictionary key.
        /// </summary>
        private sealed class CallbackState
        {
            internal CallbackState(Action<PaymentResult> resultCallback, Action<int, string> errorCallback)
            {
                ResultCallback = resultCallback;
                ErrorCallback = errorCallback;
            }

            internal Action<PaymentResult> ResultCallback { get; }

            internal Action<int, string> ErrorCallback { get; }
        }
    }
}
