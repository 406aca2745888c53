/*
 * Native sale line item in which every value, including amounts, quantity and prices, travels as
 * fixed-width text. The declared order and buffer sizes set the native layout and must stay in
 * step with it.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    struct FinancialNativeSaleItem
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String productAmount;

        /// <summary>
        /// The product code gets 32 slots, so at most 31 characters survive.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String productCode;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String productDescription;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String productQuantity;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String taxType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String unitOfMeasure;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String unitPrice;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String valueAddedTax;
    }
};
