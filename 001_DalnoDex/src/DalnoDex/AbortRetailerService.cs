/*
 * Builds the parameters for an abort request and runs one asynchronous abort exchange through a
 * native adapter. AbortParam.Builder writes into its Param, and Build hands back a fresh clone.
 * AbortExchange wraps a param in an AbortNativeAdapter, lets Destination set routing, then
 * StartAsyncExchange starts it at most once. Native result and error notifications arrive through
 * lambdas that capture a per-start CallbackState. That state sits in a static map shared by every
 * exchange until the first notification removes it. Routing must be set before the start;
 * afterwards Destination throws.
 */
using System;
using System.Collections.Generic;
using DalnoDex.Internal;

namespace DalnoDex
{
    /// <summary>
    /// CS equivalent of the JAVA AbortParam.
    /// </summary>
    public sealed class AbortParam : BaseRetailerParam
    {
        #region Functions

        /// <summary>
        /// Each setter writes into the builder's Param and returns the builder so calls can be
        /// chained.
        /// </summary>
        public sealed class Builder : BaseRetailerParamBuilder<Builder, AbortParam>
        {
            public Builder OrgTransactionReference(string value)
            {
                Param.SetOrgTransactionReference(value);
                return this;
            }

            public Builder OrgExchangeIdentification(string value)
            {
                Param.SetOrgExchangeIdentification(value);
                return this;
            }

            public Builder AbortReason(string value)
            {
                Param.SetAbortReason(value);
                return this;
            }

            public Builder TransactionSuccess(bool value)
            {
                Param.SetTransactionSuccess(value);
                return this;
            }

            public AbortParam Build()
            {
                // Returns a clone rather than Param itself, so later setter calls on this builder
                // don't alter a param already returned.
                return Param.Clone();
            }
        }

        public void SetOrgTransactionReference(string value)
        {
            OrgTransactionReference = value;
        }

        public void SetOrgExchangeIdentification(string value)
        {
            OrgExchangeIdentification = value;
        }

        public void SetAbortReason(string value)
        {
            AbortReason = value;
        }

        public void SetTransactionSuccess(bool value)
        {
            TransactionSuccess = value;
        }

        /// <summary>
        /// Base-class state is copied by CopyTo first, then the four fields declared here. These
        /// are strings and a bool, so the clone holds nothing mutable in common with the source.
        /// </summary>
        private AbortParam Clone()
        {
            var clone = new AbortParam();
            CopyTo(clone);
            clone.OrgTransactionReference = OrgTransactionReference;
            clone.OrgExchangeIdentification = OrgExchangeIdentification;
            clone.AbortReason = AbortReason;
            clone.TransactionSuccess = TransactionSuccess;
            return clone;
        }

        #endregion

        #region Properties

        public string OrgTransactionReference { get; set; }

        public string OrgExchangeIdentification { get; set; }

        public string AbortReason { get; set; }

        public bool TransactionSuccess { get; set; }

        #endregion
    }

    /// <summary>
    /// CS equivalent of the JAVA AbortResult.
    /// </summary>
    public sealed class AbortResult : BaseRetailerResult { }

    /// <summary>
    /// C# exchange handle for AbortExchange.
    /// </summary>
    public sealed class AbortExchange
    {
        #region Functions

        internal AbortExchange(AbortParam param)
        {
            _native = new AbortNativeAdapter(param);
            // The identifier stays empty until a start succeeds.
            ExchangeIdentification = string.Empty;
        }

        public AbortExchange Destination(Destination destination)
        {
            // Throws InvalidOperationException once StartAsyncExchange has run, whether or not the
            // native start succeeded, because _started is never reset.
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
            Action<AbortResult> resultCallback,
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

            // Atomically moves _started from 0 to 1. Of two concurrent callers only one sees 0;
            // the other, like any later call, throws. A failed start still leaves the flag at 1,
            // so one exchange object cannot be started a second time.
            if (System.Threading.Interlocked.CompareExchange(ref _started, 1, 0) != 0)
            {
                throw new InvalidOperationException($"{nameof(AbortExchange)} can only be started once.");
            }

            // A new CallbackState per start acts as the dictionary key by reference identity. Both
            // lambdas capture it, so a native notification reaches exactly these user callbacks.
            var state = new CallbackState(resultCallback, errorCallback);
            var callbacks = AbortNativeAdapter.NativeCallbacks((code, message) => OnNativeError(state, code, message), result => OnNativeResult(state, result));
            // Registration happens before the native start, so a notification raised during Start
            // already finds its entry to release. The static map holds the callback set reachable
            // until ReleaseCallbacks runs.
            lock (CallbackSyncRoot)
            {
                PendingCallbacks[state] = callbacks;
            }
            try
            {
                // On a false start the entry is removed here and an empty string is returned
                // instead of an identifier.
                if (!_native.Start(callbacks))
                {
                    ReleaseCallbacks(state);
                    ExchangeIdentification = string.Empty;
                    return string.Empty;
                }

                ExchangeIdentification = _native.GetExchangeIdentification() ?? string.Empty;
                return ExchangeIdentification;
            }
            finally
            {
                // Runs on every path: success, a false start, and an exception thrown by Start or
                // GetExchangeIdentification.
                _native.Dispose();
            }
        }

        /// <summary>
        /// The map entry is released before the user is called, so it is gone even if the user
        /// callback throws. A null message is passed on as an empty string.
        /// </summary>
        private static void OnNativeError(CallbackState callbacks, int code, string message)
        {
            ReleaseCallbacks(callbacks);
            try
            {
                callbacks.ErrorCallback?.Invoke(code, message ?? string.Empty);
            }
            catch
            {
                // Native code must not receive a managed callback exception.
            }
        }

        /// <summary>
        /// If the user's result callback throws, its exception message goes to the error callback
        /// with code CallbackFailed (-2). A throw from that second call is swallowed.
        /// </summary>
        private static void OnNativeResult(CallbackState callbacks, AbortResult result)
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
                    callbacks.ErrorCallback?.Invoke(CallbackFailed, exception.Message);
                }
                catch
                {
                    // Native code must not receive a managed callback exception.
                }
            }
        }

        private void EnsureNotStarted()
        {
            if (System.Threading.Volatile.Read(ref _started) != 0)
            {
                throw new InvalidOperationException("AbortExchange routing cannot be changed after start.");
            }
        }

        private static void ReleaseCallbacks(CallbackState callbacks)
        {
            lock (CallbackSyncRoot)
            {
                PendingCallbacks.Remove(callbacks);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Empty before a start and after a failed start. Otherwise it holds the native identifier,
        /// with null turned into an empty string.
        /// </summary>
        public string ExchangeIdentification { get; private set; }

        #endregion

        #region Fields

        private const int CallbackFailed = -2;
        private readonly AbortNativeAdapter _native;
        private int _started;
        private static readonly object CallbackSyncRoot = new object();
        /// <summary>
        /// Shared by all AbortExchange instances; every add and remove happens under
        /// CallbackSyncRoot.
        /// </summary>
        private static readonly Dictionary<CallbackState, AbortNativeCallbacks> PendingCallbacks = new Dictionary<CallbackState, AbortNativeCallbacks>();

        private sealed class CallbackState
        {
            internal CallbackState(Action<AbortResult> resultCallback, Action<int, string> errorCallback)
            {
                ResultCallback = resultCallback;
                ErrorCallback = errorCallback;
            }

            internal Action<AbortResult> ResultCallback { get; }

            internal Action<int, string> ErrorCallback { get; }
        }

        #endregion
    }
}
