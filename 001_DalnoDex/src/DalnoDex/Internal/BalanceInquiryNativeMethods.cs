/*
 * Binds the native balance inquiry object in DalnoDex.dll with Cdecl P/Invoke. Create gives a raw
 * IntPtr and Destroy takes one back. Each remaining import takes a BalanceInquirySafeHandle and
 * returns a one-byte Boolean. The setters have the same shape as the adjustment bindings, with
 * strings for single values and FinancialNative* arrays with counts. There are no currency, total
 * amount, transaction type or org-prefixed setters, while accountReference is present.
 * StartAsyncExchange passes a BalanceInquiryNativeCallbacks argument.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    /// <summary>
    /// Stateless static class: all state lives in the native object each handle points to, shared
    /// by every call on that handle.
    /// </summary>
    internal static class BalanceInquiryNativeMethods
    {
        /// <summary>
        /// Same library file as the other binding classes; each class declares its own constant, so
        /// a rename must touch all of them.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        /// <summary>
        /// Returns a raw pointer; wrap it in a BalanceInquirySafeHandle, since every other import
        /// here accepts only that type.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateBalanceInquiry")]
        internal static extern IntPtr Create();

        /// <summary>
        /// Destroy has no return value, so it cannot report failure.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyBalanceInquiry")]
        internal static extern void Destroy(IntPtr balanceInquiry);

        /// <summary>
        /// The StringBuilder's Capacity is the buffer size the native side writes into; the
        /// marshaller copies the text back after the call returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(BalanceInquirySafeHandle balanceInquiry, StringBuilder exchangeIdentification);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_serviceDestination")]
        internal static extern Boolean ServiceDestination(BalanceInquirySafeHandle balanceInquiry, string value);

        /// <summary>
        /// Two-string overload for the serviceIdSNDestination export, chosen by passing a service
        /// id and a serial number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(BalanceInquirySafeHandle balanceInquiry, string serviceId, string serialNumber);

        /// <summary>
        /// accountReference appears in this class only, among the bindings here, and passes a
        /// single string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_accountReference")]
        internal static extern Boolean SetAccountReference(BalanceInquirySafeHandle balanceInquiry, string value);

        /// <summary>
        /// The account type travels as text through the ByString export.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_accountTypeByString")]
        internal static extern Boolean SetAccountType(BalanceInquirySafeHandle balanceInquiry, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_additionalSaleData")]
        internal static extern Boolean SetAdditionalSaleData(BalanceInquirySafeHandle balanceInquiry, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_additionalSaleData1")]
        internal static extern Boolean SetAdditionalSaleData1(BalanceInquirySafeHandle balanceInquiry, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_additionalSaleData2")]
        internal static extern Boolean SetAdditionalSaleData2(BalanceInquirySafeHandle balanceInquiry, string value);

        /// <summary>
        /// attendanceContextByString and cardDataEntryModeByString likewise take text rather than
        /// an enum.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_attendanceContextByString")]
        internal static extern Boolean SetAttendanceContext(BalanceInquirySafeHandle balanceInquiry, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_cardBrand")]
        internal static extern Boolean SetCardBrand(BalanceInquirySafeHandle balanceInquiry, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_cardDataEntryModeByString")]
        internal static extern Boolean SetCardDataEntryMode(BalanceInquirySafeHandle balanceInquiry, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(BalanceInquirySafeHandle balanceInquiry, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_emailAddress")]
        internal static extern Boolean SetEmailAddress(BalanceInquirySafeHandle balanceInquiry, string value);

        /// <summary>
        /// Fees pass as a struct array plus count, because the native side gets only a pointer;
        /// e.g. three entries means count 3, and count must stay within items.Length.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_fees")]
        internal static extern Boolean SetFees(BalanceInquirySafeHandle balanceInquiry, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// One-byte Boolean parameter, matching a native bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_forceOnlineFlag")]
        internal static extern Boolean SetForceOnlineFlag(BalanceInquirySafeHandle balanceInquiry, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_merchantIdentification")]
        internal static extern Boolean SetMerchantIdentification(BalanceInquirySafeHandle balanceInquiry, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_merchantIdentificationName")]
        internal static extern Boolean SetMerchantIdentificationName(BalanceInquirySafeHandle balanceInquiry, string value);

        /// <summary>
        /// Mobile phones follow the same array-plus-count form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_mobilePhone")]
        internal static extern Boolean SetMobilePhone(BalanceInquirySafeHandle balanceInquiry, FinancialNativeMobilePhone[] items, int count);

        /// <summary>
        /// partialApproval, like requiredESignFlag and runInBackground below, takes an I1 Boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_partialApproval")]
        internal static extern Boolean SetPartialApproval(BalanceInquirySafeHandle balanceInquiry, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_poiIdentificationId")]
        internal static extern Boolean SetPoiIdentificationId(BalanceInquirySafeHandle balanceInquiry, string value);

        /// <summary>
        /// Pair an empty receipt capability array with a count of 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_receiptConstruct")]
        internal static extern Boolean SetReceiptConstruct(BalanceInquirySafeHandle balanceInquiry, FinancialNativeReceiptCapability[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_requiredESignFlag")]
        internal static extern Boolean SetRequiredESignFlag(BalanceInquirySafeHandle balanceInquiry, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_runInBackground")]
        internal static extern Boolean SetRunInBackground(BalanceInquirySafeHandle balanceInquiry, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// Named Set in C# but bound to the addSaleItem export; what a repeated call does is
        /// decided natively.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_addSaleItem")]
        internal static extern Boolean SetSaleItems(BalanceInquirySafeHandle balanceInquiry, FinancialNativeSaleItem[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_tokenIdentification")]
        internal static extern Boolean SetTokenIdentification(BalanceInquirySafeHandle balanceInquiry, string value);

        /// <summary>
        /// VAT entries reuse the FinancialNativeDetailedAmount struct that fees use, with the same
        /// count rule.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_valueAddedTax")]
        internal static extern Boolean SetValueAddedTax(BalanceInquirySafeHandle balanceInquiry, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// The marshaller keeps delegates reached through callbacks alive only for this call, so
        /// the caller must hold them for as long as native code may call back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(BalanceInquirySafeHandle balanceInquiry, BalanceInquiryNativeCallbacks callbacks);

        /// <summary>
        /// This terminal selector takes one string; the LAN, UART and USB forms below bind
        /// different exports.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_terminal")]
        internal static extern Boolean Terminal(BalanceInquirySafeHandle balanceInquiry, string value);

        /// <summary>
        /// The IP and the port cross as two strings; the port is not converted to a number here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(BalanceInquirySafeHandle balanceInquiry, string ip, string port);

        /// <summary>
        /// The UART and USB selectors each take one string and bind separate exports.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(BalanceInquirySafeHandle balanceInquiry, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "BalanceInquiry_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(BalanceInquirySafeHandle balanceInquiry, string value);
    }
}
