/*
 * Native receipt entry with three 64-character inline text fields, marshalled in declaration
 * order, so values longer than 63 characters are cut.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    struct FinancialNativePrintReceipt
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String documentQualifier;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String format;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String messageContent;
    }
}
