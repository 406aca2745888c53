/*
 * Carries one receipt's three text fields as fixed 64-character inline buffers, laid out in
 * declaration order for native marshalling.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    internal struct PaymentNativePrintReceipt
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string DocumentQualifier;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string Format;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string Content;
    }
}
