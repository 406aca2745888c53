/*
 * Wraps one phone number in a 32-character inline buffer, terminator included.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    struct FinancialNativeMobilePhone
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String phoneNo;
    }
}
