/*
 * Binds a pre-authorisation object in the native DalnoDex.dll using the same pattern as the
 * completion bindings: Create and Destroy deal in a raw pointer, and all other calls take a
 * PreAuthSafeHandle. Compared with the completion object, it adds setters for card data passed as
 * text (PAN, masked PAN, expiry date, cvv2 and three track strings), cashback and merchant
 * category code. It has no invoice-number or org-prefixed setters. Setters pass strings, one-byte
 * flags or struct arrays with counts; StartAsyncExchange takes a PreAuthNativeCallbacks object,
 * and GetExchangeIdentification fills a caller buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    /// <summary>
    /// Stateless: every member is an extern whose only behaviour is the marshalling its attributes
    /// describe.
    /// </summary>
    internal static class PreAuthNativeMethods
    {
        /// <summary>
        /// The other binding classes use the same library name, so all of them share one loaded
        /// module in the process. The name is resolved on the first call, not when the class loads.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        /// <summary>
        /// Hands back an unowned pointer. Until it is wrapped in a PreAuthSafeHandle, none of the
        /// other bindings here can be given it, and only Destroy takes it back as a raw pointer.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreatePreAuth")]
        internal static extern IntPtr Create();

        /// <summary>
        /// The one binding that takes the raw pointer. After it returns, the pointer is stale and
        /// must not reach any binding here again, including a second Destroy.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyPreAuth")]
        internal static extern void Destroy(IntPtr preAuth);

        /// <summary>
        /// The Capacity of the StringBuilder sets the size of the native buffer the export writes
        /// into, and no length travels with it. Capacity must therefore be set before the call to
        /// hold the whole identifier, and the builder holds the text only after the call returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(PreAuthSafeHandle preAuth, StringBuilder exchangeIdentification);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_serviceDestination")]
        internal static extern Boolean ServiceDestination(PreAuthSafeHandle preAuth, string value);

        /// <summary>
        /// Chosen over the one-string overload by argument count: serviceId and then serialNumber
        /// go to PreAuth_serviceIdSNDestination. Both are strings, so the compiler cannot catch
        /// them being swapped.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(PreAuthSafeHandle preAuth, string serviceId, string serialNumber);

        /// <summary>
        /// The ByString suffix on the export means the account type goes across as its text name
        /// rather than as a numeric code, and it is passed through unchecked.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_accountTypeByString")]
        internal static extern Boolean SetAccountType(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_additionalSaleData")]
        internal static extern Boolean SetAdditionalSaleData(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_additionalSaleData1")]
        internal static extern Boolean SetAdditionalSaleData1(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_additionalSaleData2")]
        internal static extern Boolean SetAdditionalSaleData2(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_addressLine")]
        internal static extern Boolean SetAddressLine(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_attendanceContextByString")]
        internal static extern Boolean SetAttendanceContext(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_cardBrand")]
        internal static extern Boolean SetCardBrand(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_cardDataEntryModeByString")]
        internal static extern Boolean SetCardDataEntryMode(PreAuthSafeHandle preAuth, string value);

        /// <summary>
        /// The managed name uses CashBack while the export is PreAuth_cashback. The EntryPoint
        /// string is the one that has to match the DLL exactly, including case.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_cashback")]
        internal static extern Boolean SetCashBack(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_currencyByString")]
        internal static extern Boolean SetCurrency(PreAuthSafeHandle preAuth, string value);

        /// <summary>
        /// The cvv2, expiry date, PAN, masked PAN and three track setters all pass their value as
        /// an ordinary managed string, marshalled to a temporary null-terminated copy for the call.
        /// No length or format check happens here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_cvv2")]
        internal static extern Boolean SetCvv2(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_emailAddress")]
        internal static extern Boolean SetEmailAddress(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_expiryDate")]
        internal static extern Boolean SetExpiryDate(PreAuthSafeHandle preAuth, string value);

        /// <summary>
        /// Arrays of structs go across as one native block plus a count. count has to stay within
        /// items.Length because the export is given no other length; the same rule holds for the
        /// mobile phone, receipt construct, sale item and value added tax arrays below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_fees")]
        internal static extern Boolean SetFees(PreAuthSafeHandle preAuth, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// The I1 on the parameter sends one byte per flag. The force-online, partial approval,
        /// e-sign and run-in-background setters all follow this rule.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_forceOnlineFlag")]
        internal static extern Boolean SetForceOnlineFlag(PreAuthSafeHandle preAuth, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_gratuity")]
        internal static extern Boolean SetGratuity(PreAuthSafeHandle preAuth, string value);

        /// <summary>
        /// Masked PAN and PAN are separate exports, PreAuth_maskedPAN and PreAuth_pan, so setting
        /// one does not fill the other from the managed side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_maskedPAN")]
        internal static extern Boolean SetMaskedPan(PreAuthSafeHandle preAuth, string value);

        /// <summary>
        /// Passed as a string, so any leading zeros the caller writes are kept rather than lost to
        /// a numeric conversion.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_merchantCategoryCode")]
        internal static extern Boolean SetMerchantCategoryCode(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_merchantIdentification")]
        internal static extern Boolean SetMerchantIdentification(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_merchantIdentificationName")]
        internal static extern Boolean SetMerchantIdentificationName(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_mobilePhone")]
        internal static extern Boolean SetMobilePhone(PreAuthSafeHandle preAuth, FinancialNativeMobilePhone[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_pan")]
        internal static extern Boolean SetPan(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_partialApproval")]
        internal static extern Boolean SetPartialApproval(PreAuthSafeHandle preAuth, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_poiIdentificationId")]
        internal static extern Boolean SetPoiIdentificationId(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_postCode")]
        internal static extern Boolean SetPostCode(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_receiptConstruct")]
        internal static extern Boolean SetReceiptConstruct(PreAuthSafeHandle preAuth, FinancialNativeReceiptCapability[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_requiredESignFlag")]
        internal static extern Boolean SetRequiredESignFlag(PreAuthSafeHandle preAuth, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_runInBackground")]
        internal static extern Boolean SetRunInBackground(PreAuthSafeHandle preAuth, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// SetSaleItems is bound to the export PreAuth_addSaleItem, and the whole array goes in one
        /// call with its count, whatever the singular export name suggests.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_addSaleItem")]
        internal static extern Boolean SetSaleItems(PreAuthSafeHandle preAuth, FinancialNativeSaleItem[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_tokenIdentification")]
        internal static extern Boolean SetTokenIdentification(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_totalAmount")]
        internal static extern Boolean SetTotalAmount(PreAuthSafeHandle preAuth, string value);

        /// <summary>
        /// There are three separate exports, one per track string. Each call sends only its own
        /// value, and a null string arrives as a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_track1")]
        internal static extern Boolean SetTrack1(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_track2")]
        internal static extern Boolean SetTrack2(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_track3")]
        internal static extern Boolean SetTrack3(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_transactionReference")]
        internal static extern Boolean SetTransactionReference(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_transactionTypeByString")]
        internal static extern Boolean SetTransactionType(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_valueAddedTax")]
        internal static extern Boolean SetValueAddedTax(PreAuthSafeHandle preAuth, FinancialNativeDetailedAmount[] items, int count);

        /// <summary>
        /// The handle's reference count is raised only for this call, so the marshaller keeps the
        /// native object reachable until StartAsyncExchange returns and no longer. The callbacks
        /// object is marshalled by its own type's rules.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(PreAuthSafeHandle preAuth, PreAuthNativeCallbacks callbacks);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_terminal")]
        internal static extern Boolean Terminal(PreAuthSafeHandle preAuth, string value);

        /// <summary>
        /// ip and port are separate strings and are not parsed here, so the port is sent as digits
        /// in text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(PreAuthSafeHandle preAuth, string ip, string port);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(PreAuthSafeHandle preAuth, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "PreAuth_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(PreAuthSafeHandle preAuth, string value);
    }
}
