/*
 * Turns a native event-notification record into a read-only managed object. The native event code
 * text is mapped onto EventToNotifyCode, and null strings are replaced with empty ones.
 */
using System;
using DalnoDex.Internal;

namespace DalnoDex
{
    /// <summary>
    /// CS equivalent of the JAVA EventNotificationParam.
    /// </summary>
    public sealed class EventNotificationParam
    {
        internal EventNotificationParam(
            EventToNotifyCode eventCode,
            string eventTime,
            string initiatingPartyIdentification)
        {
            Event = eventCode;
            EventTime = eventTime ?? string.Empty;
            InitiatingPartyIdentification = initiatingPartyIdentification ?? string.Empty;
        }

        internal static EventNotificationParam FromNative(EventNotificationNativeParam nativeParam)
        {
            // TryParse also accepts numeric text, so "99" would parse to an undefined value;
            // IsDefined rejects it. Like a null or unknown name, it becomes Unspecified. Name
            // matching is case-sensitive.
            if (!Enum.TryParse(nativeParam.EventToNotifyCode, false, out EventToNotifyCode eventCode) ||
                !Enum.IsDefined(typeof(EventToNotifyCode), eventCode))
            {
                eventCode = EventToNotifyCode.Unspecified;
            }

            return new EventNotificationParam(
                eventCode,
                nativeParam.eventTime,
                nativeParam.initiatingPartyIdentification);
        }

        public EventToNotifyCode Event { get; }

        public string EventTime { get; }

        public string InitiatingPartyIdentification { get; }
    }
}
