/*
 * Holds one phone number in a fixed 32-character inline native buffer.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    internal struct PaymentNativeMobilePhone
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        internal string PhoneNumber;
    }
}
