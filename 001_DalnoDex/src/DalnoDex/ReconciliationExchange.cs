/*
 * Drives a single reconciliation request through ReconciliationNativeAdapter. Callers may set
 * routing with Destination and then call StartAsyncExchange once. That call wraps the result and
 * error delegates in a CallbackState, makes native callbacks that forward to the static
 * OnNativeResult and OnNativeError, and stores them in the static PendingCallbacks table. It then
 * starts the adapter and hands back the exchange identification right away. The outcome comes
 * later through those delegates, each of which first drops the table entry. The _started flag
 * allows routing only before start and start only once.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DalnoDex.Internal;

namespace DalnoDex
{
    public sealed class ReconciliationExchange
    {
        /// <summary>
        /// Error code sent to the error callback when the caller's result callback throws, together
        /// with that exception's message.
        /// </summary>
        private const int CallbackFailed = -2;

        private static readonly object CallbackSyncRoot = new object();
        /// <summary>
        /// Keeps a started reconciliation's native callbacks referenced until a callback or a
        /// failed start removes the entry. It is keyed by reference on CallbackState, one key per
        /// start, and every access locks CallbackSyncRoot because all instances share it.
        /// </summary>
        private static readonly Dictionary<CallbackState, ReconciliationNativeCallbacks> PendingCallbacks = new Dictionary<CallbackState, ReconciliationNativeCallbacks>();

        private readonly ReconciliationNativeAdapter _native;
        /// <summary>
        /// Set from 0 to 1 once, by Interlocked in StartAsyncExchange, and never reset, even if the
        /// native start returns false.
        /// </summary>
        private int _started;

        internal ReconciliationExchange(ReconciliationParam param)
        {
            // The adapter exists from construction, so Destination can change its routing before
            // the exchange starts.
            this._native = new ReconciliationNativeAdapter(param);
            this.ExchangeIdentification = string.Empty;
        }

        /// <summary>
        /// Stays empty until a successful start; a null id from the adapter is stored as empty.
        /// </summary>
        public string ExchangeIdentification { get; private set; }

        public ReconciliationExchange Destination(Destination destination)
        {
            // Rejects routing changes once started, so Destination must be called before
            // StartAsyncExchange.
            this.EnsureNotStarted();
            DestinationRouter.Apply(
                destination,
                this._native.Terminal,
                this._native.ServiceDestination,
                this._native.ServiceDestination,
                this._native.TerminalOnLan,
                this._native.TerminalOnUsb,
                this._native.TerminalOnUart);
            // Returning this lets the caller chain Destination into StartAsyncExchange.
            return this;
        }

        public string StartAsyncExchange(Action<ReconciliationResult> resultCallback, Action<int, string> errorCallback)
        {
            if (resultCallback == null)
            {
                throw new ArgumentNullException("resultCallback");
            }
            if (errorCallback == null)
            {
                throw new ArgumentNullException("errorCallback");
            }
            // Arguments are checked first, so a null delegate throws without consuming the one
            // allowed start; any later call, even after a failed start, lands here and throws.
            if (Interlocked.CompareExchange(ref this._started, 1, 0) != 0)
            {
                throw new InvalidOperationException("ReconciliationExchange can only be started once.");
            }

            CallbackState state = new CallbackState(resultCallback, errorCallback);
            // The two lambdas share one CallbackState, so the native callbacks reach the caller's
            // delegates without referring to this exchange.
            ReconciliationNativeCallbacks callbacks = ReconciliationNativeAdapter.NativeCallbacks((code, message) => OnNativeError(state, code, message), result => OnNativeResult(state, result));
            lock (CallbackSyncRoot)
            {
                // Added before the adapter starts, so a callback arriving during Start finds an
                // entry to remove.
                PendingCallbacks[state] = callbacks;
            }
            try
            {
                // A false return removes the entry and yields an empty id, but the exchange stays
                // marked as started and cannot be restarted.
                if (!this._native.Start(callbacks))
                {
                    ReleaseCallbacks(state);
                    this.ExchangeIdentification = string.Empty;
                    return string.Empty;
                }

                this.ExchangeIdentification = this._native.GetExchangeIdentification() ?? string.Empty;
                return this.ExchangeIdentification;
            }
            finally
            {
                // Disposes the adapter on every path out of the try, whether Start failed,
                // succeeded or threw, while the result may still arrive later.
                this._native.Dispose();
            }
        }

        private static void OnNativeError(CallbackState callbacks, int code, string message)
        {
            // The entry is dropped before the caller's delegate runs, and a null message is passed
            // as empty; a throw from the error callback is swallowed here.
            ReleaseCallbacks(callbacks);
            try
            {
                if (callbacks.ErrorCallback != null)
                {
                    callbacks.ErrorCallback(code, message ?? string.Empty);
                }
            }
            catch (Exception)
            {
            }
        }

        private static void OnNativeResult(CallbackState callbacks, ReconciliationResult result)
        {
            // When the result callback throws, the error callback gets CallbackFailed and the
            // exception message, so the caller may see both delegates run; a throw from that error
            // callback is swallowed.
            ReleaseCallbacks(callbacks);
            try
            {
                if (callbacks.ResultCallback != null)
                {
                    callbacks.ResultCallback(result);
                }
            }
            catch (Exception exception)
            {
                try
                {
                    if (callbacks.ErrorCallback != null)
                    {
                        callbacks.ErrorCallback(CallbackFailed, exception.Message);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void EnsureNotStarted()
        {
            if (Volatile.Read(ref this._started) != 0)
            {
                throw new InvalidOperationException("ReconciliationExchange routing cannot be changed after start.");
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
        /// One instance per start; it is the PendingCallbacks key and carries the delegates, which
        /// were checked for null before it was built.
        /// </summary>
        private sealed class CallbackState
        {
            internal CallbackState(Action<ReconciliationResult> resultCallback, Action<int, string> errorCallback)
            {
                this.ResultCallback = resultCallback;
                this.ErrorCallback = errorCallback;
            }

            internal Action<ReconciliationResult> ResultCallback { get; private set; }

            internal Action<int, string> ErrorCallback { get; private set; }
        }
    }
}
