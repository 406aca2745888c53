/*
 * Fixed-size inline buffers lay out a display action message for native code, so field order and
 * sizes must match.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    struct DisplayNativeActionMessage
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        internal string Format;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        internal string MessageDestination;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        internal string MinimumDisplayTime;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20480)]
        internal string MessageContent;

        /// <summary>
        /// Marshals the flag as one byte instead of the default four-byte Win32 BOOL.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        internal bool ResponseRequiredFlag;
    }
}
