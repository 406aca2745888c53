/*
 * Defines a raw message transmission: a param with a destination address, two time limits and a
 * byte payload, a result that carries the received message, and a one-shot exchange. The param
 * derives from the retailer base rather than the financial one, so none of the financial fields
 * apply. The payload is copied on every read and write. TransmissionExchange registers its handler
 * pair in a static table, starts the native adapter once and disposes it before returning, as the
 * other exchange types do.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DalnoDex.Internal;

namespace DalnoDex
{
    public sealed class TransmissionParam : BaseRetailerParam
    {
        /// <summary>
        /// Never null: it starts empty, and the setter maps null to an empty array.
        /// </summary>
        private byte[] _messageToSend = new byte[0];

        public string DestinationAddress { get; set; }

        /// <summary>
        /// Both time limits are stored as given, with no range check, and their unit is not fixed
        /// by this class.
        /// </summary>
        public long MaximumTransmissionTime { get; set; }

        public long MaximumWaitingTime { get; set; }

        /// <summary>
        /// Each get returns a new clone, so writes into the returned array do not change the param,
        /// and each set stores a clone of the caller's array. Example: setting {1, 2} and then
        /// changing the caller's first element leaves the stored payload {1, 2}.
        /// </summary>
        public byte[] MessageToSend
        {
            get { return (byte[])_messageToSend.Clone(); }
            set { _messageToSend = value == null ? new byte[0] : (byte[])value.Clone(); }
        }

        public void SetDestinationAddress(string value) { DestinationAddress = value; }
        public void SetMaximumTransmissionTime(long value) { MaximumTransmissionTime = value; }
        public void SetMaximumWaitingTime(long value) { MaximumWaitingTime = value; }
        public void SetMessageToSend(byte[] value) { MessageToSend = value; }

        /// <summary>
        /// CopyTo brings over the retailer-level fields. The payload is cloned on its way out of
        /// the source and again by the target's setter.
        /// </summary>
        private TransmissionParam Clone()
        {
            TransmissionParam copy = new TransmissionParam();
            CopyTo(copy);
            copy.DestinationAddress = DestinationAddress;
            copy.MaximumTransmissionTime = MaximumTransmissionTime;
            copy.MaximumWaitingTime = MaximumWaitingTime;
            copy.MessageToSend = (byte[])MessageToSend.Clone();
            return copy;
        }

        public sealed class Builder : BaseRetailerParamBuilder<Builder, TransmissionParam>
        {
            public Builder DestinationAddress(string value) { Param.SetDestinationAddress(value); return this; }
            public Builder MaximumTransmissionTime(long value) { Param.SetMaximumTransmissionTime(value); return this; }
            public Builder MaximumWaitingTime(long value) { Param.SetMaximumWaitingTime(value); return this; }
            public Builder MessageToSend(byte[] value) { Param.SetMessageToSend(value); return this; }
            /// <summary>
            /// Returns a copy, so the builder can be reused without changing params already built.
            /// </summary>
            public TransmissionParam Build() { return Param.Clone(); }
        }
    }

    public sealed class TransmissionResult : BaseRetailerResult
    {
        /// <summary>
        /// Can be set only within this assembly; outside code can only read it.
        /// </summary>
        public string ReceivedMessage { get; internal set; }
    }

    public sealed class TransmissionExchange
    {
        private const int CallbackFailed = -2;
        private readonly TransmissionNativeAdapter _native;
        private int _started;
        internal TransmissionExchange(TransmissionParam param) { _native = new TransmissionNativeAdapter(param); ExchangeIdentification = string.Empty; }
        public string ExchangeIdentification { get; private set; }
        public TransmissionExchange Destination(Destination destination)
        {
            EnsureNotStarted();
            DestinationRouter.Apply(destination, _native.Terminal, _native.ServiceDestination, _native.ServiceDestination, _native.TerminalOnLan, _native.TerminalOnUsb, _native.TerminalOnUart);
            return this;
        }
        public string StartAsyncExchange(Action<TransmissionResult> resultCallback, Action<int, string> errorCallback)
        {
            if (resultCallback == null) throw new ArgumentNullException("resultCallback");
            if (errorCallback == null) throw new ArgumentNullException("errorCallback");
            // Only the first start proceeds, and a later call throws even after the first exchange
            // has finished.
            if (Interlocked.CompareExchange(ref _started, 1, 0) != 0) throw new InvalidOperationException("TransmissionExchange can only be started once.");
            CallbackState state = new CallbackState(resultCallback, errorCallback);
            TransmissionNativeCallbacks callbacks = TransmissionNativeAdapter.NativeCallbacks((code, message) => OnNativeError(state, code, message), result => OnNativeResult(state, result));
            // Registered before Start, so a handler that runs during Start finds an entry to
            // remove instead of leaving a stale one.
            lock (CallbackSyncRoot) { PendingCallbacks[state] = callbacks; }
            try
            {
                if (!_native.Start(callbacks))
                {
                    ReleaseCallbacks(state);
                    ExchangeIdentification = string.Empty;
                    return string.Empty;
                }
                // An empty return means either a failed start or no identification from the
                // adapter. The adapter is disposed in finally after this value has been taken.
                ExchangeIdentification = _native.GetExchangeIdentification() ?? string.Empty;
                return ExchangeIdentification;
            }
            finally { _native.Dispose(); }
        }
        /// <summary>
        /// The pending entry is removed first. A null message becomes empty, and exceptions from
        /// the error delegate are swallowed.
        /// </summary>
        private static void OnNativeError(CallbackState callbacks, int code, string message) { ReleaseCallbacks(callbacks); try { if (callbacks.ErrorCallback != null) callbacks.ErrorCallback(code, message ?? string.Empty); } catch { } }
        /// <summary>
        /// A throwing result delegate is reported to the error delegate as code -2 with its
        /// message, and by then the pending entry is already gone.
        /// </summary>
        private static void OnNativeResult(CallbackState callbacks, TransmissionResult result) { ReleaseCallbacks(callbacks); try { if (callbacks.ResultCallback != null) callbacks.ResultCallback(result); } catch (Exception exception) { try { if (callbacks.ErrorCallback != null) callbacks.ErrorCallback(CallbackFailed, exception.Message); } catch { } } }
        private void EnsureNotStarted() { if (Volatile.Read(ref _started) != 0) throw new InvalidOperationException("TransmissionExchange routing cannot be changed after start."); }
        private static readonly object CallbackSyncRoot = new object();
        /// <summary>
        /// Shared by every TransmissionExchange and guarded by CallbackSyncRoot. An entry is
        /// removed when a handler runs or when Start returns false.
        /// </summary>
        private static readonly Dictionary<CallbackState, TransmissionNativeCallbacks> PendingCallbacks = new Dictionary<CallbackState, TransmissionNativeCallbacks>();
        private static void ReleaseCallbacks(CallbackState callbacks) { lock (CallbackSyncRoot) { PendingCallbacks.Remove(callbacks); } }
        private sealed class CallbackState
        {
            internal CallbackState(Action<TransmissionResult> resultCallback, Action<int, string> errorCallback) { ResultCallback = resultCallback; ErrorCallback = errorCallback; }
            internal Action<TransmissionResult> ResultCallback { get; }
            internal Action<int, string> ErrorCallback { get; }
        }
    }
}
