/*
 * Runs one asynchronous NFC tag request. Routing is set through Destination, StartAsyncExchange
 * starts the native adapter once and returns its exchange identification, and the native side
 * later answers through OnNativeError or OnNativeResult. Both handlers remove the registration
 * from the shared static table, then call the caller's callbacks with their exceptions caught.
 * Unlike the display and print exchanges, the native result is already an NFCTagResult and is
 * passed on as it is. Destination must come before the start.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DalnoDex.Internal;

namespace DalnoDex
{
    public sealed class NFCTagExchange
    {
        private const int CallbackFailed = -2;

        private static readonly object CallbackSyncRoot = new object();
        /// <summary>
        /// Shared across instances under CallbackSyncRoot; keeps each exchange's callbacks object
        /// reachable from registration until the first native reply removes it.
        /// </summary>
        private static readonly Dictionary<CallbackState, NfcTagNativeCallbacks> PendingCallbacks = new Dictionary<CallbackState, NfcTagNativeCallbacks>();

        private readonly NFCTagNativeAdapter _native;
        /// <summary>
        /// Set once from 0 to 1 with Interlocked and never reset, so a failed start still blocks a
        /// second one.
        /// </summary>
        private int _started;

        internal NFCTagExchange(NFCTagParam param)
        {
            _native = new NFCTagNativeAdapter(param);
            ExchangeIdentification = string.Empty;
        }

        public string ExchangeIdentification { get; private set; }

        public NFCTagExchange Destination(Destination destination)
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

        public string StartAsyncExchange(
            Action<NFCTagResult> resultCallback,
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
            if (Interlocked.CompareExchange(ref _started, 1, 0) != 0)
            {
                throw new InvalidOperationException(
                    "NFCTagExchange can only be started once.");
            }

            var state = new CallbackState(resultCallback, errorCallback);
            // The callbacks object comes from the adapter's factory and is registered before the
            // try block and ahead of Start, so its entry exists before the native side can answer.
            var callbacks = NFCTagNativeAdapter.NativeCallbacks((code, message) => OnNativeError(state, code, message), result => OnNativeResult(state, result));
            lock (CallbackSyncRoot)
            {
                PendingCallbacks[state] = callbacks;
            }
            try
            {
                // A false return removes the registration at once and yields an empty
                // identification.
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
                // Disposed right after the start attempt on every path, so each adapter is used
                // for one start only.
                _native.Dispose();
            }
        }

        private static void OnNativeError(CallbackState callbacks, int code, string message)
        {
            // Removing first keeps the table entry from lingering when the caller's callback
            // throws; a null message is passed on as an empty string.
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

        private static void OnNativeResult(CallbackState callbacks, NFCTagResult result)
        {
            ReleaseCallbacks(callbacks);
            try
            {
                callbacks.ResultCallback?.Invoke(result);
            }
            catch (Exception exception)
            {
                try
                {
                    // A throwing result handler is turned into error code -2 with the exception
                    // message; a throwing error handler is swallowed as well.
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

        private void EnsureNotStarted()
        {
            if (Volatile.Read(ref _started) != 0)
            {
                throw new InvalidOperationException(
                    "NFCTagExchange routing cannot be changed after start.");
            }
        }

        /// <summary>
        /// Removing a key that is no longer present does nothing, so a second reply for the same
        /// exchange is harmless here.
        /// </summary>
        private static void ReleaseCallbacks(CallbackState callbacks)
        {
            lock (CallbackSyncRoot)
            {
                PendingCallbacks.Remove(callbacks);
            }
        }

        private sealed class CallbackState
        {
            internal CallbackState(
                Action<NFCTagResult> resultCallback,
                Action<int, string> errorCallback)
            {
                ResultCallback = resultCallback;
                ErrorCallback = errorCallback;
            }

            internal Action<NFCTagResult> ResultCallback { get; }

            internal Action<int, string> ErrorCallback { get; }
        }
    }
}
