/*
 * Runs one asynchronous display request. Routing is set through Destination, then
 * StartAsyncExchange starts the native adapter once and returns its exchange identification. The
 * native side later answers through OnNativeError or OnNativeResult, which remove the registration
 * from the shared static table and pass either a mapped DisplayResult or the error to the caller's
 * callbacks. Exceptions thrown by the caller's callbacks are caught there, so they never travel
 * back into the native caller. Destination must be called before StartAsyncExchange; afterwards it
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DalnoDex.Internal;

namespace DalnoDex
{
    public sealed class DisplayExchange
    {
        /// <summary>
        /// Error code given to the error callback when the result callback itself throws.
        /// </summary>
        private const int CallbackFailed = -2;

        private static readonly object CallbackSyncRoot = new object();
        /// <summary>
        /// Shared by all instances and guarded by CallbackSyncRoot; an entry keeps the callbacks
        /// object reachable from start until the first native error or result for that exchange
        /// removes it.
        /// </summary>
        private static readonly Dictionary<CallbackState, DisplayCallbacks> PendingCallbacks =
            new Dictionary<CallbackState, DisplayCallbacks>();

        private readonly DisplayNativeAdapter _native;
        /// <summary>
        /// Stays 0 until StartAsyncExchange claims it, then stays 1; it is read with Volatile and
        /// set with Interlocked, so two threads cannot both start.
        /// </summary>
        private int _started;

        internal DisplayExchange(DisplayParam snapshot)
        {
            _native = new DisplayNativeAdapter(snapshot);
            ExchangeIdentification = string.Empty;
        }

        public string ExchangeIdentification { get; private set; }

        public DisplayExchange Destination(Destination destination)
        {
            EnsureNotStarted();
            // ServiceOnTerminal goes to the ServiceDestination overload that takes two strings,
            // the primary and the secondary value.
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
            Action<DisplayResult> resultCallback,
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
            // The flag stays set even when the native start fails, so a failed exchange cannot be
            // retried; a new instance is needed.
            if (Interlocked.CompareExchange(ref _started, 1, 0) != 0)
            {
                throw new InvalidOperationException(
                    "DisplayExchange can only be started once.");
            }

            var state = new CallbackState(resultCallback, errorCallback);
            try
            {
                var callbacks = new DisplayCallbacks
                {
                    OnError = (code, message) =>
                        OnNativeError(state, code, message),
                    OnResult = nativeResult =>
                        OnNativeResult(state, nativeResult)
                };
                lock (CallbackSyncRoot)
                {
                    // Registered before Start because the native side may answer while Start is
                    // still running; Dictionary.Remove on a missing key does nothing, so releasing
                    // twice is harmless.
                    PendingCallbacks[state] = callbacks;
                }
                // On failure the registration is removed at once and an empty string is returned,
                // which callers can test for.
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
                // The adapter is disposed on every path right after the start attempt, so each
                // instance talks to native code for one start only.
                _native.Dispose();
            }
        }

        private void EnsureNotStarted()
        {
            if (Volatile.Read(ref _started) != 0)
            {
                throw new InvalidOperationException(
                    "DisplayExchange routing cannot be changed after start.");
            }
        }

        private static void OnNativeError(
            CallbackState callbacks,
            int code,
            string message)
        {
            // Released first so the table entry goes even if the caller's callback throws; a null
            // message is passed on as an empty string.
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
            DisplayNativeResult nativeResult)
        {
            ReleaseCallbacks(callbacks);
            var nativeOutputs = nativeResult.OutputResults;
            // Clamps the reported count to the array: a count of 7 with 3 entries gives 3, a
            // negative count gives 0, and a null array gives 0, so the loop never reads past the
            // array.
            var outputCount = nativeOutputs == null
                ? 0
                : Math.Min(
                    Math.Max(nativeResult.OutputResultCount, 0),
                    nativeOutputs.Length);
            var outputs = new OutputResult[outputCount];
            for (var index = 0; index < outputCount; index++)
            {
                outputs[index] = new OutputResult
                {
                    Content = nativeOutputs[index].Content ?? string.Empty
                };
            }

            var result = new DisplayResult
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
                    nativeResult.IssuerReferenceData,
                OutputResults = Array.AsReadOnly(outputs)
            };

            try
            {
                callbacks.ResultCallback?.Invoke(result);
            }
            catch (Exception exception)
            {
                try
                {
                    // A result handler that throws is reported as error code -2 with the exception
                    // message, so the caller still learns that the exchange ended.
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
        /// Used as the table key by reference: each start creates a new one, so entries of
        /// concurrent exchanges never collide even when they carry the same delegates.
        /// </summary>
        private sealed class CallbackState
        {
            internal CallbackState(
                Action<DisplayResult> resultCallback,
                Action<int, string> errorCallback)
            {
                ResultCallback = resultCallback;
                ErrorCallback = errorCallback;
            }

            internal Action<DisplayResult> ResultCallback { get; }

            internal Action<int, string> ErrorCallback { get; }
        }
    }
}
