/*
 * Holds process-wide state for a single event-notification callback and hands out new service
 * objects. The first successful SetOnEventNotificationCallback call creates the native event
 * source, which reports through OnNativeEventNotification. Later calls only replace the stored
 * callback, under a shared lock.
 */
using System;
using DalnoDex.Internal;

namespace DalnoDex;

public static class RetailerManager
{
    private static readonly object EventNotificationSyncRoot = new();
    /// <summary>
    /// Starts as a no-op delegate, so the field is never null when it is read.
    /// </summary>
    private static Action<EventNotificationParam> _eventNotificationCallback = _ => { };
    private static EventNotificationNativeAdapter? _eventNotificationSource;

    public static void SetOnEventNotificationCallback(Action<EventNotificationParam> callback)
    {
        if (callback is null)
            throw new ArgumentNullException(nameof(callback));

        lock (EventNotificationSyncRoot)
        {
            var previousCallback = _eventNotificationCallback;
            _eventNotificationCallback = callback;
            if (_eventNotificationSource is not null)
                return;

            EventNotificationNativeAdapter? source = null;
            try
            {
                source = new EventNotificationNativeAdapter(OnNativeEventNotification);
                _eventNotificationSource = source;
            }
            catch
            {
                _eventNotificationCallback = previousCallback;
                source?.Dispose();
                throw;
            }
        }
    }

    public static DeviceService ProvideDeviceService() => new();

    public static FinancialService ProvideFinancialService() => new();

    public static SystemService ProvideSystemService() => new();

    private static void OnNativeEventNotification(EventNotificationNativeParam nativeParam)
    {
        Action<EventNotificationParam> callback;
        lock (EventNotificationSyncRoot)
        {
            callback = _eventNotificationCallback;
        }

        // The callback is read under the lock but invoked outside it. Any exception, including one
        // from FromNative, is swallowed.
        try
        {
            callback(EventNotificationParam.FromNative(nativeParam));
        }
        catch
        {
            // Never propagate managed exceptions back into the native bridge.
        }
    }
}
