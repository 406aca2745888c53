/*
 * Binds the native authorization adjustment object in DalnoDex.dll, one extern per exported C
 * function, all Cdecl. Create returns a raw IntPtr and Destroy consumes one; every other call
 * takes an AuthAdjustmentSafeHandle and returns a Boolean marshalled as one byte. String setters
 * pass single values, the FinancialNative* array setters pass a struct array with an explicit
 * count, and the terminal selectors take an id, an ip and port, or a UART or USB string.
 * StartAsyncExchange hands the configured object an AuthAdjustmentNativeCallbacks argument.
 * Several C# names differ from their entry points, so the EntryPoint string is the one to match
 * against the library's exports.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    /// <summary>
    /// Static and holds no fields: the native object behind each handle is the only state, shared
    /// by every call made on that handle.
    /// </summary>
    internal static class AuthAdjustmentNativeMethods
    {
        /// <summary>
        /// Library name shared by every import in this class; a missing file or export surfaces as
        /// DllNotFoundException or EntryPointNotFoundException when the first call is made.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        /// <summary>
        /// Returns IntPtr rather than the safe handle type, so the result has to be wrapped in an
        /// AuthAdjustmentSafeHandle before the other imports can take it.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateAuthorizationAdjustment")]
        internal static extern IntPtr Create();

        /// <summary>
        /// Takes the raw pointer, not the safe handle, and returns nothing, so no failure can be
        /// reported from here.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyAuthorizationAdjustment")]
        internal static extern void Destroy(IntPtr authAdjustment);

        /// <summary>
        /// When a SafeHandle is passed, the marshaller adds a reference for the duration of the
        /// call and passes the wrapped pointer, so the handle cannot be released underneath it. The
        /// StringBuilder receives text into a buffer of its current Capacity, so set Capacity
        /// before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(AuthAdjustmentSafeHandle authAdjustment, StringBuilder exchangeIdentification);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_serviceDestination")]
        internal static extern Boolean ServiceDestination(AuthAdjustmentSafeHandle authAdjustment, string value);

        /// <summary>
        /// Two-string overload bound to the serviceIdSNDestination export; overload resolution
        /// picks it by argument count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(AuthAdjustmentSafeHandle authAdjustment, string serviceId, string serialNumber);

        /// <summary>
        /// The ByString export takes the account type as text, and the C# name drops that suffix.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_accountTypeByString")]
        internal static extern Boolean SetAccountType(AuthAdjustmentSafeHandle authAdjustment, string value);

        /// <summary>
        /// additionalSaleData, additionalSaleData1 and additionalSaleData2 are three distinct
        /// exports, each taking its own string, so setting one does not go through the others.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_additionalSaleData")]
        internal static extern Boolean SetAdditionalSaleData(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_additionalSaleData1")]
        internal static extern Boolean SetAdditionalSaleData1(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_additionalSaleData2")]
        internal static extern Boolean SetAdditionalSaleData2(AuthAdjustmentSafeHandle authAdjustment, string value);

        /// <summary>
        /// The amount qualifier also crosses as text, through a ByString export.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_amountQualifierByString")]
        internal static extern Boolean SetAmountQualifier(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_attendanceContextByString")]
        internal static extern Boolean SetAttendanceContext(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_cardBrand")]
        internal static extern Boolean SetCardBrand(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_cardDataEntryModeByString")]
        internal static extern Boolean SetCardDataEntryMode(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(AuthAdjustmentSafeHandle authAdjustment, string value);

        /// <summary>
        /// Currency crosses as a string, so any enum value on the managed side must be turned into
        /// text before it reaches here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_currencyByString")]
        internal static extern Boolean SetCurrency(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_emailAddress")]
        internal static extern Boolean SetEmailAddress(AuthAdjustmentSafeHandle authAdjustment, string value);

        /// <summary>
        /// A struct array is marshalled as a pointer to its first element and C receives no length,
        /// hence count; for two fee entries pass the two-element array and 2, and never a count
        /// above items.Length.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_fees")]
        internal static extern Boolean SetFees(AuthAdjustmentSafeHandle authAdjustment, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// The flag parameter carries I1 so it is passed as one byte, matching a native one-byte
        /// bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_forceOnlineFlag")]
        internal static extern Boolean SetForceOnlineFlag(AuthAdjustmentSafeHandle authAdjustment, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// Gratuity is text, not a number, e.g. "1.50", so no binary floating-point rounding
        /// happens on the way across.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_gratuity")]
        internal static extern Boolean SetGratuity(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_invoiceNumber")]
        internal static extern Boolean SetInvoiceNumber(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_merchantIdentification")]
        internal static extern Boolean SetMerchantIdentification(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_merchantIdentificationName")]
        internal static extern Boolean SetMerchantIdentificationName(AuthAdjustmentSafeHandle authAdjustment, string value);

        /// <summary>
        /// Same array-plus-count shape as SetFees, with FinancialNativeMobilePhone elements.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_mobilePhone")]
        internal static extern Boolean SetMobilePhone(AuthAdjustmentSafeHandle authAdjustment, FinancialNativeMobilePhone[] items, int count);

        /// <summary>
        /// The org-prefixed setters, from orgAuthorisationCode through orgTransactionReference,
        /// each pass one string to their own export.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_orgAuthorisationCode")]
        internal static extern Boolean SetOrgAuthorisationCode(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_orgAuthorisationIdentification")]
        internal static extern Boolean SetOrgAuthorisationIdentification(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_orgIssuerReferenceData")]
        internal static extern Boolean SetOrgIssuerReferenceData(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_orgPoiIdentificationId")]
        internal static extern Boolean SetOrgPoiIdentificationId(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_orgPoiTransactionIdentification")]
        internal static extern Boolean SetOrgPoiTransactionIdentification(AuthAdjustmentSafeHandle authAdjustment, string value);

        /// <summary>
        /// Date and time cross as a plain string with no DateTime conversion here, so the text must
        /// already be in the form the native side parses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_orgTransactionDateTime")]
        internal static extern Boolean SetOrgTransactionDateTime(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_orgTransactionReference")]
        internal static extern Boolean SetOrgTransactionReference(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_partialApproval")]
        internal static extern Boolean SetPartialApproval(AuthAdjustmentSafeHandle authAdjustment, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_poiIdentificationId")]
        internal static extern Boolean SetPoiIdentificationId(AuthAdjustmentSafeHandle authAdjustment, string value);

        /// <summary>
        /// Receipt capability entries use the array-plus-count shape; pair an empty array with a
        /// count of 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_receiptConstruct")]
        internal static extern Boolean SetReceiptConstruct(AuthAdjustmentSafeHandle authAdjustment, FinancialNativeReceiptCapability[] items, int count);

        /// <summary>
        /// requiredESignFlag, like forceOnlineFlag, partialApproval and runInBackground, takes an
        /// I1 Boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_requiredESignFlag")]
        internal static extern Boolean SetRequiredESignFlag(AuthAdjustmentSafeHandle authAdjustment, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_runInBackground")]
        internal static extern Boolean SetRunInBackground(AuthAdjustmentSafeHandle authAdjustment, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// The C# name says Set but the export is addSaleItem; whether a second call adds to or
        /// replaces the earlier items is decided natively.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_addSaleItem")]
        internal static extern Boolean SetSaleItems(AuthAdjustmentSafeHandle authAdjustment, FinancialNativeSaleItem[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_tokenIdentification")]
        internal static extern Boolean SetTokenIdentification(AuthAdjustmentSafeHandle authAdjustment, string value);

        /// <summary>
        /// The total amount is text, e.g. "12.34", the same form PaymentParam.Builder.TotalAmount
        /// takes in the example program.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_totalAmount")]
        internal static extern Boolean SetTotalAmount(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_transactionReference")]
        internal static extern Boolean SetTransactionReference(AuthAdjustmentSafeHandle authAdjustment, string value);

        /// <summary>
        /// The transaction type goes through a ByString export as text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_transactionTypeByString")]
        internal static extern Boolean SetTransactionType(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_valueAddedTax")]
        internal static extern Boolean SetValueAddedTax(AuthAdjustmentSafeHandle authAdjustment, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// Any delegates inside callbacks are kept alive by the marshaller only while this call
        /// runs; if the native side invokes them after it returns, the caller has to hold them
        /// until the exchange ends.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(AuthAdjustmentSafeHandle authAdjustment, AuthAdjustmentNativeCallbacks callbacks);

        /// <summary>
        /// This terminal selector takes a single string and binds the plain terminal export; the
        /// LAN, UART and USB variants below bind their own.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_terminal")]
        internal static extern Boolean Terminal(AuthAdjustmentSafeHandle authAdjustment, string value);

        /// <summary>
        /// The address and the port are both strings; the port is not converted to a number here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(AuthAdjustmentSafeHandle authAdjustment, string ip, string port);

        /// <summary>
        /// The UART and USB selectors take one string each and bind separate exports.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(AuthAdjustmentSafeHandle authAdjustment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthorizationAdjustment_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(AuthAdjustmentSafeHandle authAdjustment, string value);
    }
}
