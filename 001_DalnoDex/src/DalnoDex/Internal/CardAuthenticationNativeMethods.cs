/*
 * Binds the native card authentication object in DalnoDex.dll through Cdecl P/Invoke. Create
 * returns a raw IntPtr and Destroy takes one. Each remaining import takes a
 * CardAuthenticationSafeHandle and returns a one-byte Boolean. Besides the string, flag and
 * FinancialNative* array setters seen in the other bindings, this class passes card data directly
 * as strings through pan, expiryDate and cvv2. It sets a transaction reference but no amount or
 * currency. StartAsyncExchange takes a CardAcquisitionNativeCallbacks argument rather than a type
 * named after this class.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    /// <summary>
    /// Static and holds no fields; state lives in the native object behind each handle.
    /// </summary>
    internal static class CardAuthenticationNativeMethods
    {
        /// <summary>
        /// Each binding class declares this same library name, so changing the file name means
        /// changing it in every class.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        /// <summary>
        /// Returns a raw pointer; the other imports accept only CardAuthenticationSafeHandle, so it
        /// must be wrapped first.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateCardAuthentication")]
        internal static extern IntPtr Create();

        /// <summary>
        /// Takes the raw pointer and returns nothing, so it reports no failure.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyCardAuthentication")]
        internal static extern void Destroy(IntPtr cardAuthentication);

        /// <summary>
        /// The marshaller holds a reference on the safe handle during the call so it cannot be
        /// released mid-call. The StringBuilder is filled up to its Capacity, which the caller must
        /// set beforehand.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(CardAuthenticationSafeHandle cardAuthentication, StringBuilder exchangeIdentification);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_serviceDestination")]
        internal static extern Boolean ServiceDestination(CardAuthenticationSafeHandle cardAuthentication, string value);

        /// <summary>
        /// Two-string overload picked by argument count, bound to serviceIdSNDestination.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(CardAuthenticationSafeHandle cardAuthentication, string serviceId, string serialNumber);

        /// <summary>
        /// additionalSaleData and its 1 and 2 variants are three separate exports, each taking its
        /// own string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_additionalSaleData")]
        internal static extern Boolean SetAdditionalSaleData(CardAuthenticationSafeHandle cardAuthentication, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_additionalSaleData1")]
        internal static extern Boolean SetAdditionalSaleData1(CardAuthenticationSafeHandle cardAuthentication, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_additionalSaleData2")]
        internal static extern Boolean SetAdditionalSaleData2(CardAuthenticationSafeHandle cardAuthentication, string value);

        /// <summary>
        /// Attendance context and card data entry mode use ByString exports, so each value is text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_attendanceContextByString")]
        internal static extern Boolean SetAttendanceContext(CardAuthenticationSafeHandle cardAuthentication, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_cardBrand")]
        internal static extern Boolean SetCardBrand(CardAuthenticationSafeHandle cardAuthentication, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_cardDataEntryModeByString")]
        internal static extern Boolean SetCardDataEntryMode(CardAuthenticationSafeHandle cardAuthentication, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(CardAuthenticationSafeHandle cardAuthentication, string value);

        /// <summary>
        /// cvv2 crosses as a string, and no format check happens here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_cvv2")]
        internal static extern Boolean SetCvv2(CardAuthenticationSafeHandle cardAuthentication, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_emailAddress")]
        internal static extern Boolean SetEmailAddress(CardAuthenticationSafeHandle cardAuthentication, string value);

        /// <summary>
        /// The expiry date is a string with no conversion here, so it must already be in the form
        /// the native side parses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_expiryDate")]
        internal static extern Boolean SetExpiryDate(CardAuthenticationSafeHandle cardAuthentication, string value);

        /// <summary>
        /// Struct array plus count, because the native side receives only a pointer; two fee
        /// entries mean count 2, never more than items.Length.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_fees")]
        internal static extern Boolean SetFees(CardAuthenticationSafeHandle cardAuthentication, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// I1 makes the flag a single byte, matching a native bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_forceOnlineFlag")]
        internal static extern Boolean SetForceOnlineFlag(CardAuthenticationSafeHandle cardAuthentication, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// merchantIdentification and merchantIdentificationName bind two exports with one string
        /// each.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_merchantIdentification")]
        internal static extern Boolean SetMerchantIdentification(CardAuthenticationSafeHandle cardAuthentication, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_merchantIdentificationName")]
        internal static extern Boolean SetMerchantIdentificationName(CardAuthenticationSafeHandle cardAuthentication, string value);

        /// <summary>
        /// Mobile phone entries follow the same array-plus-count form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_mobilePhone")]
        internal static extern Boolean SetMobilePhone(CardAuthenticationSafeHandle cardAuthentication, FinancialNativeMobilePhone[] items, int count);

        /// <summary>
        /// The pan export takes a plain string, with no checks in managed code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_pan")]
        internal static extern Boolean SetPan(CardAuthenticationSafeHandle cardAuthentication, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_partialApproval")]
        internal static extern Boolean SetPartialApproval(CardAuthenticationSafeHandle cardAuthentication, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_poiIdentificationId")]
        internal static extern Boolean SetPoiIdentificationId(CardAuthenticationSafeHandle cardAuthentication, string value);

        /// <summary>
        /// Pair an empty receipt capability array with a count of 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_receiptConstruct")]
        internal static extern Boolean SetReceiptConstruct(CardAuthenticationSafeHandle cardAuthentication, FinancialNativeReceiptCapability[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_requiredESignFlag")]
        internal static extern Boolean SetRequiredESignFlag(CardAuthenticationSafeHandle cardAuthentication, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// runInBackground, like partialApproval and requiredESignFlag, takes an I1 Boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_runInBackground")]
        internal static extern Boolean SetRunInBackground(CardAuthenticationSafeHandle cardAuthentication, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// C# says Set but the export is addSaleItem; what a repeated call does is decided
        /// natively.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_addSaleItem")]
        internal static extern Boolean SetSaleItems(CardAuthenticationSafeHandle cardAuthentication, FinancialNativeSaleItem[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_tokenIdentification")]
        internal static extern Boolean SetTokenIdentification(CardAuthenticationSafeHandle cardAuthentication, string value);

        /// <summary>
        /// The transaction reference is a free string, e.g. "EXAMPLE-0001" as in the example
        /// program.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_transactionReference")]
        internal static extern Boolean SetTransactionReference(CardAuthenticationSafeHandle cardAuthentication, string value);

        /// <summary>
        /// VAT reuses FinancialNativeDetailedAmount with the same count rule as fees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_valueAddedTax")]
        internal static extern Boolean SetValueAddedTax(CardAuthenticationSafeHandle cardAuthentication, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// Takes CardAcquisitionNativeCallbacks; the marshaller keeps delegates inside it alive
        /// only for this call, so the caller must hold them until native code is done calling back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(CardAuthenticationSafeHandle cardAuthentication, CardAcquisitionNativeCallbacks callbacks);

        /// <summary>
        /// The plain terminal selector takes one string; the following ones add LAN, UART and USB
        /// forms.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_terminal")]
        internal static extern Boolean Terminal(CardAuthenticationSafeHandle cardAuthentication, string value);

        /// <summary>
        /// The IP and the port are both strings; the port is not parsed here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(CardAuthenticationSafeHandle cardAuthentication, string ip, string port);

        /// <summary>
        /// The UART and USB forms take one string each and bind separate exports.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(CardAuthenticationSafeHandle cardAuthentication, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CardAuthentication_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(CardAuthenticationSafeHandle cardAuthentication, string value);
    }
}
