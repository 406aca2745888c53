/*
 * Declares the P/Invoke bindings for the native payment object in DalnoDex.dll, all with the Cdecl
 * calling convention. Create returns a raw pointer that Destroy takes back, and every other call
 * goes through a PaymentSafeHandle. Most calls copy one value into the payment, as a string, a
 * one-byte bool, or an array of native structs with its count. Start hands over PaymentCallbacks.
 * Each call returns the native one-byte result as a Boolean.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    internal static class PaymentNativeMethods
    {
        /// <summary>
        /// No method loads the DLL until it is first called. At that point a missing file throws
        /// DllNotFoundException, and an export absent from it throws EntryPointNotFoundException
        /// from the method that names it.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreatePayment")]
        internal static extern IntPtr Create();

        /// <summary>
        /// Takes the raw IntPtr that Create returned, not PaymentSafeHandle, so only the pointer
        /// value is needed to release the object.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyPayment")]
        internal static extern void Destroy(IntPtr payment);

        /// <summary>
        /// Passing PaymentSafeHandle makes the marshaler hold a reference on the handle during the
        /// call, so it can't be released mid-call. The StringBuilder becomes a buffer of its
        /// current Capacity that is copied back afterwards, so size it before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(PaymentSafeHandle payment, StringBuilder exchangeIdentification);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_serviceDestination")]
        internal static extern Boolean ServiceDestination(PaymentSafeHandle payment, string value);

        /// <summary>
        /// Same managed name as the one-string overload, but a separate export taking a service id
        /// and a serial number; overload resolution picks it by argument count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(PaymentSafeHandle payment, string serviceId, string serialNumber);

        /// <summary>
        /// Account type, attendance context, card data entry mode, currency and transaction type
        /// all go to ByString exports. They are passed as text, and no enum mapping happens on the
        /// managed side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_accountTypeByString")]
        internal static extern Boolean SetAccountType(PaymentSafeHandle payment, string value);

        /// <summary>
        /// SetAdditionalSaleData, SetAdditionalSaleData1 and SetAdditionalSaleData2 bind to three
        /// separate exports, and each call sends only its own string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_additionalSaleData")]
        internal static extern Boolean SetAdditionalSaleData(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_additionalSaleData1")]
        internal static extern Boolean SetAdditionalSaleData1(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_additionalSaleData2")]
        internal static extern Boolean SetAdditionalSaleData2(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_addressLine")]
        internal static extern Boolean SetAddressLine(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_attendanceContextByString")]
        internal static extern Boolean SetAttendanceContext(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_cardBrand")]
        internal static extern Boolean SetCardBrand(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_cardDataEntryModeByString")]
        internal static extern Boolean SetCardDataEntryMode(PaymentSafeHandle payment, string value);

        /// <summary>
        /// Amounts such as cashback, gratuity, requested amount and total amount are passed as
        /// text. Nothing here formats or parses numbers, so the caller fixes the format the native
        /// side reads.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_cashback")]
        internal static extern Boolean SetCashBack(PaymentSafeHandle payment, string value);

        /// <summary>
        /// With no CharSet set, each string argument is marshaled with the default ANSI setting
        /// into a temporary null-terminated copy that is released when the call returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_currencyByString")]
        internal static extern Boolean SetCurrency(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_cvv2")]
        internal static extern Boolean SetCvv2(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_emailAddress")]
        internal static extern Boolean SetEmailAddress(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_expiryDate")]
        internal static extern Boolean SetExpiryDate(PaymentSafeHandle payment, string value);

        /// <summary>
        /// The native side receives a pointer to the first element and count as the only length, so
        /// count must equal items.Length. The same struct type is used for value added tax.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_fees")]
        internal static extern Boolean SetFees(PaymentSafeHandle payment, PaymentNativeDetailedAmount[] items, int count);

        /// <summary>
        /// The parameter's MarshalAs(UnmanagedType.I1) sends a one-byte bool; a bare Boolean
        /// parameter would be marshaled as a four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_forceOnlineFlag")]
        internal static extern Boolean SetForceOnlineFlag(PaymentSafeHandle payment, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_gratuity")]
        internal static extern Boolean SetGratuity(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_maskedPAN")]
        internal static extern Boolean SetMaskedPan(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_merchantIdentification")]
        internal static extern Boolean SetMerchantIdentification(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_merchantIdentificationName")]
        internal static extern Boolean SetMerchantIdentificationName(PaymentSafeHandle payment, string value);

        /// <summary>
        /// Takes an array of PaymentNativeMobilePhone even though the name is singular; count gives
        /// its length to the native side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_mobilePhone")]
        internal static extern Boolean SetMobilePhone(PaymentSafeHandle payment, PaymentNativeMobilePhone[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_pan")]
        internal static extern Boolean SetPan(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_partialApproval")]
        internal static extern Boolean SetPartialApproval(PaymentSafeHandle payment, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_poiIdentificationId")]
        internal static extern Boolean SetPoiIdentificationId(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_postCode")]
        internal static extern Boolean SetPostCode(PaymentSafeHandle payment, string value);

        /// <summary>
        /// The export is receiptConstruct while the array element type is
        /// PaymentNativeReceiptCapability. As with the other arrays, count is the length the native
        /// side uses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_receiptConstruct")]
        internal static extern Boolean SetReceiptConstruct(PaymentSafeHandle payment, PaymentNativeReceiptCapability[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_requestedAmount")]
        internal static extern Boolean SetRequestedAmount(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_requiredESignFlag")]
        internal static extern Boolean SetRequiredESignFlag(PaymentSafeHandle payment, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_runInBackground")]
        internal static extern Boolean SetRunInBackground(PaymentSafeHandle payment, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// The managed name says SetSaleItems but the export is addSaleItem. The whole array goes
        /// over in one call, with count as its length.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_addSaleItem")]
        internal static extern Boolean SetSaleItems(PaymentSafeHandle payment, PaymentNativeSaleItem[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_tokenIdentification")]
        internal static extern Boolean SetTokenIdentification(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_totalAmount")]
        internal static extern Boolean SetTotalAmount(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_track1")]
        internal static extern Boolean SetTrack1(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_track2")]
        internal static extern Boolean SetTrack2(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_track3")]
        internal static extern Boolean SetTrack3(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_transactionReference")]
        internal static extern Boolean SetTransactionReference(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_transactionTypeByString")]
        internal static extern Boolean SetTransactionType(PaymentSafeHandle payment, string value);

        /// <summary>
        /// Uses the same PaymentNativeDetailedAmount layout and count rule as SetFees, but a
        /// separate export.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_valueAddedTax")]
        internal static extern Boolean SetValueAddedTax(PaymentSafeHandle payment, PaymentNativeDetailedAmount[] items, int count);

        /// <summary>
        /// Named Start in managed code but bound to the startAsyncExchange export. If
        /// PaymentCallbacks carries delegates, the marshaler keeps them alive only for this call.
        /// Delegates that native code invokes after the call returns must stay referenced by the
        /// caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_startAsyncExchange")]
        internal static extern Boolean Start(PaymentSafeHandle payment, PaymentCallbacks callbacks);

        /// <summary>
        /// Terminal, TerminalOnLan, TerminalOnUart and TerminalOnUsb bind to four separate exports,
        /// each taking the route as text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_terminal")]
        internal static extern Boolean Terminal(PaymentSafeHandle payment, string value);

        /// <summary>
        /// The port is sent as a string like the address, not as a number, so the caller formats
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(PaymentSafeHandle payment, string ip, string port);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(PaymentSafeHandle payment, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Payment_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(PaymentSafeHandle payment, string value);
    }
}
