/*
 * Runs one pre-authorisation through a PreAuthNativeAdapter built from the PreAuthParam and hands
 * the caller either a PreAuthResult, passed through unchanged, or an error code and message.
 * Destination edits the adapter's routing until the first StartAsyncExchange, and after that both
 * calls throw. Start registers the native callbacks in a type-wide static table, starts the
 * adapter, reads the identifier and disposes the adapter in a finally block. Native notifications
 * clear the table entry and then invoke the caller's delegates inside try blocks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DalnoDex.Internal;

namespace DalnoDex
{
    /// <summary>
    /// <para>Orchestrates a pre-authorisation exchange through the pre-authorisation native adapter.</para>
    /// <para>StartAsyncExchange is single-use; routing cannot be changed after start.</para>
    /// <para>If native start returns failure, this exchange returns an empty exchangeIdentification and does not call the registered callbacks.</para>
    /// </summary>
    public sealed class PreAuthExchange
    {
        /// <summary>
        /// Reported to the error callback, with the exception message, when the result callback
        /// throws.
        /// </summary>
        private const int CallbackFailed = -2;

        private readonly PreAuthNativeAdapter _native;
        /// <summary>
        /// Start flag: 0 means routing may still change, 1 means started; it is never set back to
        /// 0.
        /// </summary>
        private int _started;

        internal PreAuthExchange(PreAuthParam param)
        {
            _native = new PreAuthNativeAdapter(param);
            ExchangeIdentification = string.Empty;
        }

        public string ExchangeIdentification { get; private set; }

        public PreAuthExchange Destination(Destination destination)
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

        public string StartAsyncExchange(Action<PreAuthResult> resultCallback, Action<int, string> errorCallback)
        {
            if (resultCallback == null) throw new ArgumentNullException(nameof(resultCallback));
            if (errorCallback == null) throw new ArgumentNullException(nameof(errorCallback));
            // CompareExchange makes the check and the set one atomic step, so two racing calls
            // cannot both start the adapter.
            if (Interlocked.CompareExchange(ref _started, 1, 0) != 0)
            {
                throw new InvalidOperationException("PreAuthExchange can only be started once.");
            }

            CallbackState state = new CallbackState(resultCallback, errorCallback);
            PreAuthNativeCallbacks callbacks = PreAuthNativeAdapter.NativeCallbacks((code, message) => OnNativeError(state, code, message), result => OnNativeResult(state, result));
            lock (CallbackSyncRoot)
            {
                // Each start uses a fresh CallbackState, so this indexer assignment adds an entry
                // rather than overwriting one.
                PendingCallbacks[state] = callbacks;
            }
            try
            {
                if (!_native.Start(callbacks))
                {
                    // Removes the entry just added, so a failed start leaves the shared table
                    // unchanged.
                    ReleaseCallbacks(state);
                    // Open failure returns an empty exchangeId and does not call errorCallback.
                    ExchangeIdentification = string.Empty;
                    return string.Empty;
                }

                // Null from the adapter collapses to an empty string, so callers see the same
                // value as after a failed start.
                ExchangeIdentification = _native.GetExchangeIdentification() ?? string.Empty;
                return ExchangeIdentification;
            }
            finally
            {
                // Runs on the success, failure and exception paths alike.
                _native.Dispose();
            }
        }

        private static void OnNativeError(CallbackState callbacks, int code, string message)
        {
            ReleaseCallbacks(callbacks);
            try
            {
                callbacks.ErrorCallback?.Invoke(code, message ?? string.Empty);
            }
            catch
            {
            }
        }

        private static void OnNativeResult(CallbackState callbacks, PreAuthResult result)
        {
            // Released before the caller's delegate runs, so a throwing delegate still leaves no
            // entry.
            ReleaseCallbacks(callbacks);
            try
            {
                callbacks.ResultCallback?.Invoke(result);
            }
            catch (Exception ex)
            {
                try
                {
                    // A second failure, thrown by the error callback itself, is caught and
                    // dropped.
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
                throw new InvalidOperationException("PreAuthExchange routing cannot be changed after start.");
            }
        }

        private static void ReleaseCallbacks(CallbackState callbacks)
        {
            lock (CallbackSyncRoot)
            {
                PendingCallbacks.Remove(callbacks);
            }
        }

        private sealed class CallbackState
        {
            internal CallbackState(Action<PreAuthResult> resultCallback, Action<int, string> errorCallback)
            {
                ResultCallback = resultCallback;
                ErrorCallback = errorCallback;
            }

            internal Action<PreAuthResult> ResultCallback { get; }

            internal Action<int, string> ErrorCallback { get; }
        }

        private static readonly object CallbackSyncRoot = new object();
        /// <summary>
        /// Static and guarded by CallbackSyncRoot; shared across all PreAuthExchange instances and
        /// keyed by reference.
        /// </summary>
        private static readonly Dictionary<CallbackState, PreAuthNativeCallbacks> PendingCallbacks = new Dictionary<CallbackState, PreAuthNativeCallbacks>();
    }
}
