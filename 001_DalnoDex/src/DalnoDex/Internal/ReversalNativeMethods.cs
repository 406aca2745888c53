/*
 * Declares the native DalnoDex calls for a reversal object, created as a raw IntPtr by Create and
 * handed back to Destroy, with every call in between taking it as a ReversalSafeHandle and
 * returning a one-byte Boolean. Setters pass card, merchant, amount, Org-prefixed and receipt
 * fields to the native object, the Terminal calls and ServiceDestination choose the target,
 * GetExchangeIdentification reads an identifier into a caller buffer, and StartAsyncExchange hands
 * over callbacks. Beyond the refund declarations it adds cash back, PAN, requested and reversed
 * amounts, a reversal reason and SetOrgAuthorisationIdentification.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    internal static class ReversalNativeMethods
    {
        /// <summary>
        /// Resolved at the first call rather than at class load. The refund and retailer setting
        /// declarations use the same file name, so the runtime resolves all three to the same
        /// loaded module.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        /// <summary>
        /// Returns a bare pointer. The setters below accept only a ReversalSafeHandle, so the
        /// pointer must be wrapped before any of them can use it.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateReversal")]
        internal static extern IntPtr Create();

        /// <summary>
        /// Takes the bare IntPtr and returns void, so nothing tells the caller whether it
        /// succeeded. It is the only call here besides Create that does not go through
        /// ReversalSafeHandle.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyReversal")]
        internal static extern void Destroy(IntPtr reversal);

        /// <summary>
        /// The export writes into the StringBuilder's native buffer, whose size is the builder's
        /// Capacity, and gets no length, so Capacity must be set large enough first. Text comes
        /// back as ANSI, since no CharSet is given, and the Boolean result is read as one byte
        /// through MarshalAs(I1).
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(ReversalSafeHandle reversal, StringBuilder exchangeIdentification);

        /// <summary>
        /// The two ServiceDestination overloads reach different exports. C# selects by argument
        /// count: one destination string, or a service id and serial number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_serviceDestination")]
        internal static extern Boolean ServiceDestination(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(ReversalSafeHandle reversal, string serviceId, string serialNumber);

        /// <summary>
        /// ByString exports take the account type as text, and no managed enum or check stands
        /// between the caller and native code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_accountTypeByString")]
        internal static extern Boolean SetAccountType(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_additionalSaleData")]
        internal static extern Boolean SetAdditionalSaleData(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_additionalSaleData1")]
        internal static extern Boolean SetAdditionalSaleData1(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_additionalSaleData2")]
        internal static extern Boolean SetAdditionalSaleData2(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_addressLine")]
        internal static extern Boolean SetAddressLine(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_attendanceContextByString")]
        internal static extern Boolean SetAttendanceContext(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_cardBrand")]
        internal static extern Boolean SetCardBrand(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_cardDataEntryModeByString")]
        internal static extern Boolean SetCardDataEntryMode(ReversalSafeHandle reversal, string value);

        /// <summary>
        /// Cash back travels as a string like every amount here, so the managed side does no
        /// parsing and no range check before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_cashback")]
        internal static extern Boolean SetCashBack(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(ReversalSafeHandle reversal, string value);

        /// <summary>
        /// Currency likewise goes by string through a ByString export, so codes are not validated
        /// or mapped before crossing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_currencyByString")]
        internal static extern Boolean SetCurrency(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_cvv2")]
        internal static extern Boolean SetCvv2(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_emailAddress")]
        internal static extern Boolean SetEmailAddress(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_expiryDate")]
        internal static extern Boolean SetExpiryDate(ReversalSafeHandle reversal, string value);

        /// <summary>
        /// Fees reach native code as a pointer to the first struct with count beside it. Count is
        /// the only length the export sees, so it must not exceed items.Length. A three-entry array
        /// passed with count 3 describes all three, and with count 2 only the first two are
        /// described to the export.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_fees")]
        internal static extern Boolean SetFees(ReversalSafeHandle reversal, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// The flag goes over as a single byte, 1 or 0, because of MarshalAs(I1) on the parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_forceOnlineFlag")]
        internal static extern Boolean SetForceOnlineFlag(ReversalSafeHandle reversal, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// The C# name SetFullReversal maps to the export Reversal_isFullReversal. Only the
        /// EntryPoint string is matched against the library, exactly as written.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_isFullReversal")]
        internal static extern Boolean SetFullReversal(ReversalSafeHandle reversal, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_gratuity")]
        internal static extern Boolean SetGratuity(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_invoiceNumber")]
        internal static extern Boolean SetInvoiceNumber(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_maskedPAN")]
        internal static extern Boolean SetMaskedPan(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_merchantIdentification")]
        internal static extern Boolean SetMerchantIdentification(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_merchantIdentificationName")]
        internal static extern Boolean SetMerchantIdentificationName(ReversalSafeHandle reversal, string value);

        /// <summary>
        /// Mobile phone entries use the same array-and-count shape as fees, VAT, receipt
        /// construction and sale items.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_mobilePhone")]
        internal static extern Boolean SetMobilePhone(ReversalSafeHandle reversal, FinancialNativeMobilePhone[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_orgAuthorisationCode")]
        internal static extern Boolean SetOrgAuthorisationCode(ReversalSafeHandle reversal, string value);

        /// <summary>
        /// Present only for reversals, and set separately from SetOrgAuthorisationCode above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_orgAuthorisationIdentification")]
        internal static extern Boolean SetOrgAuthorisationIdentification(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_orgIssuerReferenceData")]
        internal static extern Boolean SetOrgIssuerReferenceData(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_orgPoiIdentificationId")]
        internal static extern Boolean SetOrgPoiIdentificationId(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_orgPoiTransactionIdentification")]
        internal static extern Boolean SetOrgPoiTransactionIdentification(ReversalSafeHandle reversal, string value);

        /// <summary>
        /// The Org transaction date and time is sent as a string. Its layout is not parsed or
        /// checked here, so it must already be in the format the export reads.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_orgTransactionDateTime")]
        internal static extern Boolean SetOrgTransactionDateTime(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_orgTransactionReference")]
        internal static extern Boolean SetOrgTransactionReference(ReversalSafeHandle reversal, string value);

        /// <summary>
        /// The export here is Reversal_pan, distinct from the Reversal_maskedPAN export used by
        /// SetMaskedPan. Both take the value as an ANSI string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_pan")]
        internal static extern Boolean SetPan(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_partialApproval")]
        internal static extern Boolean SetPartialApproval(ReversalSafeHandle reversal, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_poiIdentificationId")]
        internal static extern Boolean SetPoiIdentificationId(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_postCode")]
        internal static extern Boolean SetPostCode(ReversalSafeHandle reversal, string value);

        /// <summary>
        /// Receipt capabilities are passed as a struct array with a count, under the same rule as
        /// fees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_receiptConstruct")]
        internal static extern Boolean SetReceiptConstruct(ReversalSafeHandle reversal, FinancialNativeReceiptCapability[] items, int count);

        /// <summary>
        /// Requested and reversed amounts are separate string setters alongside total amount, and
        /// nothing on the managed side checks how they relate.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_requestedAmount")]
        internal static extern Boolean SetRequestedAmount(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_requiredESignFlag")]
        internal static extern Boolean SetRequiredESignFlag(ReversalSafeHandle reversal, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// The reversal reason is sent as free text rather than through a ByString export or enum,
        /// and its value reaches the export unchecked.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_reversalReason")]
        internal static extern Boolean SetReversalReason(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_reversedAmount")]
        internal static extern Boolean SetReversedAmount(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_runInBackground")]
        internal static extern Boolean SetRunInBackground(ReversalSafeHandle reversal, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// Reversal_addSaleItem gets the whole array and count in one call. Whether repeated calls
        /// accumulate is not fixed by this declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_addSaleItem")]
        internal static extern Boolean SetSaleItems(ReversalSafeHandle reversal, FinancialNativeSaleItem[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_tokenIdentification")]
        internal static extern Boolean SetTokenIdentification(ReversalSafeHandle reversal, string value);

        /// <summary>
        /// Total amount is also text, passed independently of the sale items, fees and VAT.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_totalAmount")]
        internal static extern Boolean SetTotalAmount(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_transactionReference")]
        internal static extern Boolean SetTransactionReference(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_transactionTypeByString")]
        internal static extern Boolean SetTransactionType(ReversalSafeHandle reversal, string value);

        /// <summary>
        /// VAT entries share the FinancialNativeDetailedAmount struct with fees but go to a
        /// separate export, so the two lists are set independently.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_valueAddedTax")]
        internal static extern Boolean SetValueAddedTax(ReversalSafeHandle reversal, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// Passes a ReversalNativeCallbacks value with the handle, and the one-byte Boolean is the
        /// call's only direct return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(ReversalSafeHandle reversal, ReversalNativeCallbacks callbacks);

        /// <summary>
        /// The terminal can be chosen by one string, by LAN with IP and port as two strings, or by
        /// a single UART or USB value, each on its own export.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_terminal")]
        internal static extern Boolean Terminal(ReversalSafeHandle reversal, string value);

        /// <summary>
        /// The port stays a string here, so no numeric range check happens before native code sees
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(ReversalSafeHandle reversal, string ip, string port);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(ReversalSafeHandle reversal, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reversal_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(ReversalSafeHandle reversal, string value);
    }
}
