/*
 * Native description of one receipt output's capabilities, which mixes 16-character text buffers
 * with two 4-byte integers in the declared order.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    struct FinancialNativeReceiptCapability
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String destination;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String availableFormat;

        /// <summary>
        /// Four bytes each, placed inline between the text buffers.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public Int32 lineWidth;

        [MarshalAs(UnmanagedType.U4)]
        public Int32 numberOfLines;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String availableLanguage;
    }
}
