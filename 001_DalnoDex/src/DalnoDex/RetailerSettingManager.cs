/*
 * Exposes a process-wide retailer configuration surface over one native settings handle, created
 * when the class is first used. Synchronous calls check or convert their managed arguments,
 * forward them to RetailerSettingNativeMethods, and return the native success flag, or false for
 * out-of-range input. Discovery and service listing are asynchronous. The latest user callback is
 * stored in a static field under its own lock; a static native delegate reads it back, copies the
 * native array into managed objects and invokes it. Whitelist calls send a fixed 100-entry serial
 * array out and read back a natively allocated list that is freed after copying.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DalnoDex.Internal;

namespace DalnoDex
{
    /// <summary>
    /// Retailer configuration manager.
    /// Provides the CS equivalent of the JAVA RetailerSettingManager service methods.
    /// </summary>
    public static class RetailerSettingManager
    {
        #region Funcs

        /// <summary>
        /// Enables the retailer connection methods that this process may use.
        /// </summary>
        public static bool EnableConnectMethod(params ConnectionMethod[] methods)
        {
            // Null or empty input returns false without calling native code.
            if (methods == null || methods.Length == 0)
            {
                return false;
            }

            var nativeMethods = new List<RetailerSettingNativeConnectionMethod>(methods.Length);
            var uniqueMethods = new HashSet<ConnectionMethod>();
            foreach (var method in methods)
            {
                // Any value outside USB..UART makes the whole call return false before anything
                // reaches native code, even when earlier values were valid.
                if (method < ConnectionMethod.USB || method > ConnectionMethod.UART)
                {
                    return false;
                }

                // Duplicates are dropped while first-seen order is kept. For example, (USB, USB,
                // UART) reaches native code as USB then UART with count 2. The cast keeps each
                // value's number.
                if (uniqueMethods.Add(method))
                {
                    nativeMethods.Add((RetailerSettingNativeConnectionMethod)method);
                }
            }

            return RetailerSettingNativeMethods.EnableConnectMethods(NativeHandle, nativeMethods.ToArray(), nativeMethods.Count);
        }

        /// <summary>
        /// Starts based device and service discovery.
        /// </summary>
        public static bool StartDiscoverServices(Action<IReadOnlyList<DiscoveredTerminalInfo>> callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException(nameof(callback));
            }

            lock (DiscoveryCallbackSyncRoot)
            {
                // Each call replaces the stored callback. Only the most recent one receives later
                // discovery reports, including reports from a discovery started earlier.
                _discoveryCallback = callback;
            }

            // Native code receives the static NativeDiscoveryHandler delegate, not the user
            // callback.
            return RetailerSettingNativeMethods.StartDiscoverServices(
                NativeHandle,
                new RetailerSettingNativeDiscoveryCallbacks
                {
                    onDiscoverDeviceInfo = NativeDiscoveryHandler
                });
        }

        /// <summary>
        /// Stops discovery started by StartDiscoverServices.
        /// </summary>
        public static bool StopDiscoverServices()
        {
            // The stored callback is not cleared here, so a report that arrives after this call
            // still reaches it.
            return RetailerSettingNativeMethods.StopDiscoverServices(NativeHandle);
        }

        /// <summary>
        /// Queries service information for supported discovered terminals.
        /// </summary>
        public static bool ShowAllService(Action<IReadOnlyList<TerminalServiceInfo>> callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException(nameof(callback));
            }

            lock (ServiceListCallbackSyncRoot)
            {
                _serviceListCallback = callback;
            }

            // Same pattern as discovery: the latest callback wins, and native code receives the
            // static NativeServiceListHandler.
            return RetailerSettingNativeMethods.ShowAllServices(
                NativeHandle,
                new RetailerSettingNativeServiceListCallbacks
                {
                    onTerminalServiceInfo = NativeServiceListHandler
                });
        }

        /// <summary>
        /// Routes the next AbortExchange or MessageStatusExchange.
        /// </summary>
        public static bool Destination(Destination destination)
        {
            if (destination == null)
            {
                throw new ArgumentNullException(nameof(destination));
            }

            // Each destination kind maps to one native routing call. ServiceOnTerminal and LAN
            // also pass SecondaryValue. A kind not listed here returns false.
            switch (destination.Kind)
            {
                case DestinationKind.Terminal:
                    return RetailerSettingNativeMethods.Terminal(
                        NativeHandle,
                        destination.PrimaryValue);

                case DestinationKind.Service:
                    return RetailerSettingNativeMethods.ServiceDestination(
                        NativeHandle,
                        destination.PrimaryValue);

                case DestinationKind.ServiceOnTerminal:
                    return RetailerSettingNativeMethods.ServiceDestination(
                        NativeHandle,
                        destination.PrimaryValue,
                        destination.SecondaryValue);

                case DestinationKind.LAN:
                    return RetailerSettingNativeMethods.TerminalOnLan(
                        NativeHandle,
                        destination.PrimaryValue,
                        destination.SecondaryValue);

                case DestinationKind.USB:
                    return RetailerSettingNativeMethods.TerminalOnUsb(
                        NativeHandle,
                        destination.PrimaryValue);

                case DestinationKind.UART:
                    return RetailerSettingNativeMethods.TerminalOnUart(
                        NativeHandle,
                        destination.PrimaryValue);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Sets retailer remember strategy used to route the next exchange.
        /// </summary>
        public static bool ChooseRememberStrategy(RememberStrategy strategy)
        {
            string nativeValue;
            // Only the three named strategies map to native text codes. Any other value, such as a
            // cast integer, returns false without a native call.
            switch (strategy)
            {
                case RememberStrategy.ChooseEveryTime:
                    nativeValue = "0";
                    break;
                case RememberStrategy.RememberThisService:
                    nativeValue = "1";
                    break;
                case RememberStrategy.RememberThisTerminal:
                    nativeValue = "2";
                    break;
                default:
                    return false;
            }

            return RetailerSettingNativeMethods.ChooseRememberStrategy(NativeHandle, nativeValue);
        }

        /// <summary>
        /// Clears rememberOptions for a service type.
        /// </summary>
        public static bool ClearRememberOptions(ServiceTypes serviceType)
        {
            // An invalid service type or category returns false, whereas an invalid serial number
            // in the string overload throws ArgumentException.
            if (!IsValidServiceType(serviceType))
            {
                return false;
            }

            return RetailerSettingNativeMethods.ClearRememberOptions(
                NativeHandle,
                (RetailerSettingNativeServiceType)serviceType);
        }

        /// <summary>
        /// Clears rememberOptions for a service category.
        /// </summary>
        public static bool ClearRememberOptions(ServiceCategory category)
        {
            // Values outside FINANCIAL..UNKNOWN, inclusive, return false.
            if (category < ServiceCategory.FINANCIAL || category > ServiceCategory.UNKNOWN)
            {
                return false;
            }

            return RetailerSettingNativeMethods.ClearRememberOptions(
                NativeHandle,
                (RetailerSettingNativeServiceCategory)category);
        }

        /// <summary>
        /// Clears rememberOptions for a terminal serial number.
        /// </summary>
        public static bool ClearRememberOptions(string serialNumber)
        {
            // Throws ArgumentException for a null, blank or over-63-character serial before
            // anything reaches native code.
            ValidateSerialNumber(serialNumber, nameof(serialNumber));
            return RetailerSettingNativeMethods.ClearRememberOptions(NativeHandle, serialNumber);
        }

        /// <summary>
        /// Controls visibility of the remember option in SDK UI.
        /// </summary>
        public static bool IsShowRememberOption(bool show)
        {
            return RetailerSettingNativeMethods.SetShowRememberOption(NativeHandle, show);
        }

        /// <summary>
        /// Controls visibility of the setting option in SDK UI.
        /// </summary>
        public static bool IsShowSettingOption(bool show)
        {
            return RetailerSettingNativeMethods.SetShowSettingOption(NativeHandle, show);
        }

        /// <summary>
        /// Adds serial numbers to the native device whitelist.
        /// </summary>
        public static bool AddDeviceAccessList(IReadOnlyList<WhiteDeviceInfo> devices)
        {
            // CreateNativeDeviceAccessList throws on null, so devices.Count below is never read
            // from a null list. The native array always has 100 entries, and only the first
            // devices.Count carry serials, so the count is passed separately.
            var nativeDevices = CreateNativeDeviceAccessList(devices);
            return RetailerSettingNativeMethods.AddDeviceAccessList(
                NativeHandle,
                nativeDevices,
                devices.Count);
        }

        /// <summary>
        /// Returns the current native device whitelist.
        /// </summary>
        public static bool GetDeviceAccessList(Action<IReadOnlyList<WhiteDeviceInfo>> callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException(nameof(callback));
            }

            var nativeList = IntPtr.Zero;
            var count = 0;
            WhiteDeviceInfo[] devices;
            try
            {
                // Native code fills nativeList and count. A false return or a negative count ends
                // the call with false, and the finally block still frees any pointer that was set.
                if (!RetailerSettingNativeMethods.GetDeviceAccessList(NativeHandle, out nativeList, ref count) || count < 0)
                {
                    return false;
                }

                devices = new WhiteDeviceInfo[count];
                // Entries are read by stride. With count 3 and element size S, they sit at offsets
                // 0, S and 2S from nativeList.
                var deviceSize = Marshal.SizeOf(typeof(RetailerSettingNativeDeviceInfo));
                for (var i = 0; i < count; i++)
                {
                    var nativeDevice = Marshal.PtrToStructure<RetailerSettingNativeDeviceInfo>(
                        IntPtr.Add(nativeList, i * deviceSize));
                    // A null serial from native code becomes an empty string.
                    devices[i] = new WhiteDeviceInfo(nativeDevice.sn ?? string.Empty);
                }
            }
            finally
            {
                // Freeing happens on every path once a pointer exists, including when marshaling
                // throws. It also happens before the user callback runs, so the callback only sees
                // managed copies.
                if (nativeList != IntPtr.Zero)
                {
                    RetailerSettingNativeMethods.FreeDeviceAccessList(NativeHandle, nativeList, count);
                }
            }

            // Unlike the native-driven handlers below, this runs synchronously on the caller's
            // thread with no catch, so an exception from the callback propagates to the caller.
            callback(Array.AsReadOnly(devices));
            return true;
        }

        /// <summary>
        /// Removes serial numbers from the native device whitelist.
        /// </summary>
        public static bool RemoveDeviceAccessList(IReadOnlyList<WhiteDeviceInfo> devices)
        {
            // Uses the same padded 100-entry array and the same serial checks as
            // AddDeviceAccessList.
            var nativeDevices = CreateNativeDeviceAccessList(devices);
            return RetailerSettingNativeMethods.RemoveDeviceAccessList(
                NativeHandle,
                nativeDevices,
                devices.Count);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called by native code through NativeDiscoveryHandler. The callback is read under the
        /// lock and invoked after the lock is released, so user code never runs while the lock is
        /// held.
        /// </summary>
        private static void OnNativeDiscovery(
            RetailerSettingNativeDiscoveredTerminalInfo[] values,
            ref int count)
        {
            Action<IReadOnlyList<DiscoveredTerminalInfo>> callback;
            lock (DiscoveryCallbackSyncRoot)
            {
                callback = _discoveryCallback;
            }

            // With no registered callback, the report is dropped.
            if (callback == null)
            {
                return;
            }

            // Clamps the native count to the array actually received. Count 5 with 3 values gives
            // 3, count -1 gives 0, and a null array gives 0, so the loop never indexes past the
            // array.
            var safeCount = Math.Max(0, Math.Min(count, values == null ? 0 : values.Length));
            var terminals = new DiscoveredTerminalInfo[safeCount];
            for (var i = 0; i < safeCount; i++)
            {
                terminals[i] = FromNative(values[i]);
            }

            try
            {
                callback(Array.AsReadOnly(terminals));
            }
            catch
            {
                // Native code must not receive a managed callback exception.
            }
        }

        /// <summary>
        /// Mirrors OnNativeDiscovery for service lists. It has its own lock and callback field, so
        /// the two flows never contend for a lock.
        /// </summary>
        private static void OnNativeServiceList(
            RetailerSettingNativeServiceInfo[] values,
            ref int count)
        {
            Action<IReadOnlyList<TerminalServiceInfo>> callback;
            lock (ServiceListCallbackSyncRoot)
            {
                callback = _serviceListCallback;
            }

            if (callback == null)
            {
                return;
            }

            var safeCount = Math.Max(0, Math.Min(count, values == null ? 0 : values.Length));
            var services = new TerminalServiceInfo[safeCount];
            for (var i = 0; i < safeCount; i++)
            {
                services[i] = FromNative(values[i]);
            }

            try
            {
                callback(Array.AsReadOnly(services));
            }
            catch
            {
                // Native code must not receive a managed callback exception.
            }
        }

        /// <summary>
        /// Every string field is null-coalesced to empty, the flag strings go through
        /// ParseNativeBoolean, and the numeric commtype goes through FromCommunicationType. As a
        /// result, no string property comes back null.
        /// </summary>
        private static DiscoveredTerminalInfo FromNative(RetailerSettingNativeDiscoveredTerminalInfo value)
        {
            return new DiscoveredTerminalInfo
            {
                CommunicationType = FromCommunicationType(value.commtype),
                Sn = value.sn ?? string.Empty,
                SerialPort = value.serialport ?? string.Empty,
                Address = value.address ?? string.Empty,
                Model = value.model ?? string.Empty,
                Parameter = value.parameter ?? string.Empty,
                IsPeripheral = ParseNativeBoolean(value.isPeripheral),
                IsPeerToPeer = ParseNativeBoolean(value.isP2p),
                MessageType = value.msgType ?? string.Empty,
                AuthenticationType = value.authType ?? string.Empty,
                Code = value.code ?? string.Empty,
                Message = value.message ?? string.Empty,
                AuthenticationStatus = value.authStatus ?? string.Empty,
                Time = value.time ?? string.Empty,
                Signature = value.signature ?? string.Empty,
                Alias = value.aliasName ?? string.Empty,
                IsCommunicationDevice = ParseNativeBoolean(value.isCommuincationDevice),
                RequiresResponse = ParseNativeBoolean(value.requireResponse),
                ContentType = value.contentType ?? string.Empty,
                ProtocolVersion = value.protocolVersion ?? string.Empty
            };
        }

        private static TerminalServiceInfo FromNative(RetailerSettingNativeServiceInfo value)
        {
            // The raw code is kept in ServiceTypeCode next to the parsed enum. A code with no
            // matching ServiceTypes value becomes UNKNOWN, but its text is still visible.
            var serviceTypeCode = value.serviceType ?? string.Empty;
            return new TerminalServiceInfo
            {
                Sn = value.sn ?? string.Empty,
                ServiceType = FromServiceTypeCode(serviceTypeCode),
                ServiceTypeCode = serviceTypeCode,
                ServiceTypeName = value.serviceTypeName ?? string.Empty,
                PackageName = value.packageName ?? string.Empty,
                ServiceId = value.serviceId ?? string.Empty,
                ServiceName = value.serviceName ?? string.Empty
            };
        }

        private static TerminalCommunicationType FromCommunicationType(int value)
        {
            // Only 1 and 2 are recognised; 0, negatives and every other number map to Unknown.
            switch (value)
            {
                case 1:
                    return TerminalCommunicationType.Serial;
                case 2:
                    return TerminalCommunicationType.LAN;
                default:
                    return TerminalCommunicationType.Unknown;
            }
        }

        private static bool ParseNativeBoolean(string value)
        {
            // Accepts "1" or "true" in any letter case. Null, "0", "yes" and every other value
            // give false.
            return value == "1" ||
                   string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        private static RetailerSettingNativeDeviceInfo[] CreateNativeDeviceAccessList(IReadOnlyList<WhiteDeviceInfo> devices)
        {
            if (devices == null)
            {
                throw new ArgumentNullException(nameof(devices));
            }

            // More than 100 entries throws; exactly 100 is accepted.
            if (devices.Count > MaximumDeviceAccessCount)
            {
                throw new ArgumentException(
                    "Device access list supports at most 100 serial numbers.",
                    nameof(devices));
            }

            // Always 100 entries, whatever the input size. An empty list yields 100 empty serials;
            // three devices fill slots 0 to 2 and leave the rest empty.
            var nativeDevices = new RetailerSettingNativeDeviceInfo[MaximumDeviceAccessCount];
            for (var i = 0; i < nativeDevices.Length; i++)
            {
                nativeDevices[i].sn = string.Empty;
            }

            for (var i = 0; i < devices.Count; i++)
            {
                // Entries are checked in order. The first bad serial throws with parameter name
                // devices, and no native call is made.
                ValidateSerialNumber(devices[i].sn, nameof(devices));
                nativeDevices[i].sn = devices[i].sn;
            }

            return nativeDevices;
        }

        /// <summary>
        /// Shared by the serial overload of ClearRememberOptions and the whitelist builders. Both
        /// limits throw ArgumentException rather than returning false.
        /// </summary>
        private static void ValidateSerialNumber(string serialNumber, string parameterName)
        {
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                throw new ArgumentException("Serial number cannot be empty.", parameterName);
            }

            // Length is counted in UTF-16 characters: 63 passes, 64 throws.
            if (serialNumber.Length > MaximumSerialNumberLength)
            {
                throw new ArgumentException("Serial number exceeds the native length limit.", parameterName);
            }
        }

        private static bool IsValidServiceType(ServiceTypes value)
        {
            // Inclusive range CARD_PAYMENT..ALL, the same bounds that FromServiceTypeCode scans.
            return value >= ServiceTypes.CARD_PAYMENT && value <= ServiceTypes.ALL;
        }

        private static ServiceTypes FromServiceTypeCode(string value)
        {
            // Scans every integer from CARD_PAYMENT to ALL and compares the input ordinally with
            // ToServiceTypeCode's text. "Refund" maps to REFUND, while "refund" or an unlisted
            // code falls through to UNKNOWN.
            for (var i = (int)ServiceTypes.CARD_PAYMENT; i <= (int)ServiceTypes.ALL; i++)
            {
                var serviceType = (ServiceTypes)i;
                if (string.Equals(value, ToServiceTypeCode(serviceType), StringComparison.Ordinal))
                {
                    return serviceType;
                }
            }

            return ServiceTypes.UNKNOWN;
        }

        /// <summary>
        /// FromServiceTypeCode matches native service codes against these strings, so changing one
        /// changes which native code is recognised. The first match in scan order wins.
        /// </summary>
        private static string ToServiceTypeCode(ServiceTypes value)
        {
            switch (value)
            {
                case ServiceTypes.CARD_PAYMENT:
                    return "Purchase";
                case ServiceTypes.CASH_PAYMENT:
                    return "Cash Purchase";
                case ServiceTypes.SCAN_CODE_PAYMENT:
                    return "Scan Code Purchase";
                case ServiceTypes.QR_CODE_PAYMENT:
                    return "QR Code Purchase";
                case ServiceTypes.REFUND:
                    return "Refund";
                case ServiceTypes.REVERSAL:
                    return "Reversal";
                case ServiceTypes.PRE_AUTH:
                    return "PreAuth";
                case ServiceTypes.PRE_AUTH_COMPLETION:
                    return "PreAuth Completion";
                case ServiceTypes.MESSAGE_STATUS:
                    return "Message Status";
                case ServiceTypes.REPRINT:
                    return "Reprint";
                case ServiceTypes.TRANSMIT_MESSAGE:
                    return "Transmit Message";
                case ServiceTypes.AUTH_ADJUSTMENT:
                    return "Auth Adjustment";
                case ServiceTypes.TIP_ADJUSTMENT:
                    return "Tip Adjustment";
                case ServiceTypes.CARD_AUTH:
                    return "Card Auth";
                case ServiceTypes.ABORT:
                    return "Abort";
                case ServiceTypes.CLEAR_REVERSAL_FLAG:
                    return "Clear Reversal Flag";
                case ServiceTypes.RECONCILIATION:
                    return "Reconciliation";
                case ServiceTypes.BALANCE_INQUIRY:
                    return "BalanceInquiry";
                case ServiceTypes.VICE_DISPLAY:
                    return "Vice Display";
                case ServiceTypes.DISPLAY:
                    return "Display";
                case ServiceTypes.CASTING:
                    return "Casting";
                case ServiceTypes.AD_DISPLAY:
                    return "AD Display";
                case ServiceTypes.ABORT_NFC_TAG:
                    return "AbortNFCTag";
                case ServiceTypes.ABORT_DISPLAY_TAG:
                    return "AbortDisplayTag";
                case ServiceTypes.PRINTER:
                    return "Printer";
                case ServiceTypes.INPUT:
                    return "Input";
                case ServiceTypes.NFC_TAG:
                    return "NFCTag";
                case ServiceTypes.TTS:
                    return "Tts";
                case ServiceTypes.VOICE:
                    return "Voice";
                case ServiceTypes.PASS_THROUGH:
                    return "PassThrough";
                case ServiceTypes.EVENT_NOTIFICATION:
                    return "EventNotification";
                case ServiceTypes.INIT_CARD_READER:
                    return "InitCardReader";
                case ServiceTypes.CARD_READER_APDU:
                    return "CardReaderAPDU";
                case ServiceTypes.POWER_OFF_CARD_READER:
                    return "PowerOffCardReader";
                case ServiceTypes.ACTIVATE_CARD_BRAND:
                    return "Activate Card Brand";
                case ServiceTypes.ALL:
                    return "All";
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every native call in this class goes through this one handle.
        /// </summary>
        private static RetailerSettingSafeHandle NativeHandle => NativeManager;

        #endregion

        #region Fields

        private const int MaximumDeviceAccessCount = 100;
        private const int MaximumSerialNumberLength = 63;
        private static readonly object DiscoveryCallbackSyncRoot = new object();
        private static readonly object ServiceListCallbackSyncRoot = new object();
        /// <summary>
        /// Created once during type initialization. If Create throws, every later use of this class
        /// throws TypeInitializationException.
        /// </summary>
        private static readonly RetailerSettingSafeHandle NativeManager = RetailerSettingSafeHandle.Create();
        /// <summary>
        /// The delegates handed to native code live in static readonly fields, so they stay
        /// reachable for as long as the type is loaded.
        /// </summary>
        private static readonly RetailerSettingNativeDiscoveryCallback NativeDiscoveryHandler = OnNativeDiscovery;
        private static readonly RetailerSettingNativeServiceListCallback NativeServiceListHandler = OnNativeServiceList;
        /// <summary>
        /// Written by StartDiscoverServices and ShowAllService and read by the native handlers,
        /// each only under its matching lock.
        /// </summary>
        private static Action<IReadOnlyList<DiscoveredTerminalInfo>> _discoveryCallback;
        private static Action<IReadOnlyList<TerminalServiceInfo>> _serviceListCallback;

        #endregion
    }

    /// <summary>
    /// CS equivalent of the JAVA WhiteDeviceInfo class.
    /// </summary>
    public struct WhiteDeviceInfo
    {
        #region Constructors

        public WhiteDeviceInfo(string serialNumber)
        {
            sn = serialNumber;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Read directly by the whitelist builders. It must be non-blank and at most 63 characters
        /// to pass validation.
        /// </summary>
        public string sn;
        #endregion
    }

    /// <summary>
    /// CS equivalent of the JAVA DiscoverDeviceInfo class.
    /// </summary>
    public sealed class DiscoveredTerminalInfo
    {
        #region Functions

        /// <summary>
        /// The public constructor leaves every property at its default: null strings, false flags
        /// and the zero enum value. RetailerSettingManager.FromNative fills them through the
        /// internal setters.
        /// </summary>
        public DiscoveredTerminalInfo() { }

        #endregion

        #region Properties

        public TerminalCommunicationType CommunicationType { get; internal set; }

        public string Sn { get; internal set; }

        public string SerialPort { get; internal set; }

        public string Address { get; internal set; }

        public string Model { get; internal set; }

        public string Parameter { get; internal set; }

        public bool IsPeripheral { get; internal set; }

        public bool IsPeerToPeer { get; internal set; }

        public string MessageType { get; internal set; }

        public string AuthenticationType { get; internal set; }

        public string Code { get; internal set; }

        public string Message { get; internal set; }

        public string AuthenticationStatus { get; internal set; }

        public string Time { get; internal set; }

        public string Signature { get; internal set; }

        public string Alias { get; internal set; }

        public bool IsCommunicationDevice { get; internal set; }

        public bool RequiresResponse { get; internal set; }

        public string ContentType { get; internal set; }

        public string ProtocolVersion { get; internal set; }

        #endregion
    }

    /// <summary>
    /// CS equivalent of the JAVA ServiceInfo class.
    /// </summary>
    public sealed class TerminalServiceInfo
    {
        #region Functions

        /// <summary>
        /// As with DiscoveredTerminalInfo, the properties keep their defaults unless
        /// RetailerSettingManager.FromNative sets them.
        /// </summary>
        public TerminalServiceInfo() { }

        #endregion

        #region Properties

        public string Sn { get; internal set; }

        /// <summary>
        /// Parsed from ServiceTypeCode, and UNKNOWN when the code text has no match.
        /// </summary>
        public ServiceTypes ServiceType { get; internal set; }

        public string ServiceTypeCode { get; internal set; }

        public string ServiceTypeName { get; internal set; }

        public string PackageName { get; internal set; }

        public string ServiceId { get; internal set; }

        public string ServiceName { get; internal set; }

        #endregion
    }
}
