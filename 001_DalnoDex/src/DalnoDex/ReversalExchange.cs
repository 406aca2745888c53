/*
 * Runs one reversal exchange through a native adapter. Destination may be set any number of times
 * before start, and StartAsyncExchange starts the exchange once and returns its identification.
 * Results and errors come back through per-exchange CallbackState objects, which stay in a static
 * dictionary from start until the first native result or error removes them. The adapter is
 * disposed when StartAsyncExchange returns, whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DalnoDex.Internal;

namespace DalnoDex;

public sealed class ReversalExchange
{
    private const int CallbackFailed = -2;
    private static readonly object CallbackSyncRoot = new();
    /// <summary>
    /// Keeps each started exchange's native callback set referenced while the native side may still
    /// invoke it. CallbackState has no equality override, so keys match by reference.
    /// </summary>
    private static readonly Dictionary<CallbackState, ReversalNativeCallbacks> PendingCallbacks = new();

    private readonly ReversalNativeAdapter _native;
    /// <summary>
    /// Holds 0 before start and 1 once StartAsyncExchange has claimed the exchange. It is never
    /// reset, even when the start fails.
    /// </summary>
    private int _started;

    internal ReversalExchange(ReversalParam param)
    {
        _native = new ReversalNativeAdapter(param);
        ExchangeIdentification = string.Empty;
    }

    public string ExchangeIdentification { get; private set; }

    public ReversalExchange Destination(Destination destination)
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

    public string StartAsyncExchange(Action<ReversalResult> resultCallback, Action<int, string> errorCallback)
    {
        if (resultCallback is null)
            throw new ArgumentNullException(nameof(resultCallback));
        if (errorCallback is null)
            throw new ArgumentNullException(nameof(errorCallback));
        // CompareExchange makes the claim atomic, so of two concurrent calls only one proceeds.
        if (Interlocked.CompareExchange(ref _started, 1, 0) != 0)
            throw new InvalidOperationException("ReversalExchange can only be started once.");

        var state = new CallbackState(resultCallback, errorCallback);
        var callbacks = ReversalNativeAdapter.NativeCallbacks((code, message) => OnNativeError(state, code, message), result => OnNativeResult(state, result));
        // Registered before Start so that a callback fired during Start finds and releases its own
        // entry.
        lock (CallbackSyncRoot)
        {
            PendingCallbacks[state] = callbacks;
        }
        try
        {
            // A false start removes the registration and returns an empty identification. A null
            // identification after a successful start also becomes empty.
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
            // A managed callback must not propagate through the native bridge.
        }
    }

    private static void OnNativeResult(CallbackState callbacks, ReversalResult result)
    {
        ReleaseCallbacks(callbacks);
        try
        {
            callbacks.ResultCallback?.Invoke(result);
        }
        catch (Exception exception)
        {
            // A throwing result callback is reported through the error callback with code -2 and
            // the exception's message. Failures inside the error callback are dropped.
            try
            {
                callbacks.ErrorCallback?.Invoke(CallbackFailed, exception.Message);
            }
            catch
            {
                // Swallow callback failures.
            }
        }
    }

    private void EnsureNotStarted()
    {
        if (Volatile.Read(ref _started) != 0)
            throw new InvalidOperationException("ReversalExchange routing cannot be changed after start.");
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
        internal CallbackState(Action<ReversalResult>? resultCallback, Action<int, string>? errorCallback)
        {
            ResultCallback = resultCallback;
            ErrorCallback = errorCallback;
        }

        internal Action<ReversalResult>? ResultCallback { get; }
        internal Action<int, string>? ErrorCallback { get; }
    }
}
