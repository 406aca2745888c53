/*
 * Defines the request, the result and a one-shot runner for a balance inquiry, following the same
 * pattern as the authorisation adjustment exchange. The param adds only an account reference and
 * an account type to the shared financial fields, and its Builder chains setters while Build
 * returns a clone. BalanceInquiryExchange accepts routing until it is started and can be started
 * once. It parks its handler pair in a static table shared by all balance inquiries and disposes
 * the native adapter before StartAsyncExchange returns.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DalnoDex.Internal;

namespace DalnoDex
{
    public sealed class BalanceInquiryParam : BaseFinancialParam
    {
        public string AccountReference { get; set; }
        public CardAccountTypeCode AccountType { get; set; }
        public void SetAccountReference(string value) { AccountReference = value; }
        public void SetAccountType(CardAccountTypeCode value) { AccountType = value; }

        /// <summary>
        /// CopyTo brings over the inherited financial and retailer fields, and only the two fields
        /// declared here are copied directly.
        /// </summary>
        private BalanceInquiryParam Clone()
        {
            BalanceInquiryParam copy = new BalanceInquiryParam();
            CopyTo(copy);
            copy.AccountReference = AccountReference;
            copy.AccountType = AccountType;
            return copy;
        }

        public sealed class Builder : BaseFinancialParamBuilder<Builder, BalanceInquiryParam>
        {
            public Builder AccountReference(string value) { Param.SetAccountReference(value); return this; }
            public Builder AccountType(CardAccountTypeCode value) { Param.SetAccountType(value); return this; }
            /// <summary>
            /// Returns a clone, so the builder's working param can keep changing without affecting
            /// one that was already built.
            /// </summary>
            public BalanceInquiryParam Build() { return Param.Clone(); }
        }
    }

    public sealed class BalanceInquiryResult : BaseFinancialResult
    {
    }

    public sealed class BalanceInquiryExchange
    {
        private const int CallbackFailed = -2;
        private readonly BalanceInquiryNativeAdapter _native;
        private int _started;
        internal BalanceInquiryExchange(BalanceInquiryParam param) { _native = new BalanceInquiryNativeAdapter(param); ExchangeIdentification = string.Empty; }
        public string ExchangeIdentification { get; private set; }
        public BalanceInquiryExchange Destination(Destination destination)
        {
            EnsureNotStarted();
            DestinationRouter.Apply(destination, _native.Terminal, _native.ServiceDestination, _native.ServiceDestination, _native.TerminalOnLan, _native.TerminalOnUsb, _native.TerminalOnUart);
            return this;
        }
        public string StartAsyncExchange(Action<BalanceInquiryResult> resultCallback, Action<int, string> errorCallback)
        {
            if (resultCallback == null) throw new ArgumentNullException("resultCallback");
            if (errorCallback == null) throw new ArgumentNullException("errorCallback");
            // Compare-and-swap from 0 to 1: only the first call proceeds, and every later call on
            // any thread throws, even after the first exchange has finished.
            if (Interlocked.CompareExchange(ref _started, 1, 0) != 0) throw new InvalidOperationException("BalanceInquiryExchange can only be started once.");
            CallbackState state = new CallbackState(resultCallback, errorCallback);
            BalanceInquiryNativeCallbacks callbacks = BalanceInquiryNativeAdapter.NativeCallbacks((code, message) => OnNativeError(state, code, message), result => OnNativeResult(state, result));
            // Added before Start: a handler that ran before the add would remove nothing, and the
            // add would then leave a stale entry. A false Start releases the entry again.
            lock (CallbackSyncRoot) { PendingCallbacks[state] = callbacks; }
            try
            {
                if (!_native.Start(callbacks))
                {
                    ReleaseCallbacks(state);
                    ExchangeIdentification = string.Empty;
                    return string.Empty;
                }
                // Null from the adapter becomes empty. The value is returned before finally
                // disposes the adapter.
                ExchangeIdentification = _native.GetExchangeIdentification() ?? string.Empty;
                return ExchangeIdentification;
            }
            finally { _native.Dispose(); }
        }
        private static void OnNativeError(CallbackState callbacks, int code, string message) { ReleaseCallbacks(callbacks); try { if (callbacks.ErrorCallback != null) callbacks.ErrorCallback(code, message ?? string.Empty); } catch { } }
        /// <summary>
        /// A failure in the result delegate is turned into an error call with code -2 and the
        /// exception message, and a failure inside that error call is swallowed.
        /// </summary>
        private static void OnNativeResult(CallbackState callbacks, BalanceInquiryResult result) { ReleaseCallbacks(callbacks); try { if (callbacks.ResultCallback != null) callbacks.ResultCallback(result); } catch (Exception exception) { try { if (callbacks.ErrorCallback != null) callbacks.ErrorCallback(CallbackFailed, exception.Message); } catch { } } }
        private void EnsureNotStarted() { if (Volatile.Read(ref _started) != 0) throw new InvalidOperationException("BalanceInquiryExchange routing cannot be changed after start."); }
        private static readonly object CallbackSyncRoot = new object();
        /// <summary>
        /// Static and shared by all balance inquiries, and guarded by CallbackSyncRoot. Each
        /// CallbackState key is matched by reference.
        /// </summary>
        private static readonly Dictionary<CallbackState, BalanceInquiryNativeCallbacks> PendingCallbacks = new Dictionary<CallbackState, BalanceInquiryNativeCallbacks>();
        private static void ReleaseCallbacks(CallbackState callbacks) { lock (CallbackSyncRoot) { PendingCallbacks.Remove(callbacks); } }
        private sealed class CallbackState
        {
            internal CallbackState(Action<BalanceInquiryResult> resultCallback, Action<int, string> errorCallback) { ResultCallback = resultCallback; ErrorCallback = errorCallback; }
            internal Action<BalanceInquiryResult> ResultCallback { get; }
            internal Action<int, string> ErrorCallback { get; }
        }
    }
}
