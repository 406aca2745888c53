/*
 * Holds one receipt output's content in a single 64-character inline buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    struct MessageStatusNativeReceiptOutputTarget
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String Content;
    }
}
