/*
 * Mirrors the native event notification parameters field by field, so the declaration order must
 * match the native struct.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    struct EventNotificationNativeParam
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String exchangeIdentification;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String cashierIdentification;

        /// <summary>
        /// Marshalled as a single byte, as a native bool expects.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public Boolean runInBackground;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String EventToNotifyCode;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String eventTime;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String initiatingPartyIdentification;
    }
}
