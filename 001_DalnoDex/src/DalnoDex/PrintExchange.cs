/*
 * Runs one asynchronous print request. Routing is set through Destination, then StartAsyncExchange
 * starts the native adapter once and returns its exchange identification, or an empty string when
 * the start fails. The native side later answers through OnNativeError or OnNativeResult. Each
 * removes the registration from the shared static table first, then calls the caller's callbacks
 * with their exceptions caught. OnNativeResult maps the PrintNativeResult into a PrintResult, with
 * Response converted by ResponseCodeMapper. Destination must be called before the start.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DalnoDex.Internal;

namespace DalnoDex
{
    public sealed class PrintExchange
    {
        /// <summary>
        /// Error code given to the error callback when the result callback itself throws.
        /// </summary>
        private const int CallbackFailed = -2;

        private static readonly object CallbackSyncRoot = new object();
        /// <summary>
        /// Static and shared by all print exchanges under CallbackSyncRoot; each entry keeps an
        /// exchange's callbacks reachable between registration and the first native reply.
        /// </summary>
        private static readonly Dictionary<CallbackState, PrintCallbacks> PendingCallbacks =
            new Dictionary<CallbackState, PrintCallbacks>();

        private readonly PrintNativeAdapter _native;
        /// <summary>
        /// Claimed by Interlocked.CompareExchange from 0 to 1 and never cleared, so a second start
        /// throws even after a failed first one.
        /// </summary>
        private int _started;

        internal PrintExchange(PrintParam snapshot)
        {
            _native = new PrintNativeAdapter(snapshot);
            ExchangeIdentification = string.Empty;
        }

        public string ExchangeIdentification { get; private set; }

        public PrintExchange Destination(Destination destination)
        {
            EnsureNotStarted();
            // ServiceOnTerminal uses the ServiceDestination overload that takes two strings.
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

        public string StartAsyncExchange(
            Action<PrintResult> resultCallback,
            Action<int, string> errorCallback)
        {
            if (resultCallback == null)
            {
                throw new ArgumentNullException(nameof(resultCallback));
            }
            if (errorCallback == null)
            {
                throw new ArgumentNullException(nameof(errorCallback));
            }
            // Only the first caller wins the swap of 0 for 1; concurrent or later calls get
            // InvalidOperationException before anything is registered.
            if (Interlocked.CompareExchange(ref _started, 1, 0) != 0)
            {
                throw new InvalidOperationException(
                    "PrintExchange can only be started once.");
            }

            var state = new CallbackState(resultCallback, errorCallback);
            try
            {
                var callbacks = new PrintCallbacks
                {
                    OnError = (code, message) =>
                        OnNativeError(state, code, message),
                    OnResult = nativeResult =>
                        OnNativeResult(state, nativeResult)
                };
                lock (CallbackSyncRoot)
                {
                    // Registered before Start, since the native side may answer while Start is
                    // still running.
                    PendingCallbacks[state] = callbacks;
                }
                // When the start fails, the entry is dropped at once and an empty identification
                // is returned.
                if (!_native.Start(callbacks))
                {
                    ReleaseCallbacks(state);
                    ExchangeIdentification = string.Empty;
                    return string.Empty;
                }

                ExchangeIdentification = _native.GetExchangeIdentification()
                    ?? string.Empty;
                return ExchangeIdentification;
            }
            finally
            {
                // Disposed right after the start attempt on every path; replies come later through
                // the registered delegates.
                _native.Dispose();
            }
        }

        private void EnsureNotStarted()
        {
            // Routing is fixed once the flag is set, so calling Destination after
            // StartAsyncExchange throws.
            if (Volatile.Read(ref _started) != 0)
            {
                throw new InvalidOperationException(
                    "PrintExchange routing cannot be changed after start.");
            }
        }

        private static void OnNativeError(
            CallbackState callbacks,
            int code,
            string message)
        {
            // Released before calling out, so the entry is gone even if the caller's callback
            // throws; a null message becomes an empty string.
            ReleaseCallbacks(callbacks);
            try
            {
                callbacks.ErrorCallback?.Invoke(code, message ?? string.Empty);
            }
            catch
            {
                // Native callback boundary; exceptions are contained here.
            }
        }

        private static void OnNativeResult(
            CallbackState callbacks,
            PrintNativeResult nativeResult)
        {
            ReleaseCallbacks(callbacks);
            // Copies the base response fields; only Response is translated, and the strings pass
            // through unchanged, nulls included.
            var result = new PrintResult
            {
                ExchangeIdentification =
                    nativeResult.ExchangeIdentification,
                CashierIdentification =
                    nativeResult.CashierIdentification,
                RecipientPartyIdentification =
                    nativeResult.RecipientPartyIdentification,
                Response = ResponseCodeMapper.FromProtocol(
                    nativeResult.Response),
                ResponseReason = nativeResult.ResponseReason,
                AuthRspnReason = nativeResult.AuthRspnReason,
                AdditionalResponseInformation =
                    nativeResult.AdditionalResponseInformation,
                IssuerReferenceData =
                    nativeResult.IssuerReferenceData
            };

            try
            {
                callbacks.ResultCallback?.Invoke(result);
            }
            catch (Exception exception)
            {
                try
                {
                    // A result handler exception becomes error code -2 with its message; a
                    // throwing error handler is swallowed too.
                    callbacks.ErrorCallback?.Invoke(
                        CallbackFailed,
                        exception.Message);
                }
                catch
                {
                    // Preserve callback isolation even if the error consumer faults.
                }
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
        /// Used as the table key by reference, one per start, so concurrent exchanges never share
        /// an entry.
        /// </summary>
        private sealed class CallbackState
        {
            internal CallbackState(
                Action<PrintResult> resultCallback,
                Action<int, string> errorCallback)
            {
                ResultCallback = resultCallback;
                ErrorCallback = errorCallback;
            }

            internal Action<PrintResult> ResultCallback { get; }

            internal Action<int, string> ErrorCallback { get; }
        }
    }
}
