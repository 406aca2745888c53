/*
 * Amount-and-label pair in which each text field holds at most 15 characters plus the terminator.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    struct FinancialNativeDetailedAmount
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String amount;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String label;
    }
}
