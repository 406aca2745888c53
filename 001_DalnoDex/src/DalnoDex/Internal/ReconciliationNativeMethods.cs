/*
 * Binds a reconciliation object in the native DalnoDex.dll: Create returns a raw pointer, Destroy
 * takes it back, and every other call takes a ReconciliationSafeHandle. Its setters cover acquirer
 * identification, reconciliation type as text, a POI reconciliation identification, and the shared
 * merchant, cashier, contact, flag and struct-array fields. It has no total amount, currency or
 * gratuity setters. StartAsyncExchange hands over ReconciliationNativeCallbacks, the terminal and
 * destination bindings take connection text, and GetExchangeIdentification copies the identifier
 * into a caller buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    /// <summary>
    /// No state or logic: each member is a declaration whose attributes fix the export name,
    /// calling convention and marshalling.
    /// </summary>
    internal static class ReconciliationNativeMethods
    {
        /// <summary>
        /// Resolved when a binding is first called. An unloadable library raises
        /// DllNotFoundException there, and an absent export raises EntryPointNotFoundException at
        /// the first call to that binding.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        /// <summary>
        /// Returns an unowned IntPtr, which needs wrapping in a ReconciliationSafeHandle before any
        /// setter can take it. Destroy is the only binding that accepts it back as a raw pointer.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateReconciliation")]
        internal static extern IntPtr Create();

        /// <summary>
        /// After this returns, the pointer is stale and must not be passed here again or wrapped
        /// anew for the other bindings.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyReconciliation")]
        internal static extern void Destroy(IntPtr reconciliation);

        /// <summary>
        /// The StringBuilder's Capacity fixes the native buffer size, and no length is passed, so
        /// the buffer must be large enough before the call. The text appears in the builder after
        /// the call returns, and the one-byte return reports the outcome.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(ReconciliationSafeHandle reconciliation, StringBuilder exchangeIdentification);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_serviceDestination")]
        internal static extern Boolean ServiceDestination(ReconciliationSafeHandle reconciliation, string value);

        /// <summary>
        /// The two-string overload reaches Reconciliation_serviceIdSNDestination, and the
        /// one-string overload reaches Reconciliation_serviceDestination. The compiler picks by
        /// argument count, and swapped serviceId and serialNumber values still compile.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(ReconciliationSafeHandle reconciliation, string serviceId, string serialNumber);

        /// <summary>
        /// Passed as plain text with no check here; a null string reaches the native side as a null
        /// pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_acquirerIdentification")]
        internal static extern Boolean SetAcquirerIdentification(ReconciliationSafeHandle reconciliation, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_additionalSaleData")]
        internal static extern Boolean SetAdditionalSaleData(ReconciliationSafeHandle reconciliation, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_additionalSaleData1")]
        internal static extern Boolean SetAdditionalSaleData1(ReconciliationSafeHandle reconciliation, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_additionalSaleData2")]
        internal static extern Boolean SetAdditionalSaleData2(ReconciliationSafeHandle reconciliation, string value);

        /// <summary>
        /// The ByString export takes attendance context as its text name, as do card data entry
        /// mode and reconciliation type below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_attendanceContextByString")]
        internal static extern Boolean SetAttendanceContext(ReconciliationSafeHandle reconciliation, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_cardBrand")]
        internal static extern Boolean SetCardBrand(ReconciliationSafeHandle reconciliation, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_cardDataEntryModeByString")]
        internal static extern Boolean SetCardDataEntryMode(ReconciliationSafeHandle reconciliation, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(ReconciliationSafeHandle reconciliation, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_emailAddress")]
        internal static extern Boolean SetEmailAddress(ReconciliationSafeHandle reconciliation, string value);

        /// <summary>
        /// items goes across as a block of native structs, with count sent separately. count must
        /// not exceed items.Length, since the export gets no other length; the same applies to the
        /// mobile phone, receipt construct, sale item and value added tax arrays.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_fees")]
        internal static extern Boolean SetFees(ReconciliationSafeHandle reconciliation, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// Flags cross as one byte each because of the I1 on the parameter, which matches the
        /// one-byte bool used for the return value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_forceOnlineFlag")]
        internal static extern Boolean SetForceOnlineFlag(ReconciliationSafeHandle reconciliation, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_merchantIdentification")]
        internal static extern Boolean SetMerchantIdentification(ReconciliationSafeHandle reconciliation, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_merchantIdentificationName")]
        internal static extern Boolean SetMerchantIdentificationName(ReconciliationSafeHandle reconciliation, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_mobilePhone")]
        internal static extern Boolean SetMobilePhone(ReconciliationSafeHandle reconciliation, FinancialNativeMobilePhone[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_partialApproval")]
        internal static extern Boolean SetPartialApproval(ReconciliationSafeHandle reconciliation, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_poiIdentificationId")]
        internal static extern Boolean SetPoiIdentificationId(ReconciliationSafeHandle reconciliation, string value);

        /// <summary>
        /// The caller sets this identification as text, while GetExchangeIdentification is the
        /// binding that reads a value back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_poiReconciliationIdentification")]
        internal static extern Boolean SetPoiReconciliationIdentification(ReconciliationSafeHandle reconciliation, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_receiptConstruct")]
        internal static extern Boolean SetReceiptConstruct(ReconciliationSafeHandle reconciliation, FinancialNativeReceiptCapability[] items, int count);

        /// <summary>
        /// The reconciliation type crosses as text through a ByString export, so the value must be
        /// one the native side recognises; nothing here limits it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_reconciliationTypeByString")]
        internal static extern Boolean SetReconciliationType(ReconciliationSafeHandle reconciliation, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_requiredESignFlag")]
        internal static extern Boolean SetRequiredESignFlag(ReconciliationSafeHandle reconciliation, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_runInBackground")]
        internal static extern Boolean SetRunInBackground(ReconciliationSafeHandle reconciliation, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// Named SetSaleItems but bound to Reconciliation_addSaleItem; the whole array and its
        /// count go in a single call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_addSaleItem")]
        internal static extern Boolean SetSaleItems(ReconciliationSafeHandle reconciliation, FinancialNativeSaleItem[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_tokenIdentification")]
        internal static extern Boolean SetTokenIdentification(ReconciliationSafeHandle reconciliation, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_valueAddedTax")]
        internal static extern Boolean SetValueAddedTax(ReconciliationSafeHandle reconciliation, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// The handle's reference count is raised only for this call, so nothing here keeps the
        /// native object alive once StartAsyncExchange has returned. The callbacks object is
        /// marshalled by its own type's rules.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(ReconciliationSafeHandle reconciliation, ReconciliationNativeCallbacks callbacks);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_terminal")]
        internal static extern Boolean Terminal(ReconciliationSafeHandle reconciliation, string value);

        /// <summary>
        /// ip and port are both strings, so the port reaches the native side as text, and neither
        /// value is parsed or checked here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(ReconciliationSafeHandle reconciliation, string ip, string port);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(ReconciliationSafeHandle reconciliation, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Reconciliation_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(ReconciliationSafeHandle reconciliation, string value);
    }
}
