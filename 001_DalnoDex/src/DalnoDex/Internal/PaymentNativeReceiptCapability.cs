/*
 * Describes a receipt output as three fixed 16-character strings and two unsigned counts, in a
 * sequential native layout.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    internal struct PaymentNativeReceiptCapability
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        internal string Destination;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        internal string AvailableFormat;

        /// <summary>
        /// Unsigned 32-bit values between string buffers; moving either shifts every later offset.
        /// </summary>
        internal UInt32 LineWidth;

        internal UInt32 NumberOfLines;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        internal string AvailableLanguage;
    }
}
