/*
 * Binds a pre-authorisation completion object exported by the native DalnoDex.dll to managed code,
 * with one static extern per native function, all using the C calling convention. Create returns
 * the object as a raw pointer and Destroy takes that pointer back. Every other binding takes a
 * PreAuthCompletionSafeHandle, so between those two calls the pointer travels inside that handle.
 * The setters each pass one field as text, a flag or a struct array. The Terminal and
 * ServiceDestination bindings pass connection and destination text, StartAsyncExchange hands over
 * a callbacks object, and GetExchangeIdentification copies text back into a caller buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    /// <summary>
    /// The class holds no fields or logic of its own. Each member only describes a native
    /// signature, so the marshaller's rules for strings, bools, arrays and handles decide what
    /// reaches the native side.
    /// </summary>
    internal static class PreAuthCompletionNativeMethods
    {
        /// <summary>
        /// The runtime loads this library on the first call to any binding here, not when the class
        /// is touched. A missing or unloadable DLL therefore shows up as DllNotFoundException at
        /// that first call, and a missing export shows up as EntryPointNotFoundException.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        /// <summary>
        /// The result is a bare IntPtr with no owner, so nothing releases it on its own. It has to
        /// be wrapped before the other bindings can take it, and it has to end in Destroy.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreatePreAuthCompletion")]
        internal static extern IntPtr Create();

        /// <summary>
        /// Takes the raw pointer rather than the handle type, so it can be given the pointer
        /// directly. Once it has run, that pointer must not be passed to Destroy again or used in
        /// any other binding here.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyPreAuthCompletion")]
        internal static extern void Destroy(IntPtr preAuthCompletion);

        /// <summary>
        /// The StringBuilder becomes a writable native buffer sized from its Capacity, and its
        /// contents are copied back after the call. No length is passed, so the caller must reserve
        /// room for the whole identifier plus its terminator first. The I1 return marshalling reads
        /// a one-byte C++ bool instead of the four-byte Win32 BOOL that a Boolean would default to;
        /// the same holds for every binding in this class that returns a value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(PreAuthCompletionSafeHandle preAuthCompletion, StringBuilder exchangeIdentification);

        /// <summary>
        /// The handle's reference count is raised for the duration of the call, so the handle
        /// cannot be released underneath the native function. A handle that is already closed makes
        /// the marshaller throw ObjectDisposedException before the export runs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_serviceDestination")]
        internal static extern Boolean ServiceDestination(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        /// <summary>
        /// Shares its name with the one-string overload but binds a different export. A call with
        /// only a service id reaches PreAuthCompletion_serviceDestination, while adding a serial
        /// number reaches PreAuthCompletion_serviceIdSNDestination. Both arguments are strings, so
        /// swapping them still compiles.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(PreAuthCompletionSafeHandle preAuthCompletion, string serviceId, string serialNumber);

        /// <summary>
        /// The ByString exports take an enumerated value as its text rather than as a number. The
        /// same pattern covers attendance context, card data entry mode, currency and transaction
        /// type below, and nothing here checks the text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_accountTypeByString")]
        internal static extern Boolean SetAccountType(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        /// <summary>
        /// With no CharSet given, the string goes across in the default Ansi marshalling as a
        /// temporary null-terminated copy that is freed after the call. A null string arrives as a
        /// null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_additionalSaleData")]
        internal static extern Boolean SetAdditionalSaleData(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_additionalSaleData1")]
        internal static extern Boolean SetAdditionalSaleData1(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_additionalSaleData2")]
        internal static extern Boolean SetAdditionalSaleData2(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_addressLine")]
        internal static extern Boolean SetAddressLine(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_attendanceContextByString")]
        internal static extern Boolean SetAttendanceContext(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_cardBrand")]
        internal static extern Boolean SetCardBrand(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_cardDataEntryModeByString")]
        internal static extern Boolean SetCardDataEntryMode(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_currencyByString")]
        internal static extern Boolean SetCurrency(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_emailAddress")]
        internal static extern Boolean SetEmailAddress(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        /// <summary>
        /// items is marshalled as one contiguous block of native structs, and count is sent
        /// separately. The native side sees only count, so count must not exceed items.Length;
        /// passing items.Length keeps the two in step, and 0 with an empty array sends no entries.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_fees")]
        internal static extern Boolean SetFees(PreAuthCompletionSafeHandle preAuthCompletion, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// The I1 on the parameter sends the flag as one byte, 1 for true and 0 for false, matching
        /// the one-byte bool used for the return value. Without it the marshaller would send a
        /// four-byte value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_forceOnlineFlag")]
        internal static extern Boolean SetForceOnlineFlag(PreAuthCompletionSafeHandle preAuthCompletion, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// Amounts such as gratuity and total amount are plain strings, so no number formatting or
        /// culture conversion happens here. The caller's text reaches the native side unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_gratuity")]
        internal static extern Boolean SetGratuity(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_invoiceNumber")]
        internal static extern Boolean SetInvoiceNumber(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_merchantIdentification")]
        internal static extern Boolean SetMerchantIdentification(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_merchantIdentificationName")]
        internal static extern Boolean SetMerchantIdentificationName(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_mobilePhone")]
        internal static extern Boolean SetMobilePhone(PreAuthCompletionSafeHandle preAuthCompletion, FinancialNativeMobilePhone[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_orgAuthorisationCode")]
        internal static extern Boolean SetOrgAuthorisationCode(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_orgAuthorisationIdentification")]
        internal static extern Boolean SetOrgAuthorisationIdentification(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_orgIssuerReferenceData")]
        internal static extern Boolean SetOrgIssuerReferenceData(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_orgPoiIdentificationId")]
        internal static extern Boolean SetOrgPoiIdentificationId(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_orgPoiTransactionIdentification")]
        internal static extern Boolean SetOrgPoiTransactionIdentification(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        /// <summary>
        /// The date and time travel as text in whatever format the caller supplies; nothing in this
        /// binding parses or converts it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_orgTransactionDateTime")]
        internal static extern Boolean SetOrgTransactionDateTime(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_orgTransactionReference")]
        internal static extern Boolean SetOrgTransactionReference(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_partialApproval")]
        internal static extern Boolean SetPartialApproval(PreAuthCompletionSafeHandle preAuthCompletion, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_poiIdentificationId")]
        internal static extern Boolean SetPoiIdentificationId(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_postCode")]
        internal static extern Boolean SetPostCode(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_receiptConstruct")]
        internal static extern Boolean SetReceiptConstruct(PreAuthCompletionSafeHandle preAuthCompletion, FinancialNativeReceiptCapability[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_requiredESignFlag")]
        internal static extern Boolean SetRequiredESignFlag(PreAuthCompletionSafeHandle preAuthCompletion, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_runInBackground")]
        internal static extern Boolean SetRunInBackground(PreAuthCompletionSafeHandle preAuthCompletion, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// The managed name says Set, but the export is PreAuthCompletion_addSaleItem; only
        /// EntryPoint decides which native function runs. The whole array goes across with its
        /// count in one call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_addSaleItem")]
        internal static extern Boolean SetSaleItems(PreAuthCompletionSafeHandle preAuthCompletion, FinancialNativeSaleItem[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_tokenIdentification")]
        internal static extern Boolean SetTokenIdentification(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_totalAmount")]
        internal static extern Boolean SetTotalAmount(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_transactionReference")]
        internal static extern Boolean SetTransactionReference(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_transactionTypeByString")]
        internal static extern Boolean SetTransactionType(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_valueAddedTax")]
        internal static extern Boolean SetValueAddedTax(PreAuthCompletionSafeHandle preAuthCompletion, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// The callbacks object is marshalled by its own type's rules. The handle's reference is
        /// held only until this call returns, so the marshaller does not keep the native object
        /// alive for anything the native side does afterwards.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(PreAuthCompletionSafeHandle preAuthCompletion, PreAuthCompletionNativeCallbacks callbacks);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_terminal")]
        internal static extern Boolean Terminal(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        /// <summary>
        /// ip and port are both text, so a port such as "8080" crosses as characters rather than as
        /// a number, and neither value is checked here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(PreAuthCompletionSafeHandle preAuthCompletion, string ip, string port);

        /// <summary>
        /// The UART and USB variants each take a single string, unlike the two-part LAN binding,
        /// and pass it through unchecked.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(PreAuthCompletionSafeHandle preAuthCompletion, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuthCompletion_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(PreAuthCompletionSafeHandle preAuthCompletion, string value);
    }
}
