/*
 * Runs one message-status exchange. The constructor builds a native adapter, Destination sets the
 * route, and StartAsyncExchange starts the exchange once and returns its identification. The
 * caller's delegates are wrapped in a CallbackState. The native callback struct is held in a
 * static dictionary until a result or error arrives, which keeps the delegates reachable
 * meanwhile. The adapter is disposed right after the start attempt.
 */
using System;
using System.Collections.Generic;
using DalnoDex.Internal;

namespace DalnoDex;

public sealed class MessageStatusExchange
{
    /// <summary>
    /// Error code passed to the error callback when the result callback itself throws.
    /// </summary>
    private const int CallbackFailed = -2;
    private readonly MessageStatusNativeAdapter _native;
    /// <summary>
    /// Holds 0 before start and 1 after; it is set atomically so that two concurrent starts cannot
    /// both proceed.
    /// </summary>
    private int _started;

    private static readonly object CallbackSyncRoot = new();
    private static readonly Dictionary<CallbackState, MessageStatusNativeCallbacks> PendingCallbacks = new();

    internal MessageStatusExchange(MessageStatusParam param)
    {
        _native = new MessageStatusNativeAdapter(param);
        ExchangeIdentification = string.Empty;
    }

    public string ExchangeIdentification { get; private set; }

    public MessageStatusExchange Destination(Destination destination)
    {
        EnsureNotStarted();
        DestinationRouter.Apply(destination, _native.Terminal, _native.ServiceDestination,
            _native.ServiceDestination, _native.TerminalOnLan, _native.TerminalOnUsb, _native.TerminalOnUart);
        return this;
    }

    public string StartAsyncExchange(Action<MessageStatusResult> resultCallback, Action<int, string> errorCallback)
    {
        if (resultCallback is null)
            throw new ArgumentNullException(nameof(resultCallback));
        if (errorCallback is null)
            throw new ArgumentNullException(nameof(errorCallback));
        // CompareExchange flips 0 to 1 for the first caller only; any later call sees 1 and
        // throws.
        if (System.Threading.Interlocked.CompareExchange(ref _started, 1, 0) != 0)
            throw new InvalidOperationException("MessageStatusExchange can only be started once.");

        var state = new CallbackState(resultCallback, errorCallback);
        var callbacks = MessageStatusNativeAdapter.NativeCallbacks((code, message) => OnNativeError(state, code, message), result => OnNativeResult(state, result));
        lock (CallbackSyncRoot)
        {
            PendingCallbacks[state] = callbacks;
        }
        try
        {
            // On a refused start, the pending entry is removed here and an empty identification is
            // returned.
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
            // Runs on success, refusal and exceptions alike, so the native handle is released
            // after every start attempt.
            _native.Dispose();
        }
    }

    private static void OnNativeError(CallbackState callbacks, int code, string? message)
    {
        // The pending entry is removed before user code runs, so it goes even if the callback
        // throws; a second removal does nothing.
        ReleaseCallbacks(callbacks);
        try { callbacks.ErrorCallback?.Invoke(code, message ?? string.Empty); } catch { }
    }

    private static void OnNativeResult(CallbackState callbacks, MessageStatusResult result)
    {
        ReleaseCallbacks(callbacks);
        try { callbacks.ResultCallback?.Invoke(result); }
        catch (Exception e)
        {
            // An exception from the result callback is reported through the error callback with
            // code -2 and its message; anything the error callback throws is swallowed.
            try { callbacks.ErrorCallback?.Invoke(CallbackFailed, e.Message); } catch { }
        }
    }

    private void EnsureNotStarted()
    {
        if (System.Threading.Volatile.Read(ref _started) != 0)
            throw new InvalidOperationException("MessageStatusExchange routing cannot be changed after start.");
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
        internal CallbackState(Action<MessageStatusResult>? resultCallback, Action<int, string>? errorCallback)
        {
            ResultCallback = resultCallback;
            ErrorCallback = errorCallback;
        }

        internal Action<MessageStatusResult>? ResultCallback { get; }

        internal Action<int, string>? ErrorCallback { get; }
    }
}
