/*
 * Declares the entry points into the native DalnoDex library for a refund object. Create returns
 * that object as a raw IntPtr and Destroy takes the raw IntPtr back, while every other call takes
 * it wrapped in a RefundSafeHandle and returns a Boolean read as a single byte. The setters pass
 * sale, card, merchant and Org-prefixed fields to the native object, the Terminal calls and
 * ServiceDestination pick where the request goes, GetExchangeIdentification reads an identifier
 * out, and StartAsyncExchange hands over a callbacks value. The class keeps no state, and values
 * live in the native object behind the handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    internal static class RefundNativeMethods
    {
        /// <summary>
        /// The runtime resolves this library on the first call to any method below, not when the
        /// class loads. A missing library then throws DllNotFoundException, and an EntryPoint the
        /// library lacks throws EntryPointNotFoundException on that method's first call.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        /// <summary>
        /// The raw pointer has to be wrapped in a RefundSafeHandle before any setter or Start call
        /// can use it, since none of them accepts an IntPtr.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateRefund")]
        internal static extern IntPtr Create();

        /// <summary>
        /// Takes the bare IntPtr rather than a RefundSafeHandle and returns void, so unlike every
        /// other call here it reports nothing back.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyRefund")]
        internal static extern void Destroy(IntPtr refund);

        /// <summary>
        /// Cdecl has the caller clear the arguments off the stack, and it must match how the export
        /// was built. MarshalAs(I1) reads the result as one byte, where default Boolean marshaling
        /// would read a four-byte Win32 BOOL. The StringBuilder reaches native code as a writable
        /// buffer sized by its Capacity, with no length passed alongside, so the caller must give
        /// it enough capacity for the identifier before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(RefundSafeHandle refund, StringBuilder exchangeIdentification);

        /// <summary>
        /// The two ServiceDestination overloads bind to separate exports, and C# picks one by
        /// argument count: a single destination string, or a service id with a serial number. With
        /// no CharSet given, each string goes out as a null-terminated ANSI copy (UTF-8 off
        /// Windows), so characters outside the system code page may not survive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_serviceDestination")]
        internal static extern Boolean ServiceDestination(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(RefundSafeHandle refund, string serviceId, string serialNumber);

        /// <summary>
        /// The export name ends in ByString, so the account type travels as text, and the managed
        /// side does no mapping or validation of it before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_accountTypeByString")]
        internal static extern Boolean SetAccountType(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_additionalSaleData")]
        internal static extern Boolean SetAdditionalSaleData(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_additionalSaleData1")]
        internal static extern Boolean SetAdditionalSaleData1(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_additionalSaleData2")]
        internal static extern Boolean SetAdditionalSaleData2(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_addressLine")]
        internal static extern Boolean SetAddressLine(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_attendanceContextByString")]
        internal static extern Boolean SetAttendanceContext(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_cardBrand")]
        internal static extern Boolean SetCardBrand(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_cardDataEntryModeByString")]
        internal static extern Boolean SetCardDataEntryMode(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_currencyByString")]
        internal static extern Boolean SetCurrency(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_cvv2")]
        internal static extern Boolean SetCvv2(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_emailAddress")]
        internal static extern Boolean SetEmailAddress(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_expiryDate")]
        internal static extern Boolean SetExpiryDate(RefundSafeHandle refund, string value);

        /// <summary>
        /// An array of structs reaches native code as a pointer to its first element with no length
        /// attached. Count alone tells the export how many entries to read and must not exceed
        /// items.Length: a 2-element array sent with count 3 would have the export read one entry
        /// past the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_fees")]
        internal static extern Boolean SetFees(RefundSafeHandle refund, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// MarshalAs(I1) on the parameter sends the flag as a single byte, 1 for true and 0 for
        /// false, the same width used for the result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_forceOnlineFlag")]
        internal static extern Boolean SetForceOnlineFlag(RefundSafeHandle refund, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// SetFullReversal binds to Refund_isFullReversal. Binding goes only by the EntryPoint
        /// string, matched exactly against the library's exports, so the C# names can change freely
        /// but these strings cannot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_isFullReversal")]
        internal static extern Boolean SetFullReversal(RefundSafeHandle refund, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// Gratuity, like the total amount, is sent as a string rather than a number, and nothing
        /// here parses or range-checks it, so its format is left to the native side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_gratuity")]
        internal static extern Boolean SetGratuity(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_invoiceNumber")]
        internal static extern Boolean SetInvoiceNumber(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_maskedPAN")]
        internal static extern Boolean SetMaskedPan(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_merchantIdentification")]
        internal static extern Boolean SetMerchantIdentification(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_merchantIdentificationName")]
        internal static extern Boolean SetMerchantIdentificationName(RefundSafeHandle refund, string value);

        /// <summary>
        /// Mobile phone entries follow the same pointer-plus-count rule as the fee array.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_mobilePhone")]
        internal static extern Boolean SetMobilePhone(RefundSafeHandle refund, FinancialNativeMobilePhone[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_orgAuthorisationCode")]
        internal static extern Boolean SetOrgAuthorisationCode(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_orgIssuerReferenceData")]
        internal static extern Boolean SetOrgIssuerReferenceData(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_orgPoiIdentificationId")]
        internal static extern Boolean SetOrgPoiIdentificationId(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_orgPoiTransactionIdentification")]
        internal static extern Boolean SetOrgPoiTransactionIdentification(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_orgTransactionDateTime")]
        internal static extern Boolean SetOrgTransactionDateTime(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_orgTransactionReference")]
        internal static extern Boolean SetOrgTransactionReference(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_partialApproval")]
        internal static extern Boolean SetPartialApproval(RefundSafeHandle refund, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_poiIdentificationId")]
        internal static extern Boolean SetPoiIdentificationId(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_postCode")]
        internal static extern Boolean SetPostCode(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_receiptConstruct")]
        internal static extern Boolean SetReceiptConstruct(RefundSafeHandle refund, FinancialNativeReceiptCapability[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_requiredESignFlag")]
        internal static extern Boolean SetRequiredESignFlag(RefundSafeHandle refund, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_runInBackground")]
        internal static extern Boolean SetRunInBackground(RefundSafeHandle refund, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// Refund_addSaleItem receives the whole array and its count in one call. Whether a later
        /// call adds to or replaces earlier items is not set by this declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_addSaleItem")]
        internal static extern Boolean SetSaleItems(RefundSafeHandle refund, FinancialNativeSaleItem[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_tokenIdentification")]
        internal static extern Boolean SetTokenIdentification(RefundSafeHandle refund, string value);

        /// <summary>
        /// Total amount goes as text too, and no sum or format rule tying it to the sale items,
        /// fees or VAT is enforced before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_totalAmount")]
        internal static extern Boolean SetTotalAmount(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_transactionReference")]
        internal static extern Boolean SetTransactionReference(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_transactionTypeByString")]
        internal static extern Boolean SetTransactionType(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_valueAddedTax")]
        internal static extern Boolean SetValueAddedTax(RefundSafeHandle refund, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// The callbacks value is marshaled as RefundNativeCallbacks declares. Apart from it, the
        /// Boolean result is all this call returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(RefundSafeHandle refund, RefundNativeCallbacks callbacks);

        /// <summary>
        /// There are four ways to choose the terminal: a single string, an IP and port, a UART
        /// value or a USB value, each bound to its own export.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_terminal")]
        internal static extern Boolean Terminal(RefundSafeHandle refund, string value);

        /// <summary>
        /// The port is passed as a string, not a number, next to the IP text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(RefundSafeHandle refund, string ip, string port);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(RefundSafeHandle refund, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Refund_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(RefundSafeHandle refund, string value);
    }
}
