/*
 * The native half of DLLProgram: one entry point of the terminal library a method, named as the
 * wrappers call it. Strings go as ANSI text, StringBuilder arguments are buffers the library
 * writes into, callback structs go by value, and arrays go with their count.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace VeldaTec
{
    public partial class DLLProgram
    {
        /// <summary>
        /// Must name the same library as TransmissionNativeMethods.DllName, since
        /// CreateTransmission, DestroyTransmission and several Transmission_ exports are bound from
        /// both classes.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        /// <summary>
        /// Mono does not marshal an array of structs that hold strings into a managed callback, so
        /// the discovery and service lists arrive as a pointer and are copied here, with the size
        /// the callers' delegates declare, before their delegate sees them. The adapters stay
        /// referenced while the library may call them.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void NativeListCallback(IntPtr list, ref int count);

        /// <summary>
        /// Passed by value to the two list exports, so the library receives a struct whose only
        /// member is a Cdecl function pointer. A C# struct uses sequential layout unless told
        /// otherwise, which keeps that pointer at offset zero.
        /// </summary>
        private struct NativeListCallbacks
        {
            /// <summary>
            /// Marshalled as a function pointer when the struct is passed. The struct copy is not
            /// kept anywhere, so after the call returns only discoveryAdapter or serviceListAdapter
            /// still holds the delegate.
            /// </summary>
            public NativeListCallback onList;
        }

        /// <summary>
        /// Set by RetailerSettingManager_startDiscoverServices just before the native call. A later
        /// start overwrites it, after which the earlier adapter is no longer held here;
        /// RetailerSettingManager_stopDiscoverServices does not clear it.
        /// </summary>
        private static NativeListCallback discoveryAdapter;
        /// <summary>
        /// Set by RetailerSettingManager_showAllService. Like discoveryAdapter it holds only the
        /// latest adapter, so a second showAllService call drops this class's reference to the
        /// first one.
        /// </summary>
        private static NativeListCallback serviceListAdapter;

        /// <summary>
        /// Builds a managed array of size elements by marshalling one native T after another,
        /// starting at list, so string members of T come back as managed strings. The only length
        /// it uses is size: it reads no count from the library and never stops early.
        /// </summary>
        private static T[] ToArray<T>(IntPtr list, int size)
        {
            // With size 0 the loop never runs and an empty array is returned. A negative size
            // makes this allocation throw OverflowException before any native memory is read.
            T[] items = new T[size];
            for (int i = 0; i < size; i++)
            {
                // Elements are spaced by the marshalled size Marshal.SizeOf<T>(), not the managed
                // size; for a 24-byte layout, element 3 starts 72 bytes after list. The product i
                // * SizeOf is computed in int, and IntPtr.Add then applies it at pointer width.
                items[i] = Marshal.PtrToStructure<T>(IntPtr.Add(list, i * Marshal.SizeOf<T>()));
            }
            return items;
        }

        /// <summary>
        /// The Abort entries start here. Each takes the native object pointer as intPtr, then one
        /// value. Where bool is returned it is read from a single byte, 0 as false and anything
        /// else as true, instead of the four-byte Win32 BOOL the marshaller would otherwise assume.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Abort_abortReason(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Abort_cashierIdentification(IntPtr intPtr, string strIn);

        /// <summary>
        /// The library writes the identification into strOut. No capacity goes with the buffer, so
        /// the StringBuilder must be created with room for the whole value plus its NUL, and only
        /// the text before the first NUL comes back.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Abort_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        /// <summary>
        /// Sends an identification in, the opposite direction to Abort_exchangeIdentification,
        /// which writes one out through a StringBuilder.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Abort_orgExchangeIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Abort_orgTransactionReference(IntPtr intPtr, string strIn);

        /// <summary>
        /// The bool argument is also narrowed to one byte, 1 or 0, so the export must take a
        /// one-byte boolean; without the attribute the marshaller would send a four-byte value.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Abort_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        /// <summary>
        /// Declared void, as are the terminal entries below, so the caller gets no result from this
        /// call and cannot learn from it whether the value was taken.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Abort_serviceDestination(IntPtr intPtr, string strIn);

        /// <summary>
        /// strIn and strIn2 follow the order TransmissionNativeMethods names for the Transmission
        /// form of this setter: service identifier first, serial number second.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Abort_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// ST_Abort_Callback_Func is marshalled for this call only. If it carries delegates, they
        /// become function pointers, and the caller must keep those delegates referenced while the
        /// library can still call them, since nothing in this class stores them.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Abort_startAsyncExchange(IntPtr intPtr, ST_Abort_Callback_Func func);

        /// <summary>
        /// Another out-buffer entry: the target serial text is written into strOut, under the same
        /// capacity rule as Abort_exchangeIdentification.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Abort_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Abort_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Abort_terminalOnBluetooth(IntPtr intPtr, string strIn);

        /// <summary>
        /// Going by TransmissionNativeMethods.TerminalOnLan, which binds the Transmission export of
        /// this pattern as (ip, port), strIn carries the address and strIn2 the port, both as text.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Abort_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Abort_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Abort_terminalOnUsb(IntPtr intPtr, string strIn);

        /// <summary>
        /// The flag goes in as one byte, and the result comes back as one byte read as bool.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Abort_transactionSuccess(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        /// <summary>
        /// The ActionMessageParam setters take every field as text, including minimumDisplayTime
        /// and responseRequiredFlag, so no number or flag conversion happens on this side.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ActionMessageParam_format(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ActionMessageParam_messageContent(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ActionMessageParam_messageDestination(IntPtr intPtr, string strIn);

        /// <summary>
        /// The display time goes as a string, unlike NFCTag_maximumWaitingTime and
        /// Transmission_maximumWaitingTime, which take integers. Its unit and format are left to
        /// the caller and the library.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ActionMessageParam_minimumDisplayTime(IntPtr intPtr, string strIn);

        /// <summary>
        /// A flag passed as text rather than as a one-byte bool, so the library receives whatever
        /// spelling the caller writes.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ActionMessageParam_responseRequiredFlag(IntPtr intPtr, string strIn);

        /// <summary>
        /// AuthorizationAdjustment is the first of nine transaction objects: also BalanceInquiry,
        /// CardAuthentication, Payment, PreAuth, PreAuthCompletion, Reconciliation, Refund and
        /// Reversal. All nine expose the same list of setters, each bound to its own prefixed
        /// export, and every entry takes the object pointer first.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_accountReference(IntPtr intPtr, string strIn);

        /// <summary>
        /// The enum crosses as its underlying integer, so the member values of CardAccountType3Code
        /// must match the library's numbering. A shifted value selects a different account type,
        /// and nothing on this side notices.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_accountType(IntPtr intPtr, CardAccountType3Code eIn);

        /// <summary>
        /// Text alternative to AuthorizationAdjustment_accountType; the name is sent as written,
        /// and no managed lookup checks it against CardAccountType3Code.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_accountTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_acquireManagerPwd(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_acquirerIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_additionalSaleData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_additionalSaleData1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_additionalSaleData2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_additionalService(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_addressLine(IntPtr intPtr, string strIn);

        /// <summary>
        /// items is passed as a pointer to its first element, and nCount is the only length the
        /// library gets, so nCount must not exceed items.Length. An empty array with nCount 0 sends
        /// no sale items.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_addSaleItem(IntPtr intPtr, RetailerSaleItem[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_amountQualifier(IntPtr intPtr, TypeOfAmount8Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_amountQualifierByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_attendanceContext(IntPtr intPtr, AttendanceContextCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_attendanceContextByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_cardBrand(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_cardDataEntryMode(IntPtr intPtr, CardDataReadingCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_cardDataEntryModeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_cashback(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_cashierIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_cumulativeAmount(IntPtr intPtr, string strIn);

        /// <summary>
        /// ISO4217ActiveCurrency goes as its integer value, so the managed enum must be numbered
        /// the way the library expects; the ByString form just below takes the currency as text
        /// instead.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_currency(IntPtr intPtr, ISO4217ActiveCurrency eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_currencyByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_cvv2(IntPtr intPtr, string strIn);

        /// <summary>
        /// Returns void, as does AuthorizationAdjustment_InitParameters, so neither reports
        /// anything back; both take only the object pointer and no value.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AuthorizationAdjustment_DestroyParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_emailAddress(IntPtr intPtr, string strIn);

        /// <summary>
        /// The library fills strOut with no length passed, so its Capacity has to cover the full
        /// identification and the NUL. The value is converted back from ANSI up to the first NUL.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_expiryDate(IntPtr intPtr, string strIn);

        /// <summary>
        /// fees takes DetailedAmount elements, the same element type as
        /// AuthorizationAdjustment_valueAddedTax, with nCount as the only length; nCount must stay
        /// at or below items.Length.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_fees(IntPtr intPtr, DetailedAmount[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_forceOnlineFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_gratuity(IntPtr intPtr, string strIn);

        /// <summary>
        /// A void entry taking only the object pointer, so a caller has no result from it to check.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AuthorizationAdjustment_InitParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_invoiceNumber(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_isFullReversal(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_maskedPAN(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_merchantCategoryCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_merchantIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_merchantIdentificationName(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_mobilePhone(IntPtr intPtr, mobilePhoneNumber[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_orgAuthorisationCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_orgAuthorisationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_orgExchangeIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_orgIssuerReferenceData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_orgPoiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_orgPoiTransactionIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_orgTransactionDateTime(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_orgTransactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_pan(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_partialApproval(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_poiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_poiReconciliationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_postCode(IntPtr intPtr, string strIn);

        /// <summary>
        /// MsgDisplayCapabilities elements go with nCount as their only length. The element layout
        /// comes from the managed MsgDisplayCapabilities declaration and must match the library's
        /// struct.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_receiptConstruct(IntPtr intPtr, MsgDisplayCapabilities[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_reconciliationType(IntPtr intPtr, ReconciliationType1Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_reconciliationTypeByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// Amounts are passed as strings, so decimal separator, digit count and sign reach the
        /// library exactly as the caller formatted them; no numeric type or rounding is involved
        /// here.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_requestedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_requiredESignFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_reversalReason(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_reversedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_serviceDestination(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// The callback argument is marshalled for this call only. Delegates inside it become
        /// function pointers, and because the library may call them after this returns, the caller
        /// must keep them referenced; this class keeps no copy.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_startAsyncExchange(IntPtr intPtr, ST_AuthorizationAdjustment_Callback_Func func);

        /// <summary>
        /// Same out-buffer rule as AuthorizationAdjustment_exchangeIdentification: the
        /// StringBuilder must be big enough before the call, because no size goes with it.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_terminalOnBluetooth(IntPtr intPtr, string strIn);

        /// <summary>
        /// Two strings in fixed order, address then port, matching
        /// TransmissionNativeMethods.TerminalOnLan(ip, port) for the Transmission form of this
        /// export.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_terminalOnUsb(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_tokenIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_totalAmount(IntPtr intPtr, string strIn);

        /// <summary>
        /// track1, track2 and track3 are three independent setters. Each sends one string, and none
        /// of them looks at the others.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_track1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_track2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_track3(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_transactionReference(IntPtr intPtr, string strIn);

        /// <summary>
        /// TransactionType is the same enum that MessageStatus_orgTransactionType takes, so one
        /// managed value can go to both; it crosses as an integer.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_transactionType(IntPtr intPtr, TransactionType eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_transactionTypeByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// valueAddedTax takes a DetailedAmount array here, whereas RetailerSaleItem_valueAddedTax
        /// takes one string; nCount is again the only length.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthorizationAdjustment_valueAddedTax(IntPtr intPtr, DetailedAmount[] items, int nCount);

        /// <summary>
        /// BalanceInquiry mirrors the AuthorizationAdjustment setter list entry for entry, bound to
        /// BalanceInquiry_ exports. The pointer is passed on untouched; nothing here checks which
        /// Create entry produced it.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_accountReference(IntPtr intPtr, string strIn);

        /// <summary>
        /// CardAccountType3Code travels as an integer. A value outside the enum's declared members
        /// can be produced by a C# cast and reaches the library unchanged.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_accountType(IntPtr intPtr, CardAccountType3Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_accountTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_acquireManagerPwd(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_acquirerIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_additionalSaleData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_additionalSaleData1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_additionalSaleData2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_additionalService(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_addressLine(IntPtr intPtr, string strIn);

        /// <summary>
        /// nCount is the only length the library gets. The marshaller converts the whole array
        /// regardless of nCount, so nCount must not be larger than items.Length.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_addSaleItem(IntPtr intPtr, RetailerSaleItem[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_amountQualifier(IntPtr intPtr, TypeOfAmount8Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_amountQualifierByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_attendanceContext(IntPtr intPtr, AttendanceContextCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_attendanceContextByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_cardBrand(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_cardDataEntryMode(IntPtr intPtr, CardDataReadingCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_cardDataEntryModeByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// cashback is an amount, so like the other amounts here it goes as text with no numeric
        /// conversion.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_cashback(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_cashierIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_cumulativeAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_currency(IntPtr intPtr, ISO4217ActiveCurrency eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_currencyByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// cvv2 passes through the same ANSI conversion as every string here; characters outside
        /// the system code page are replaced during that conversion.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_cvv2(IntPtr intPtr, string strIn);

        /// <summary>
        /// No return value: unlike the setters, neither this nor BalanceInquiry_InitParameters
        /// yields a bool.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void BalanceInquiry_DestroyParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_emailAddress(IntPtr intPtr, string strIn);

        /// <summary>
        /// The Capacity of strOut is the hard limit on what can be returned, since the library gets
        /// the buffer address but no length.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_expiryDate(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_fees(IntPtr intPtr, DetailedAmount[] items, int nCount);

        /// <summary>
        /// forceOnlineFlag is a real bool, marshalled as one byte; compare
        /// ActionMessageParam_responseRequiredFlag, which takes its flag as text.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_forceOnlineFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_gratuity(IntPtr intPtr, string strIn);

        /// <summary>
        /// A void entry with only the object pointer. Nothing in this class enforces any order
        /// among InitParameters, the setters and DestroyParameters.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void BalanceInquiry_InitParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_invoiceNumber(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_isFullReversal(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_maskedPAN(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_merchantCategoryCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_merchantIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_merchantIdentificationName(IntPtr intPtr, string strIn);

        /// <summary>
        /// mobilePhoneNumber elements go with nCount. nCount is not checked against items.Length
        /// here, so keeping the two in step is the caller's job.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_mobilePhone(IntPtr intPtr, mobilePhoneNumber[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_orgAuthorisationCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_orgAuthorisationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_orgExchangeIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_orgIssuerReferenceData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_orgPoiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_orgPoiTransactionIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_orgTransactionDateTime(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_orgTransactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_pan(IntPtr intPtr, string strIn);

        /// <summary>
        /// partialApproval is one of the flag setters that take bool rather than text; the byte
        /// sent is 1 for true and 0 for false.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_partialApproval(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_poiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_poiReconciliationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_postCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_receiptConstruct(IntPtr intPtr, MsgDisplayCapabilities[] items, int nCount);

        /// <summary>
        /// ReconciliationType1Code is sent as its integer;
        /// BalanceInquiry_reconciliationTypeByString takes the same choice as text.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_reconciliationType(IntPtr intPtr, ReconciliationType1Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_reconciliationTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_requestedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_requiredESignFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_reversalReason(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_reversedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_serviceDestination(IntPtr intPtr, string strIn);

        /// <summary>
        /// Service identifier first, serial number second: the order
        /// TransmissionNativeMethods.ServiceDestination(serviceId, serialNumber) uses for the
        /// Transmission export.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// Any delegates inside ST_BalanceInquiry_Callback_Func must stay alive on the caller's
        /// side for the whole exchange. This file keeps only the two list adapters referenced, not
        /// these callbacks.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_startAsyncExchange(IntPtr intPtr, ST_BalanceInquiry_Callback_Func func);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_terminalOnBluetooth(IntPtr intPtr, string strIn);

        /// <summary>
        /// strIn is the address and strIn2 the port. Both are strings, so swapping them still
        /// compiles but changes what the library receives.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_terminalOnUsb(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_tokenIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_totalAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_track1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_track2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_track3(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_transactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_transactionType(IntPtr intPtr, TransactionType eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_transactionTypeByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// A DetailedAmount array plus count, the same shape as BalanceInquiry_fees; an empty array
        /// goes with nCount 0.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool BalanceInquiry_valueAddedTax(IntPtr intPtr, DetailedAmount[] items, int nCount);

        /// <summary>
        /// CardAuthentication repeats the same setter list once more, bound to CardAuthentication_
        /// exports. Every entry passes the object pointer on as given, with no managed check of
        /// what kind of object it is.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_accountReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_accountType(IntPtr intPtr, CardAccountType3Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_accountTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_acquireManagerPwd(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_acquirerIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_additionalSaleData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_additionalSaleData1(IntPtr intPtr, string strIn);

        /// <summary>
        /// additionalSaleData, additionalSaleData1 and additionalSaleData2 are three separate
        /// exports, each taking one string; setting one does not touch the others on this side.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_additionalSaleData2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_additionalService(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_addressLine(IntPtr intPtr, string strIn);

        /// <summary>
        /// RetailerSaleItem[] goes as a pointer to its first element. The element layout is fixed
        /// by the managed RetailerSaleItem declaration, which has to match the library's item
        /// struct.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_addSaleItem(IntPtr intPtr, RetailerSaleItem[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_amountQualifier(IntPtr intPtr, TypeOfAmount8Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_amountQualifierByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// AttendanceContextCode crosses as an integer;
        /// CardAuthentication_attendanceContextByString is the text form of the same choice.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_attendanceContext(IntPtr intPtr, AttendanceContextCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_attendanceContextByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_cardBrand(IntPtr intPtr, string strIn);

        /// <summary>
        /// CardDataReadingCode is sent by value as its underlying integer, so renumbering that enum
        /// changes what the library receives.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_cardDataEntryMode(IntPtr intPtr, CardDataReadingCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_cardDataEntryModeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_cashback(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_cashierIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_cumulativeAmount(IntPtr intPtr, string strIn);

        /// <summary>
        /// The currency goes as an ISO4217ActiveCurrency integer. If a managed member's numeric
        /// value differs from the library's, the wrong currency is set, with no error on this side.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_currency(IntPtr intPtr, ISO4217ActiveCurrency eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_currencyByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_cvv2(IntPtr intPtr, string strIn);

        /// <summary>
        /// Void, taking only the object pointer, so no result shows whether the parameters were
        /// released.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CardAuthentication_DestroyParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_emailAddress(IntPtr intPtr, string strIn);

        /// <summary>
        /// Give strOut enough Capacity before the call; only the characters before the first NUL
        /// the library writes are returned.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_expiryDate(IntPtr intPtr, string strIn);

        /// <summary>
        /// fees and valueAddedTax share DetailedAmount and the array-plus-count shape; an nCount
        /// beyond items.Length would describe elements that were never passed.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_fees(IntPtr intPtr, DetailedAmount[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_forceOnlineFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_gratuity(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CardAuthentication_InitParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_invoiceNumber(IntPtr intPtr, string strIn);

        /// <summary>
        /// isFullReversal appears on every transaction object, CardAuthentication included, and its
        /// one-byte bool is sent the same way on each.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_isFullReversal(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_maskedPAN(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_merchantCategoryCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_merchantIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_merchantIdentificationName(IntPtr intPtr, string strIn);

        /// <summary>
        /// mobilePhoneNumber keeps its lower-case type name as declared. The array and nCount go
        /// together, and nCount must not exceed the array length.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_mobilePhone(IntPtr intPtr, mobilePhoneNumber[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_orgAuthorisationCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_orgAuthorisationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_orgExchangeIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_orgIssuerReferenceData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_orgPoiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_orgPoiTransactionIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_orgTransactionDateTime(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_orgTransactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_pan(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_partialApproval(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_poiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_poiReconciliationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_postCode(IntPtr intPtr, string strIn);

        /// <summary>
        /// An array of MsgDisplayCapabilities with nCount; an empty array with nCount 0 sends none.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_receiptConstruct(IntPtr intPtr, MsgDisplayCapabilities[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_reconciliationType(IntPtr intPtr, ReconciliationType1Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_reconciliationTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_requestedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_requiredESignFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_reversalReason(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_reversedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_serviceDestination(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// The callback type is specific to CardAuthentication. Its delegates have to stay
        /// referenced by the caller while the library can invoke them.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_startAsyncExchange(IntPtr intPtr, ST_CardAuthentication_Callback_Func func);

        /// <summary>
        /// The target serial is read back like the exchange identification, through a StringBuilder
        /// the caller sizes beforehand.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_terminalOnBluetooth(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_terminalOnUsb(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_tokenIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_totalAmount(IntPtr intPtr, string strIn);

        /// <summary>
        /// Track data goes as ANSI text, one export per track: track1 here, track2 and track3 just
        /// below.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_track1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_track2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_track3(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_transactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_transactionType(IntPtr intPtr, TransactionType eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_transactionTypeByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// The last CardAuthentication setter; VAT amounts go as DetailedAmount elements with
        /// nCount as their only length.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool CardAuthentication_valueAddedTax(IntPtr intPtr, DetailedAmount[] items, int nCount);

        /// <summary>
        /// Takes no object pointer, unlike the RetailerSettingManager entries, and returns nothing
        /// to check.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ClearSettingOption();

        /// <summary>
        /// Also takes no arguments; compare RetailerSettingManager_delDeviceAcessList2, which
        /// removes listed entries through an object pointer and reports a bool.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ClearWhiteListOption();

        /// <summary>
        /// Each Create entry takes nothing and returns a new native object as a raw IntPtr. No
        /// wrapper here owns the pointer, so the caller holds it and later passes it to the Destroy
        /// entry of the same name.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateAbort();

        /// <summary>
        /// Display_displayContents takes ActionMessageParam[] rather than IntPtr[], so a pointer
        /// returned here is not itself an element of that array.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateActionMessageParam();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateAuthorizationAdjustment();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateBalanceInquiry();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateCardAuthentication();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateDisplay();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateEventToNotify();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateMessageStatus();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateNFCTag();

        /// <summary>
        /// The pointer from here is what the Payment_ entries expect by name. Their IntPtr
        /// parameter accepts any pointer, so matching prefixes is up to the caller.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreatePayment();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreatePreAuth();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreatePreAuthCompletion();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreatePrint();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateReconciliation();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateRefund();

        /// <summary>
        /// The addSaleItem entries take RetailerSaleItem[] rather than IntPtr, so a pointer from
        /// here goes to the RetailerSaleItem_ setters, not into those arrays directly.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateRetailerSaleItem();

        /// <summary>
        /// The pointer returned here is the one the RetailerSettingManager_ entries take, including
        /// the two list wrappers that install adapters.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateRetailerSettingManager();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateReversal();

        /// <summary>
        /// TransmissionNativeMethods.Create binds this same export, and the result is a raw pointer
        /// in both; only TransmissionNativeMethods expects it wrapped as a TransmissionSafeHandle
        /// afterwards.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateTransmission();

        /// <summary>
        /// Returns a pointer for the two ValAddedTaxItem setters at the end of this class.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateValAddedTaxItem();

        /// <summary>
        /// Takes no arguments and returns nothing, like the two Clear entries above; the
        /// RetailerSettingManager_clearRememberOption variants take an object pointer and a
        /// selector instead.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DeleteRememberParameter();

        /// <summary>
        /// Each Destroy entry takes a raw IntPtr and returns nothing; the pointer is not cleared on
        /// the managed side, so the caller's copy keeps its old value.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyAbort(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyActionMessageParam(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyAuthorizationAdjustment(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyBalanceInquiry(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyCardAuthentication(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyDisplay(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyEventToNotify(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyMessageStatus(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyNFCTag(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyPayment(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyPreAuth(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyPreAuthCompletion(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyPrint(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyReconciliation(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyRefund(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyRetailerSaleItem(IntPtr intPtr);

        /// <summary>
        /// Does not touch discoveryAdapter or serviceListAdapter; those static fields keep their
        /// delegates after this call.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyRetailerSettingManager(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyReversal(IntPtr intPtr);

        /// <summary>
        /// Same export as TransmissionNativeMethods.Destroy; here the pointer is passed as a plain
        /// IntPtr, with no SafeHandle around it.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyTransmission(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyValAddedTaxItem(IntPtr intPtr);

        /// <summary>
        /// Display repeats the ActionMessageParam setters (format, messageContent,
        /// messageDestination, minimumDisplayTime, responseRequiredFlag) on its own object, all as
        /// text, and can also take a whole ActionMessageParam array.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_cashierIdentification(IntPtr intPtr, string strIn);

        /// <summary>
        /// items goes as a pointer to its first element, and nCount is the only length passed. The
        /// element layout is whatever the managed ActionMessageParam type declares, which is
        /// separate from the IntPtr CreateActionMessageParam returns.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_displayContents(IntPtr intPtr, ActionMessageParam[] items, int nCount);

        /// <summary>
        /// The identification comes back through strOut, whose Capacity must be set by the caller
        /// because no size is passed.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_format(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_messageContent(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_messageDestination(IntPtr intPtr, string strIn);

        /// <summary>
        /// The minimum display time is text here too, not a number.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_minimumDisplayTime(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_responseRequiredFlag(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_serviceDestination(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// The Display callback struct is marshalled for this call only; the caller must keep any
        /// delegates it carries reachable while the library may call them.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_startAsyncExchange(IntPtr intPtr, ST_Display_Callback_Func func);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_terminalOnBluetooth(IntPtr intPtr, string strIn);

        /// <summary>
        /// Address then port, both as strings, in the order
        /// TransmissionNativeMethods.TerminalOnLan(ip, port) names.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Display_terminalOnUsb(IntPtr intPtr, string strIn);

        /// <summary>
        /// The only EventToNotify entry besides Create and Destroy: it sets no fields and takes
        /// Func_onEventToNotifyResult rather than an ST_ callback struct. If that type is a
        /// delegate, it becomes a function pointer for the call, and the caller has to keep it
        /// referenced for as long as the library may invoke it.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool EventToNotify_startAsyncExchange(IntPtr intPtr, Func_onEventToNotifyResult func);

        /// <summary>
        /// Every MessageStatus setter below sends a value in. orgExchangeIdentification,
        /// orgTransactionReference and orgTransactionType describe an earlier exchange, and only
        /// exchangeIdentification and targetSN write out.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_additionalSaleData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_cashierIdentification(IntPtr intPtr, string strIn);

        /// <summary>
        /// documentQualifier is sent as free text; no enum restricts it on this side.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_documentQualifier(IntPtr intPtr, string strIn);

        /// <summary>
        /// Out-buffer for this exchange's identification, sized through StringBuilder Capacity
        /// beforehand.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_initiatingPartyIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_orgExchangeIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_orgTransactionReference(IntPtr intPtr, string strIn);

        /// <summary>
        /// Takes the same TransactionType enum as the transactionType setters of the transaction
        /// objects, passed as its integer value.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_orgTransactionType(IntPtr intPtr, TransactionType eIn);

        /// <summary>
        /// Text form of MessageStatus_orgTransactionType; the string is not checked against
        /// TransactionType here.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_orgTransactionTypeByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// receiptReprintFlag is a one-byte bool, 1 or 0.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_receiptReprintFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_serviceDestination(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// The callback struct for MessageStatus lives only for this call in marshalled form; the
        /// caller keeps its delegates alive.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_startAsyncExchange(IntPtr intPtr, ST_MessageStatus_Callback_Func func);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_terminalOnBluetooth(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_terminalOnUsb(IntPtr intPtr, string strIn);

        /// <summary>
        /// transactionReference is text and carries no link to orgTransactionReference on this
        /// side; each is set on its own.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MessageStatus_transactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_cashierIdentification(IntPtr intPtr, string strIn);

        /// <summary>
        /// Here nCount is a plain number, not the length of an array; no array goes with it.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_detectCount(IntPtr intPtr, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        /// <summary>
        /// Takes a 32-bit int, while Transmission_maximumWaitingTime takes a 64-bit long. Moving a
        /// long value here needs an explicit cast, which in an unchecked context wraps anything
        /// above 2147483647.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_maximumWaitingTime(IntPtr intPtr, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_messageContent(IntPtr intPtr, string strIn);

        /// <summary>
        /// readCount is another plain int, sent by value.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_readCount(IntPtr intPtr, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_serviceDestination(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// The NFCTag callback struct is passed for this call only; its delegates must stay
        /// reachable on the caller's side while tag results can still arrive.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_startAsyncExchange(IntPtr intPtr, ST_NFCTag_Callback_Func func);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_terminalOnBluetooth(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool NFCTag_terminalOnUsb(IntPtr intPtr, string strIn);

        /// <summary>
        /// Payment has the same setter list as the other transaction objects. Nothing in these
        /// signatures ties the IntPtr to CreatePayment, so any pointer compiles here, and pairing
        /// objects with matching prefixes is up to the caller.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_accountReference(IntPtr intPtr, string strIn);

        /// <summary>
        /// CardAccountType3Code goes by integer value; the ByString form right after takes the same
        /// setting as text.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_accountType(IntPtr intPtr, CardAccountType3Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_accountTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_acquireManagerPwd(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_acquirerIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_additionalSaleData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_additionalSaleData1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_additionalSaleData2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_additionalService(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_addressLine(IntPtr intPtr, string strIn);

        /// <summary>
        /// The payment's sale items go as one array plus nCount. nCount is the library's only
        /// length, and the whole array is marshalled whatever nCount says.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_addSaleItem(IntPtr intPtr, RetailerSaleItem[] items, int nCount);

        /// <summary>
        /// TypeOfAmount8Code goes as an integer; Payment_amountQualifierByString offers the text
        /// form.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_amountQualifier(IntPtr intPtr, TypeOfAmount8Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_amountQualifierByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_attendanceContext(IntPtr intPtr, AttendanceContextCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_attendanceContextByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_cardBrand(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_cardDataEntryMode(IntPtr intPtr, CardDataReadingCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_cardDataEntryModeByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// Cashback is text, not a number. An empty string is still sent as an empty C string,
        /// while a null string is sent as a null pointer.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_cashback(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_cashierIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_cumulativeAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_currency(IntPtr intPtr, ISO4217ActiveCurrency eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_currencyByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_cvv2(IntPtr intPtr, string strIn);

        /// <summary>
        /// Void, like Payment_InitParameters: only the object pointer goes in, and nothing comes
        /// back.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Payment_DestroyParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_emailAddress(IntPtr intPtr, string strIn);

        /// <summary>
        /// The caller's StringBuilder Capacity bounds the identification the library can write;
        /// there is no separate length argument.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_expiryDate(IntPtr intPtr, string strIn);

        /// <summary>
        /// DetailedAmount[] with nCount for fees. nCount must not exceed items.Length, and the
        /// marshaller converts the full array either way.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_fees(IntPtr intPtr, DetailedAmount[] items, int nCount);

        /// <summary>
        /// forceOnlineFlag goes as a single byte, 0 or 1, so the native parameter must be a
        /// one-byte boolean.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_forceOnlineFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_gratuity(IntPtr intPtr, string strIn);

        /// <summary>
        /// InitParameters takes no value besides the object pointer, and nothing here calls it
        /// automatically before the setters.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Payment_InitParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_invoiceNumber(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_isFullReversal(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_maskedPAN(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_merchantCategoryCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_merchantIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_merchantIdentificationName(IntPtr intPtr, string strIn);

        /// <summary>
        /// A mobilePhoneNumber array plus count; nCount 0 with an empty array sends none.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_mobilePhone(IntPtr intPtr, mobilePhoneNumber[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_orgAuthorisationCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_orgAuthorisationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_orgExchangeIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_orgIssuerReferenceData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_orgPoiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_orgPoiTransactionIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_orgTransactionDateTime(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_orgTransactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_pan(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_partialApproval(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_poiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_poiReconciliationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_postCode(IntPtr intPtr, string strIn);

        /// <summary>
        /// Receipt display capabilities go as MsgDisplayCapabilities elements, whose layout comes
        /// from the managed struct declaration.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_receiptConstruct(IntPtr intPtr, MsgDisplayCapabilities[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_reconciliationType(IntPtr intPtr, ReconciliationType1Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_reconciliationTypeByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// requestedAmount is text, so whatever decimal form the caller writes is what the library
        /// receives.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_requestedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_requiredESignFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_reversalReason(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_reversedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_serviceDestination(IntPtr intPtr, string strIn);

        /// <summary>
        /// Two strings, service identifier then serial number, as TransmissionNativeMethods names
        /// them for the Transmission export.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// ST_Payment_Callback_Func is passed for this call only; delegates inside it must be kept
        /// alive by the caller, because nothing in this class holds them.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_startAsyncExchange(IntPtr intPtr, ST_Payment_Callback_Func func);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_terminalOnBluetooth(IntPtr intPtr, string strIn);

        /// <summary>
        /// Address string first, port string second; both go through ANSI conversion unchanged in
        /// content.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_terminalOnUsb(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_tokenIdentification(IntPtr intPtr, string strIn);

        /// <summary>
        /// totalAmount, like requestedAmount and cashback, passes an amount as text.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_totalAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_track1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_track2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_track3(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_transactionReference(IntPtr intPtr, string strIn);

        /// <summary>
        /// TransactionType goes as an integer; Payment_transactionTypeByString takes it as text.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_transactionType(IntPtr intPtr, TransactionType eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_transactionTypeByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// VAT lines as a DetailedAmount array and count, the same shape as Payment_fees.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Payment_valueAddedTax(IntPtr intPtr, DetailedAmount[] items, int nCount);

        /// <summary>
        /// PreAuth exposes the same setters again under PreAuth_ exports. Each takes the object
        /// pointer first and returns one byte read as bool, except InitParameters and
        /// DestroyParameters, which return nothing.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_accountReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_accountType(IntPtr intPtr, CardAccountType3Code eIn);

        /// <summary>
        /// Text form of PreAuth_accountType; the string is not checked against CardAccountType3Code
        /// before it is sent.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_accountTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_acquireManagerPwd(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_acquirerIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_additionalSaleData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_additionalSaleData1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_additionalSaleData2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_additionalService(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_addressLine(IntPtr intPtr, string strIn);

        /// <summary>
        /// An array with a separate count. Passing a null array sends a null pointer, and nCount is
        /// then the caller's only statement of how many items there are.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_addSaleItem(IntPtr intPtr, RetailerSaleItem[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_amountQualifier(IntPtr intPtr, TypeOfAmount8Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_amountQualifierByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_attendanceContext(IntPtr intPtr, AttendanceContextCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_attendanceContextByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_cardBrand(IntPtr intPtr, string strIn);

        /// <summary>
        /// CardDataReadingCode goes by value as an integer; the ByString form below sends the same
        /// choice as text.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_cardDataEntryMode(IntPtr intPtr, CardDataReadingCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_cardDataEntryModeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_cashback(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_cashierIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_cumulativeAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_currency(IntPtr intPtr, ISO4217ActiveCurrency eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_currencyByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_cvv2(IntPtr intPtr, string strIn);

        /// <summary>
        /// A void entry with only the object pointer, so no result comes back.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PreAuth_DestroyParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_emailAddress(IntPtr intPtr, string strIn);

        /// <summary>
        /// Out-buffer for the identification; the caller sizes it through StringBuilder Capacity,
        /// since the library receives only its address.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_expiryDate(IntPtr intPtr, string strIn);

        /// <summary>
        /// The fees array goes with its count, and the count must not exceed the array length.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_fees(IntPtr intPtr, DetailedAmount[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_forceOnlineFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_gratuity(IntPtr intPtr, string strIn);

        /// <summary>
        /// InitParameters returns nothing; in this group only the bool setters report a result.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PreAuth_InitParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_invoiceNumber(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_isFullReversal(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_maskedPAN(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_merchantCategoryCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_merchantIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_merchantIdentificationName(IntPtr intPtr, string strIn);

        /// <summary>
        /// Mobile phone numbers go as an array plus count; the count must not exceed the array
        /// length.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_mobilePhone(IntPtr intPtr, mobilePhoneNumber[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_orgAuthorisationCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_orgAuthorisationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_orgExchangeIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_orgIssuerReferenceData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_orgPoiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_orgPoiTransactionIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_orgTransactionDateTime(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_orgTransactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_pan(IntPtr intPtr, string strIn);

        /// <summary>
        /// partialApproval is a one-byte bool in and a one-byte bool out.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_partialApproval(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_poiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_poiReconciliationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_postCode(IntPtr intPtr, string strIn);

        /// <summary>
        /// A display capabilities array plus count; the managed MsgDisplayCapabilities layout
        /// decides what each element looks like natively.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_receiptConstruct(IntPtr intPtr, MsgDisplayCapabilities[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_reconciliationType(IntPtr intPtr, ReconciliationType1Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_reconciliationTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_requestedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_requiredESignFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_reversalReason(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_reversedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_serviceDestination(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// The PreAuth callback type is marshalled for this call only; the caller keeps its
        /// delegates reachable while callbacks can still come.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_startAsyncExchange(IntPtr intPtr, ST_PreAuth_Callback_Func func);

        /// <summary>
        /// The target serial comes back through the StringBuilder, whose Capacity is the only bound
        /// on what the library writes.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_terminalOnBluetooth(IntPtr intPtr, string strIn);

        /// <summary>
        /// Address then port, both as strings.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_terminalOnUsb(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_tokenIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_totalAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_track1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_track2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_track3(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_transactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_transactionType(IntPtr intPtr, TransactionType eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_transactionTypeByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// VAT amounts go as a DetailedAmount array plus count, matching PreAuth_fees.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuth_valueAddedTax(IntPtr intPtr, DetailedAmount[] items, int nCount);

        /// <summary>
        /// PreAuthCompletion has the same setter list as PreAuth and the other transaction objects,
        /// bound to PreAuthCompletion_ exports. The org fields take references to an earlier
        /// exchange as plain text.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_accountReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_accountType(IntPtr intPtr, CardAccountType3Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_accountTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_acquireManagerPwd(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_acquirerIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_additionalSaleData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_additionalSaleData1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_additionalSaleData2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_additionalService(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_addressLine(IntPtr intPtr, string strIn);

        /// <summary>
        /// Sale items go as an array pointer and a count, with the count never above the array
        /// length.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_addSaleItem(IntPtr intPtr, RetailerSaleItem[] items, int nCount);

        /// <summary>
        /// TypeOfAmount8Code goes by integer value; a number the library does not know is still
        /// sent as-is.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_amountQualifier(IntPtr intPtr, TypeOfAmount8Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_amountQualifierByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_attendanceContext(IntPtr intPtr, AttendanceContextCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_attendanceContextByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_cardBrand(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_cardDataEntryMode(IntPtr intPtr, CardDataReadingCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_cardDataEntryModeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_cashback(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_cashierIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_cumulativeAmount(IntPtr intPtr, string strIn);

        /// <summary>
        /// The currency enum goes by integer; PreAuthCompletion_currencyByString sends the same
        /// choice as text.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_currency(IntPtr intPtr, ISO4217ActiveCurrency eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_currencyByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_cvv2(IntPtr intPtr, string strIn);

        /// <summary>
        /// No result; takes only the object pointer.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PreAuthCompletion_DestroyParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_emailAddress(IntPtr intPtr, string strIn);

        /// <summary>
        /// This exchange's identification comes out through strOut, the opposite of
        /// PreAuthCompletion_orgExchangeIdentification, which sends one in as text.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_expiryDate(IntPtr intPtr, string strIn);

        /// <summary>
        /// The fees array goes with its count; both must describe the same number of elements.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_fees(IntPtr intPtr, DetailedAmount[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_forceOnlineFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_gratuity(IntPtr intPtr, string strIn);

        /// <summary>
        /// Void, object pointer only; nothing here ties it to any particular point in the call
        /// order.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PreAuthCompletion_InitParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_invoiceNumber(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_isFullReversal(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_maskedPAN(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_merchantCategoryCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_merchantIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_merchantIdentificationName(IntPtr intPtr, string strIn);

        /// <summary>
        /// Mobile numbers go as an array plus count, with the count no larger than the array.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_mobilePhone(IntPtr intPtr, mobilePhoneNumber[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_orgAuthorisationCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_orgAuthorisationIdentification(IntPtr intPtr, string strIn);

        /// <summary>
        /// Sends identification text in; the matching out-direction entry is
        /// PreAuthCompletion_exchangeIdentification.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_orgExchangeIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_orgIssuerReferenceData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_orgPoiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_orgPoiTransactionIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_orgTransactionDateTime(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_orgTransactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_pan(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_partialApproval(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_poiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_poiReconciliationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_postCode(IntPtr intPtr, string strIn);

        /// <summary>
        /// A MsgDisplayCapabilities array plus count; nCount 0 sends none.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_receiptConstruct(IntPtr intPtr, MsgDisplayCapabilities[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_reconciliationType(IntPtr intPtr, ReconciliationType1Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_reconciliationTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_requestedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_requiredESignFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_reversalReason(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_reversedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_serviceDestination(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// The marshaller holds the PreAuthCompletion callback in native form only for this call;
        /// its delegates must be held by the caller for longer.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_startAsyncExchange(IntPtr intPtr, ST_PreAuthCompletion_Callback_Func func);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_terminalOnBluetooth(IntPtr intPtr, string strIn);

        /// <summary>
        /// Address then port as strings.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_terminalOnUsb(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_tokenIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_totalAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_track1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_track2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_track3(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_transactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_transactionType(IntPtr intPtr, TransactionType eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_transactionTypeByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// VAT goes as a DetailedAmount array and count.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PreAuthCompletion_valueAddedTax(IntPtr intPtr, DetailedAmount[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_cashierIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_escCommand(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_html(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_image(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_serviceDestination(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_startAsyncExchange(IntPtr intPtr, ST_Print_Callback_Func func);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_terminalOnBluetooth(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Print_terminalOnUsb(IntPtr intPtr, string strIn);

        /// <summary>
        /// Reconciliation carries the full transaction setter list too, card and amount fields
        /// included, bound to Reconciliation_ exports.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_accountReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_accountType(IntPtr intPtr, CardAccountType3Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_accountTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_acquireManagerPwd(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_acquirerIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_additionalSaleData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_additionalSaleData1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_additionalSaleData2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_additionalService(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_addressLine(IntPtr intPtr, string strIn);

        /// <summary>
        /// Sale items with a separate count; the whole array is marshalled, and the library reads
        /// as many as nCount says.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_addSaleItem(IntPtr intPtr, RetailerSaleItem[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_amountQualifier(IntPtr intPtr, TypeOfAmount8Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_amountQualifierByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_attendanceContext(IntPtr intPtr, AttendanceContextCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_attendanceContextByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_cardBrand(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_cardDataEntryMode(IntPtr intPtr, CardDataReadingCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_cardDataEntryModeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_cashback(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_cashierIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_cumulativeAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_currency(IntPtr intPtr, ISO4217ActiveCurrency eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_currencyByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_cvv2(IntPtr intPtr, string strIn);

        /// <summary>
        /// Returns nothing, and takes only the object pointer.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Reconciliation_DestroyParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_emailAddress(IntPtr intPtr, string strIn);

        /// <summary>
        /// The identification is written into strOut, so allocate the StringBuilder with enough
        /// Capacity first.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_expiryDate(IntPtr intPtr, string strIn);

        /// <summary>
        /// A fees array with count; nCount must not exceed items.Length.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_fees(IntPtr intPtr, DetailedAmount[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_forceOnlineFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_gratuity(IntPtr intPtr, string strIn);

        /// <summary>
        /// A void setup entry with no value besides the object pointer.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Reconciliation_InitParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_invoiceNumber(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_isFullReversal(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_maskedPAN(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_merchantCategoryCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_merchantIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_merchantIdentificationName(IntPtr intPtr, string strIn);

        /// <summary>
        /// A mobilePhoneNumber array plus count, in the same shape as the other array setters.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_mobilePhone(IntPtr intPtr, mobilePhoneNumber[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_orgAuthorisationCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_orgAuthorisationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_orgExchangeIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_orgIssuerReferenceData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_orgPoiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_orgPoiTransactionIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_orgTransactionDateTime(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_orgTransactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_pan(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_partialApproval(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_poiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_poiReconciliationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_postCode(IntPtr intPtr, string strIn);

        /// <summary>
        /// Receipt display capabilities as an array with its count.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_receiptConstruct(IntPtr intPtr, MsgDisplayCapabilities[] items, int nCount);

        /// <summary>
        /// ReconciliationType1Code goes by integer. The same enum is taken by the
        /// reconciliationType setter of every transaction object here, so one value works for all
        /// of them.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_reconciliationType(IntPtr intPtr, ReconciliationType1Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_reconciliationTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_requestedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_requiredESignFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_reversalReason(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_reversedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_serviceDestination(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// ST_Reconciliation_Callback_Func is marshalled for this call only; the caller keeps any
        /// delegates inside it alive.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_startAsyncExchange(IntPtr intPtr, ST_Reconciliation_Callback_Func func);

        /// <summary>
        /// The target serial comes back into a caller-sized StringBuilder.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_terminalOnBluetooth(IntPtr intPtr, string strIn);

        /// <summary>
        /// Address first, port second, both text.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_terminalOnUsb(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_tokenIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_totalAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_track1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_track2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_track3(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_transactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_transactionType(IntPtr intPtr, TransactionType eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_transactionTypeByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// VAT as a DetailedAmount array with count; an empty array goes with nCount 0.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reconciliation_valueAddedTax(IntPtr intPtr, DetailedAmount[] items, int nCount);

        /// <summary>
        /// Refund also carries the complete transaction setter list, bound to Refund_ exports, each
        /// with the object pointer first.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_accountReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_accountType(IntPtr intPtr, CardAccountType3Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_accountTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_acquireManagerPwd(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_acquirerIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_additionalSaleData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_additionalSaleData1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_additionalSaleData2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_additionalService(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_addressLine(IntPtr intPtr, string strIn);

        /// <summary>
        /// The sale items array is marshalled whole; nCount tells the library how many to take and
        /// must not exceed items.Length.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_addSaleItem(IntPtr intPtr, RetailerSaleItem[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_amountQualifier(IntPtr intPtr, TypeOfAmount8Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_amountQualifierByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_attendanceContext(IntPtr intPtr, AttendanceContextCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_attendanceContextByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_cardBrand(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_cardDataEntryMode(IntPtr intPtr, CardDataReadingCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_cardDataEntryModeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_cashback(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_cashierIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_cumulativeAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_currency(IntPtr intPtr, ISO4217ActiveCurrency eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_currencyByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_cvv2(IntPtr intPtr, string strIn);

        /// <summary>
        /// Void entry, object pointer only.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Refund_DestroyParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_emailAddress(IntPtr intPtr, string strIn);

        /// <summary>
        /// The library writes the identification into strOut with no size passed, so Capacity must
        /// be set in advance.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_expiryDate(IntPtr intPtr, string strIn);

        /// <summary>
        /// Fees go as DetailedAmount elements with their count.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_fees(IntPtr intPtr, DetailedAmount[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_forceOnlineFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_gratuity(IntPtr intPtr, string strIn);

        /// <summary>
        /// A void setup entry; the setters below do not depend on it being called first on this
        /// side.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Refund_InitParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_invoiceNumber(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_isFullReversal(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_maskedPAN(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_merchantCategoryCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_merchantIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_merchantIdentificationName(IntPtr intPtr, string strIn);

        /// <summary>
        /// A mobile phone array plus count.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_mobilePhone(IntPtr intPtr, mobilePhoneNumber[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_orgAuthorisationCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_orgAuthorisationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_orgExchangeIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_orgIssuerReferenceData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_orgPoiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_orgPoiTransactionIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_orgTransactionDateTime(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_orgTransactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_pan(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_partialApproval(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_poiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_poiReconciliationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_postCode(IntPtr intPtr, string strIn);

        /// <summary>
        /// A MsgDisplayCapabilities array plus count.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_receiptConstruct(IntPtr intPtr, MsgDisplayCapabilities[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_reconciliationType(IntPtr intPtr, ReconciliationType1Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_reconciliationTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_requestedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_requiredESignFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_reversalReason(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_reversedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_serviceDestination(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// The Refund callback struct is passed for this call only; its delegates must outlive the
        /// exchange in the caller's keeping.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_startAsyncExchange(IntPtr intPtr, ST_Refund_Callback_Func func);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_terminalOnBluetooth(IntPtr intPtr, string strIn);

        /// <summary>
        /// Address then port, both strings.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_terminalOnUsb(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_tokenIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_totalAmount(IntPtr intPtr, string strIn);

        /// <summary>
        /// Track 1 text goes as its own export; track2 and track3 follow as separate setters.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_track1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_track2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_track3(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_transactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_transactionType(IntPtr intPtr, TransactionType eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_transactionTypeByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// VAT as a DetailedAmount array and count, the last Refund setter.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Refund_valueAddedTax(IntPtr intPtr, DetailedAmount[] items, int nCount);

        /// <summary>
        /// All RetailerSaleItem setters take text, including productQuantity and unitPrice, so
        /// quantities and prices arrive in whatever format the caller writes.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSaleItem_productAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSaleItem_productCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSaleItem_productDescription(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSaleItem_productQuantity(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSaleItem_unitOfMeasure(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSaleItem_unitPrice(IntPtr intPtr, string strIn);

        /// <summary>
        /// A single string here, while the transaction objects' valueAddedTax setters take a
        /// DetailedAmount array.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSaleItem_valueAddedTax(IntPtr intPtr, string strIn);

        /// <summary>
        /// The WhiteDeviceInfo array goes as a pointer to its first element, with nCount as the
        /// only length, so nCount must not exceed items.Length.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_addDeviceAcessList2(IntPtr intPtr, WhiteDeviceInfo[] items, int nCount);

        /// <summary>
        /// The strategy is chosen by a string; no enum limits the values on this side.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_chooseRememberStrategy(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_clearRememberOption(IntPtr intPtr, string strIn);

        /// <summary>
        /// ServiceCategory is sent as its integer value; the string form is
        /// RetailerSettingManager_clearRememberOption.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_clearRememberOptionBySerivceCategory(IntPtr intPtr, ServiceCategory eIn);

        /// <summary>
        /// ServiceTypes is sent as its integer value, so its numbering must match the library's.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_clearRememberOptionBySerivceType(IntPtr intPtr, ServiceTypes eIn);

        /// <summary>
        /// Same array-plus-count shape as RetailerSettingManager_addDeviceAcessList2, for removing
        /// entries.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_delDeviceAcessList2(IntPtr intPtr, WhiteDeviceInfo[] items, int nCount);

        /// <summary>
        /// ConnectionMethod goes by integer value.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_enableConnectMethod(IntPtr intPtr, ConnectionMethod eIn);

        /// <summary>
        /// Takes back a list pointer and its count: the same pair
        /// RetailerSettingManager_getDeviceAcessList4 returns through its out and ref parameters.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RetailerSettingManager_freeDeviceList(IntPtr intPtr, IntPtr pList, int nCount);

        /// <summary>
        /// pList comes back as a raw pointer, not as an array, so reading it needs a copy such as
        /// ToArray. nCount goes in with the caller's value and carries the library's value back.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_getDeviceAcessList4(IntPtr intPtr, out IntPtr pList, ref int nCount);

        /// <summary>
        /// Despite the is prefix, this entry takes a flag rather than returning one; the bool goes
        /// in as one byte, and a separate one-byte result comes back.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_isShowRememrberOption(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        /// <summary>
        /// Takes the flag in the same way as RetailerSettingManager_isShowRememrberOption.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_isShowSettingOption(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_serviceDestination(IntPtr intPtr, string strIn);

        /// <summary>
        /// Two strings, service identifier then serial number, in the same order as the other
        /// serviceIdSNDestination setters.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// Private binding of the RetailerSettingManager_showAllService export under another name,
        /// so the public wrapper below can keep the export's name and put the adapter in front of
        /// it.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_showAllService")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool Native_showAllService(IntPtr intPtr, NativeListCallbacks func);

        /// <summary>
        /// Returns false without calling the library when the caller gave no onTerminalServiceInfo
        /// delegate; otherwise it returns the export's one-byte result.
        /// </summary>
        public static bool RetailerSettingManager_showAllService(IntPtr intPtr, ST_TerminalServiceInfo_Callback_Func func)
        {
            // Checked before anything is stored, so a call without a delegate leaves
            // serviceListAdapter as it was and never reaches the library.
            if (func.onTerminalServiceInfo == null)
                return false;
            // The adapter is stored in the static field before the native call, so it is already
            // rooted if the library calls back during Native_showAllService.
            serviceListAdapter = (IntPtr list, ref int count) =>
            {
                // Reads 1000 TerminalServiceInfo entries from list on every call. count plays no
                // part in the copy and is passed on by reference, so a value the caller's delegate
                // writes goes back through the library's pointer.
                TerminalServiceInfo[] items = ToArray<TerminalServiceInfo>(list, 1000);
                // Runs on whichever thread the library uses for the callback, which need not be
                // the thread that called RetailerSettingManager_showAllService.
                func.onTerminalServiceInfo(items, ref count);
            };
            // The struct is built fresh for this call and holds the same delegate as
            // serviceListAdapter, so it is that field, not the struct, that keeps the delegate
            // alive.
            return Native_showAllService(intPtr, new NativeListCallbacks { onList = serviceListAdapter });
        }

        /// <summary>
        /// Private binding of RetailerSettingManager_startDiscoverServices, wrapped by the public
        /// method of that name below.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_startDiscoverServices")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool Native_startDiscoverServices(IntPtr intPtr, NativeListCallbacks func);

        /// <summary>
        /// Same shape as RetailerSettingManager_showAllService but for discovery results: false
        /// when onDiscoverDeviceInfo is missing, otherwise the export's result.
        /// </summary>
        public static bool RetailerSettingManager_startDiscoverServices(IntPtr intPtr, ST_DiscoverDeviceInfo_Callback_Func func)
        {
            // No adapter is created and discoveryAdapter keeps its old value when this returns
            // false.
            if (func.onDiscoverDeviceInfo == null)
                return false;
            // Assigned before the library is started, so a discovery result that arrives at once
            // already finds a rooted delegate.
            discoveryAdapter = (IntPtr list, ref int count) =>
            {
                // Copies 30 DiscoveredTerminalInfo entries per call, a fixed number rather than
                // count; each callback yields a new array.
                DiscoveredTerminalInfo[] items = ToArray<DiscoveredTerminalInfo>(list, 30);
                // count goes on by reference, so the caller's delegate can read it and any change
                // it makes is written back through the library's pointer.
                func.onDiscoverDeviceInfo(items, ref count);
            };
            // Passes a new NativeListCallbacks holding discoveryAdapter; the export's byte result
            // is returned as bool.
            return Native_startDiscoverServices(intPtr, new NativeListCallbacks { onList = discoveryAdapter });
        }

        /// <summary>
        /// Takes no callback and does not touch discoveryAdapter, so the adapter from the last
        /// start stays referenced after this call.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_stopDiscoverServices(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_terminalOnBluetooth(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_terminalOnUsb(IntPtr intPtr, string strIn);

        /// <summary>
        /// Two strings whose order follows the export's own parameters; both go as ANSI text.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool RetailerSettingManager_terminalTargetByType(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// Reversal carries the same transaction setter list once more, bound to Reversal_ exports
        /// with the object pointer first.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_accountReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_accountType(IntPtr intPtr, CardAccountType3Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_accountTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_acquireManagerPwd(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_acquirerIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_additionalSaleData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_additionalSaleData1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_additionalSaleData2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_additionalService(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_addressLine(IntPtr intPtr, string strIn);

        /// <summary>
        /// The sale items array is sent with its count; the count must not exceed the array length.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_addSaleItem(IntPtr intPtr, RetailerSaleItem[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_amountQualifier(IntPtr intPtr, TypeOfAmount8Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_amountQualifierByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_attendanceContext(IntPtr intPtr, AttendanceContextCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_attendanceContextByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_cardBrand(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_cardDataEntryMode(IntPtr intPtr, CardDataReadingCode eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_cardDataEntryModeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_cashback(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_cashierIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_cumulativeAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_currency(IntPtr intPtr, ISO4217ActiveCurrency eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_currencyByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_cvv2(IntPtr intPtr, string strIn);

        /// <summary>
        /// Void, taking only the object pointer.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Reversal_DestroyParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_emailAddress(IntPtr intPtr, string strIn);

        /// <summary>
        /// Out-buffer for the identification, which the caller must size through Capacity.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_expiryDate(IntPtr intPtr, string strIn);

        /// <summary>
        /// A fees array with count.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_fees(IntPtr intPtr, DetailedAmount[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_forceOnlineFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_gratuity(IntPtr intPtr, string strIn);

        /// <summary>
        /// A void setup entry, object pointer only.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Reversal_InitParameters(IntPtr intPtr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_invoiceNumber(IntPtr intPtr, string strIn);

        /// <summary>
        /// isFullReversal is a one-byte bool; Reversal also has reversalReason and reversedAmount
        /// as text setters just below.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_isFullReversal(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_maskedPAN(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_merchantCategoryCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_merchantIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_merchantIdentificationName(IntPtr intPtr, string strIn);

        /// <summary>
        /// A mobilePhoneNumber array plus count.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_mobilePhone(IntPtr intPtr, mobilePhoneNumber[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_orgAuthorisationCode(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_orgAuthorisationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_orgExchangeIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_orgIssuerReferenceData(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_orgPoiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_orgPoiTransactionIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_orgTransactionDateTime(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_orgTransactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_pan(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_partialApproval(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_poiIdentificationId(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_poiReconciliationIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_postCode(IntPtr intPtr, string strIn);

        /// <summary>
        /// A MsgDisplayCapabilities array plus count.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_receiptConstruct(IntPtr intPtr, MsgDisplayCapabilities[] items, int nCount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_reconciliationType(IntPtr intPtr, ReconciliationType1Code eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_reconciliationTypeByString(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_requestedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_requiredESignFlag(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_reversalReason(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_reversedAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_serviceDestination(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// ST_Reversal_Callback_Func is marshalled for this call only; any delegates it carries
        /// must be kept alive by the caller.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_startAsyncExchange(IntPtr intPtr, ST_Reversal_Callback_Func func);

        /// <summary>
        /// The target serial comes back into a StringBuilder the caller sizes in advance.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_terminal(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_terminalOnBluetooth(IntPtr intPtr, string strIn);

        /// <summary>
        /// Address then port, both as strings.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_terminalOnUsb(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_tokenIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_totalAmount(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_track1(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_track2(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_track3(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_transactionReference(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_transactionType(IntPtr intPtr, TransactionType eIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_transactionTypeByString(IntPtr intPtr, string strIn);

        /// <summary>
        /// VAT as a DetailedAmount array and count, the last Reversal setter.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Reversal_valueAddedTax(IntPtr intPtr, DetailedAmount[] items, int nCount);

        /// <summary>
        /// These bind the same Transmission exports as TransmissionNativeMethods, but take the
        /// object as a raw IntPtr instead of TransmissionSafeHandle, so no handle reference count
        /// covers the object during the call.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_cashierIdentification(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_destinationAddress(IntPtr intPtr, string strIn);

        /// <summary>
        /// The same export as TransmissionNativeMethods.GetExchangeIdentification; the
        /// StringBuilder capacity rule is the same in both bindings.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_exchangeIdentification(IntPtr intPtr, StringBuilder strOut);

        /// <summary>
        /// long is 64 bits in C#, matching the long that
        /// TransmissionNativeMethods.SetMaximumTransmissionTime passes to the same export.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_maximumTransmissionTime(IntPtr intPtr, long lIn);

        /// <summary>
        /// A 64-bit long here, while NFCTag_maximumWaitingTime takes a 32-bit int.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_maximumWaitingTime(IntPtr intPtr, long lIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_messageToSend(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_runInBackground(IntPtr intPtr, [MarshalAs(UnmanagedType.I1)] bool bIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_serviceDestination(IntPtr intPtr, string strIn);

        /// <summary>
        /// Service identifier first, serial number second, as
        /// TransmissionNativeMethods.ServiceDestination(serviceId, serialNumber) names them for
        /// this export.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_serviceIdSNDestination(IntPtr intPtr, string strIn, string strIn2);

        /// <summary>
        /// TransmissionNativeMethods binds this export with TransmissionNativeCallbacks instead of
        /// ST_Transmission_Callback_Func, so both types must lay out the same way natively.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_startAsyncExchange(IntPtr intPtr, ST_Transmission_Callback_Func func);

        /// <summary>
        /// TransmissionNativeMethods has no binding for this export, so this is the only route to
        /// it in the two classes.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_targetSN(IntPtr intPtr, StringBuilder strOut);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_terminal(IntPtr intPtr, string strIn);

        /// <summary>
        /// TransmissionNativeMethods has no Bluetooth binding; this is the only managed route to
        /// this export in the two classes.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_terminalOnBluetooth(IntPtr intPtr, string strIn);

        /// <summary>
        /// Same export as TransmissionNativeMethods.TerminalOnLan(ip, port), so strIn is the
        /// address and strIn2 the port.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_terminalOnLan(IntPtr intPtr, string strIn, string strIn2);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_terminalOnUart(IntPtr intPtr, string strIn);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Transmission_terminalOnUsb(IntPtr intPtr, string strIn);

        /// <summary>
        /// The amount goes as text, like the other amounts in this class.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ValAddedTaxItem_amount(IntPtr intPtr, string strIn);

        /// <summary>
        /// The label is sent as one string under the export's own spelling, ValAddedTaxItem_lable.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ValAddedTaxItem_lable(IntPtr intPtr, string strIn);
    }
}
