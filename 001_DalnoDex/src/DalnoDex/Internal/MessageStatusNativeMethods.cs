/*
 * Declares the P/Invoke bindings for the native message status object in DalnoDex.dll. Create and
 * Destroy deal in a raw pointer. The remaining calls take a MessageStatusSafeHandle to set the
 * terminal route, service destination, cashier, initiating party, original exchange and
 * transaction data, document qualifiers and flags, to read back the exchange identification, or to
 * start the exchange with MessageStatusNativeCallbacks. Each of these returns the native one-byte
 * result as a Boolean.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalnoDex.Internal
{
    internal static class MessageStatusNativeMethods
    {
        /// <summary>
        /// Every entry point below is looked up by its EntryPoint string, not by the managed method
        /// name, so search the native exports by that string.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateMessageStatus")]
        internal static extern IntPtr Create();

        /// <summary>
        /// Takes the raw IntPtr from Create, not the safe handle, so it can be called where only
        /// the pointer value is at hand.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyMessageStatus")]
        internal static extern void Destroy(IntPtr messageStatus);

        /// <summary>
        /// Passing MessageStatusSafeHandle lets the marshaler keep the handle referenced for the
        /// whole call, so it can't be released while native code uses it. The StringBuilder's
        /// Capacity sets the size of the buffer the native side writes into.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_exchangeIdentification")]
        internal static extern Boolean GetExchangeIdentification(MessageStatusSafeHandle messageStatus, StringBuilder exchangeIdentification);

        /// <summary>
        /// With no CharSet given, each string argument goes out with default ANSI marshaling as a
        /// temporary null-terminated copy that is freed when the call returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_serviceDestination")]
        internal static extern Boolean ServiceDestination(MessageStatusSafeHandle messageStatus, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(MessageStatusSafeHandle messageStatus, string serviceId, string serialNumber);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_cashierIdentification")]
        internal static extern Boolean SetCashierIdentification(MessageStatusSafeHandle messageStatus, string value);

        /// <summary>
        /// The managed name is singular but the export is the plural documentQualifiers. Count is
        /// the only length the native side receives, so it must equal items.Length.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_documentQualifiers")]
        internal static extern Boolean SetDocumentQualifier(MessageStatusSafeHandle messageStatus, MessageStatusNativeReceiptOutputTarget[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_initiatingPartyIdentification")]
        internal static extern Boolean SetInitiatingPartyIdentification(MessageStatusSafeHandle messageStatus, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_orgExchangeIdentification")]
        internal static extern Boolean SetOriginalExchangeIdentification(MessageStatusSafeHandle messageStatus, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_orgTransactionReference")]
        internal static extern Boolean SetOriginalTransactionReference(MessageStatusSafeHandle messageStatus, string value);

        /// <summary>
        /// The type goes across as text to the ByString export, so no conversion to a native enum
        /// happens on this side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_orgTransactionTypeByString")]
        internal static extern Boolean SetOriginalTransactionType(MessageStatusSafeHandle messageStatus, string value);

        /// <summary>
        /// Marshaling the parameter as I1 sends a one-byte bool; a bare Boolean parameter would go
        /// out as a four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_receiptReprintFlag")]
        internal static extern Boolean SetReceiptReprintFlag(MessageStatusSafeHandle messageStatus, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_runInBackground")]
        internal static extern Boolean SetRunInBackground(MessageStatusSafeHandle messageStatus, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// If MessageStatusNativeCallbacks holds delegates, the marshaler keeps them alive only for
        /// this call. Any delegates the native side invokes afterwards must stay referenced by the
        /// caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_startAsyncExchange")]
        internal static extern Boolean StartAsyncExchange(MessageStatusSafeHandle messageStatus, MessageStatusNativeCallbacks callbacks);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_terminal")]
        internal static extern Boolean Terminal(MessageStatusSafeHandle messageStatus, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(MessageStatusSafeHandle messageStatus, string ip, string port);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(MessageStatusSafeHandle messageStatus, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "MessageStatus_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(MessageStatusSafeHandle messageStatus, string value);
    }
}
