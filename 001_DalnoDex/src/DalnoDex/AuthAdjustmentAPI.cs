/*
 * Defines the request, the result and a one-shot runner for an authorisation adjustment. Callers
 * fill an AuthAdjustmentParam through its chained Builder, and Build hands back a separate copy.
 * That copy goes to an AuthAdjustmentExchange through the internal constructor. The exchange can
 * be routed with Destination and is then started once with StartAsyncExchange. Start registers a
 * pair of handlers in a static table shared by every exchange of this type, passes them to the
 * native adapter, and disposes the adapter before returning. Whichever handler later runs removes
 * the table entry and forwards to the caller's result or error delegate.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DalnoDex.Internal;

namespace DalnoDex
{
    /// <summary>
    /// Amounts such as TotalAmount and Gratuity are held as strings, and nothing in this class
    /// parses or checks them. The Set methods are plain assignments that the nested Builder calls.
    /// </summary>
    public sealed class AuthAdjustmentParam : BaseFinancialParam
    {
        public string TransactionReference { get; set; }
        public string OrgTransactionReference { get; set; }
        public string OrgIssuerReferenceData { get; set; }
        public string TotalAmount { get; set; }
        public string OrgPoiIdentification { get; set; }
        public string OrgTransactionDateTime { get; set; }
        public string Gratuity { get; set; }
        public string OrgAuthorisationCode { get; set; }
        public TypeOfAmountCode AmountQualifier { get; set; }
        public ISO4217ActiveCurrency Currency { get; set; }
        public TransactionType TransactionType { get; set; }
        public CardAccountTypeCode AccountType { get; set; }
        public string OrgPoiTransactionIdentification { get; set; }
        public string InvoiceNumber { get; set; }
        public string OrgAuthorisationIdentification { get; set; }

        public void SetTransactionReference(string value) { TransactionReference = value; }
        public void SetOrgTransactionReference(string value) { OrgTransactionReference = value; }
        public void SetOrgIssuerReferenceData(string value) { OrgIssuerReferenceData = value; }
        public void SetTotalAmount(string value) { TotalAmount = value; }
        public void SetOrgPoiIdentification(string value) { OrgPoiIdentification = value; }
        public void SetOrgTransactionDateTime(string value) { OrgTransactionDateTime = value; }
        public void SetGratuity(string value) { Gratuity = value; }
        public void SetOrgAuthorisationCode(string value) { OrgAuthorisationCode = value; }
        public void SetAmountQualifier(TypeOfAmountCode value) { AmountQualifier = value; }
        public void SetCurrency(ISO4217ActiveCurrency value) { Currency = value; }
        public void SetTransactionType(TransactionType value) { TransactionType = value; }
        public void SetAccountType(CardAccountTypeCode value) { AccountType = value; }
        public void SetOrgPoiTransactionIdentification(string value) { OrgPoiTransactionIdentification = value; }
        public void SetInvoiceNumber(string value) { InvoiceNumber = value; }
        public void SetOrgAuthorisationIdentification(string value) { OrgAuthorisationIdentification = value; }

        /// <summary>
        /// Copies the inherited financial and retailer fields through CopyTo first, then each field
        /// declared here. A field added to this class must also be added here, or Build will drop
        /// it. Clone is private but reachable from the nested Builder.
        /// </summary>
        private AuthAdjustmentParam Clone()
        {
            AuthAdjustmentParam copy = new AuthAdjustmentParam();
            CopyTo(copy);
            copy.TransactionReference = TransactionReference;
            copy.OrgTransactionReference = OrgTransactionReference;
            copy.OrgIssuerReferenceData = OrgIssuerReferenceData;
            copy.TotalAmount = TotalAmount;
            copy.OrgPoiIdentification = OrgPoiIdentification;
            copy.OrgTransactionDateTime = OrgTransactionDateTime;
            copy.Gratuity = Gratuity;
            copy.OrgAuthorisationCode = OrgAuthorisationCode;
            copy.AmountQualifier = AmountQualifier;
            copy.Currency = Currency;
            copy.TransactionType = TransactionType;
            copy.AccountType = AccountType;
            copy.OrgPoiTransactionIdentification = OrgPoiTransactionIdentification;
            copy.InvoiceNumber = InvoiceNumber;
            copy.OrgAuthorisationIdentification = OrgAuthorisationIdentification;
            return copy;
        }

        /// <summary>
        /// Each method writes into the builder's working Param and returns the same builder, so
        /// calls chain. Build returns a clone, so later builder calls do not change params already
        /// built, and one builder can produce several params.
        /// </summary>
        public sealed class Builder : BaseFinancialParamBuilder<Builder, AuthAdjustmentParam>
        {
            public Builder TransactionReference(string value) { Param.SetTransactionReference(value); return this; }
            public Builder OrgTransactionReference(string value) { Param.SetOrgTransactionReference(value); return this; }
            public Builder OrgIssuerReferenceData(string value) { Param.SetOrgIssuerReferenceData(value); return this; }
            public Builder TotalAmount(string value) { Param.SetTotalAmount(value); return this; }
            public Builder OrgPoiIdentification(string value) { Param.SetOrgPoiIdentification(value); return this; }
            public Builder OrgTransactionDateTime(string value) { Param.SetOrgTransactionDateTime(value); return this; }
            public Builder Gratuity(string value) { Param.SetGratuity(value); return this; }
            public Builder OrgAuthorisationCode(string value) { Param.SetOrgAuthorisationCode(value); return this; }
            public Builder AmountQualifier(TypeOfAmountCode value) { Param.SetAmountQualifier(value); return this; }
            public Builder Currency(ISO4217ActiveCurrency value) { Param.SetCurrency(value); return this; }
            public Builder TransactionType(TransactionType value) { Param.SetTransactionType(value); return this; }
            public Builder AccountType(CardAccountTypeCode value) { Param.SetAccountType(value); return this; }
            public Builder OrgPoiTransactionIdentification(string value) { Param.SetOrgPoiTransactionIdentification(value); return this; }
            public Builder InvoiceNumber(string value) { Param.SetInvoiceNumber(value); return this; }
            public Builder OrgAuthorisationIdentification(string value) { Param.SetOrgAuthorisationIdentification(value); return this; }
            public AuthAdjustmentParam Build() { return Param.Clone(); }
        }
    }

    /// <summary>
    /// Adds no members of its own, but its type keeps this exchange's result callback distinct from
    /// those of other operations.
    /// </summary>
    public sealed class AuthAdjustmentResult : BaseFinancialResult
    {
    }

    public sealed class AuthAdjustmentExchange
    {
        /// <summary>
        /// Error code passed to the caller's error delegate, together with the exception message,
        /// when the caller's own result delegate throws.
        /// </summary>
        private const int CallbackFailed = -2;
        private readonly AuthAdjustmentNativeAdapter _native;
        /// <summary>
        /// 0 until StartAsyncExchange claims the exchange, then 1, and it is never reset. It is
        /// changed atomically, so a second start from any thread fails.
        /// </summary>
        private int _started;
        internal AuthAdjustmentExchange(AuthAdjustmentParam param) { _native = new AuthAdjustmentNativeAdapter(param); ExchangeIdentification = string.Empty; }
        public string ExchangeIdentification { get; private set; }
        /// <summary>
        /// Routing must be set before start, because once _started is 1 EnsureNotStarted throws.
        /// DestinationRouter applies the choice to the adapter's Terminal, ServiceDestination and
        /// TerminalOn members.
        /// </summary>
        public AuthAdjustmentExchange Destination(Destination destination)
        {
            EnsureNotStarted();
            DestinationRouter.Apply(destination, _native.Terminal, _native.ServiceDestination, _native.ServiceDestination, _native.TerminalOnLan, _native.TerminalOnUsb, _native.TerminalOnUart);
            return this;
        }
        public string StartAsyncExchange(Action<AuthAdjustmentResult> resultCallback, Action<int, string> errorCallback)
        {
            if (resultCallback == null) throw new ArgumentNullException("resultCallback");
            if (errorCallback == null) throw new ArgumentNullException("errorCallback");
            // Claims the exchange before any side effect. If two threads race, exactly one sees 0
            // and proceeds, and the other gets InvalidOperationException.
            if (Interlocked.CompareExchange(ref _started, 1, 0) != 0) throw new InvalidOperationException("AuthAdjustmentExchange can only be started once.");
            CallbackState state = new CallbackState(resultCallback, errorCallback);
            // The lambdas capture only state and call static handlers, so the registered callbacks
            // hold no reference to this exchange object.
            AuthAdjustmentNativeCallbacks callbacks = AuthAdjustmentNativeAdapter.NativeCallbacks((code, message) => OnNativeError(state, code, message), result => OnNativeResult(state, result));
            // The static PendingCallbacks keeps the callbacks reachable after this method returns,
            // even if the exchange itself is dropped. The entry stays until a handler runs or
            // Start returns false. It is added before Start: a handler that ran before the add
            // would remove nothing, and the later add would leave the entry behind.
            lock (CallbackSyncRoot) { PendingCallbacks[state] = callbacks; }
            try
            {
                // On a false return the entry is released here, and both the property and the
                // return value become empty.
                if (!_native.Start(callbacks))
                {
                    ReleaseCallbacks(state);
                    ExchangeIdentification = string.Empty;
                    return string.Empty;
                }
                // A null identification from the adapter becomes an empty string, so callers never
                // get null. The return value is taken before the finally block disposes the
                // adapter, and disposal happens whether Start succeeds, fails or throws.
                ExchangeIdentification = _native.GetExchangeIdentification() ?? string.Empty;
                return ExchangeIdentification;
            }
            finally { _native.Dispose(); }
        }
        /// <summary>
        /// Removes the pending entry before calling out, so the table is cleared even if the
        /// caller's delegate throws. A null message is passed on as empty, and any exception from
        /// the error delegate is swallowed.
        /// </summary>
        private static void OnNativeError(CallbackState callbacks, int code, string message) { ReleaseCallbacks(callbacks); try { if (callbacks.ErrorCallback != null) callbacks.ErrorCallback(code, message ?? string.Empty); } catch { } }
        /// <summary>
        /// If the result delegate throws, its message goes to the error delegate with
        /// CallbackFailed (-2), and an exception from that second call is swallowed, so nothing
        /// propagates back to the native caller. Removing a missing key is a no-op, so a repeated
        /// notification leaves the table unchanged.
        /// </summary>
        private static void OnNativeResult(CallbackState callbacks, AuthAdjustmentResult result) { ReleaseCallbacks(callbacks); try { if (callbacks.ResultCallback != null) callbacks.ResultCallback(result); } catch (Exception exception) { try { if (callbacks.ErrorCallback != null) callbacks.ErrorCallback(CallbackFailed, exception.Message); } catch { } } }
        /// <summary>
        /// A volatile read, so a start made on another thread is seen here.
        /// </summary>
        private void EnsureNotStarted() { if (Volatile.Read(ref _started) != 0) throw new InvalidOperationException("AuthAdjustmentExchange routing cannot be changed after start."); }
        private static readonly object CallbackSyncRoot = new object();
        /// <summary>
        /// Shared by all AuthAdjustmentExchange instances and guarded by CallbackSyncRoot. It is
        /// keyed by the per-start CallbackState, which has no equality override, so each key is
        /// distinct by reference.
        /// </summary>
        private static readonly Dictionary<CallbackState, AuthAdjustmentNativeCallbacks> PendingCallbacks = new Dictionary<CallbackState, AuthAdjustmentNativeCallbacks>();
        private static void ReleaseCallbacks(CallbackState callbacks) { lock (CallbackSyncRoot) { PendingCallbacks.Remove(callbacks); } }
        /// <summary>
        /// Pairs the caller's two delegates. A new instance is made per start and serves both as
        /// the lambdas' captured state and as the table key.
        /// </summary>
        private sealed class CallbackState
        {
            internal CallbackState(Action<AuthAdjustmentResult> resultCallback, Action<int, string> errorCallback) { ResultCallback = resultCallback; ErrorCallback = errorCallback; }
            internal Action<AuthAdjustmentResult> ResultCallback { get; }
            internal Action<int, string> ErrorCallback { get; }
        }
    }
}
