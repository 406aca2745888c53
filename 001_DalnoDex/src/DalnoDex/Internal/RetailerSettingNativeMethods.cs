/*
 * Binds the native DalnoDex calls for a retailer setting manager object: Create returns it as a
 * raw IntPtr, Destroy takes that IntPtr, and every other call takes it as a
 * RetailerSettingSafeHandle. The calls edit a device access list, choose and clear remembered
 * options, enable connection methods, set display flags, pick a terminal or service destination,
 * and start or stop service discovery with callbacks. GetDeviceAccessList returns a native list
 * pointer, and FreeDeviceAccessList is the one call here that takes such a pointer back.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    internal static class RetailerSettingNativeMethods
    {
        /// <summary>
        /// This is the same library name the refund and reversal declarations use. It is resolved
        /// on first call, when a missing file or export raises DllNotFoundException or
        /// EntryPointNotFoundException.
        /// </summary>
        const string DllName = "DalnoDex.dll";

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreateRetailerSettingManager")]
        internal static extern IntPtr Create();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DestroyRetailerSettingManager")]
        internal static extern void Destroy(IntPtr retailerSetting);

        /// <summary>
        /// Add and remove both pass a struct array as a pointer to its first element plus an
        /// explicit count. The count must not exceed items.Length, since the export sees no other
        /// length.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_addDeviceAcessList2")]
        internal static extern Boolean AddDeviceAccessList(RetailerSettingSafeHandle retailerSetting, RetailerSettingNativeDeviceInfo[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_chooseRememberStrategy")]
        internal static extern Boolean ChooseRememberStrategy(RetailerSettingSafeHandle retailerSetting, string value);

        /// <summary>
        /// Three ClearRememberOptions overloads bind to three exports, and C# chooses by argument
        /// type: service type, service category or a plain string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_clearRememberOptionBySerivceType")]
        internal static extern Boolean ClearRememberOptions(RetailerSettingSafeHandle retailerSetting, RetailerSettingNativeServiceType value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_clearRememberOptionBySerivceCategory")]
        internal static extern Boolean ClearRememberOptions(RetailerSettingSafeHandle retailerSetting, RetailerSettingNativeServiceCategory value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_clearRememberOption")]
        internal static extern Boolean ClearRememberOptions(RetailerSettingSafeHandle retailerSetting, string value);

        /// <summary>
        /// Enables connection methods from an array with a count, under the same pointer-plus-count
        /// rule as the device lists.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_enableConnectMethods")]
        internal static extern Boolean EnableConnectMethods(RetailerSettingSafeHandle retailerSetting, RetailerSettingNativeConnectionMethod[] items, int count);

        /// <summary>
        /// Takes back the pointer and count that GetDeviceAccessList produced, so both values
        /// should be kept unchanged until this call. It returns void and reports nothing.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_freeDeviceList")]
        internal static extern void FreeDeviceAccessList(RetailerSettingSafeHandle retailerSetting, IntPtr list, int count);

        /// <summary>
        /// The list is built natively and comes back only as an IntPtr, so reading it means walking
        /// count entries with Marshal.PtrToStructure or a similar routine. Because count is ref,
        /// the caller's value is sent in as well as the updated value read back, and C# requires it
        /// to be assigned before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_getDeviceAcessList4")]
        internal static extern Boolean GetDeviceAccessList(RetailerSettingSafeHandle retailerSetting, out IntPtr list, ref int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_delDeviceAcessList2")]
        internal static extern Boolean RemoveDeviceAccessList(RetailerSettingSafeHandle retailerSetting, RetailerSettingNativeDeviceInfo[] items, int count);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_serviceDestination")]
        internal static extern Boolean ServiceDestination(RetailerSettingSafeHandle retailerSetting, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_serviceIdSNDestination")]
        internal static extern Boolean ServiceDestination(RetailerSettingSafeHandle retailerSetting, string serviceId, string serialNumber);

        /// <summary>
        /// Both display toggles send their flag as one byte via MarshalAs(I1).
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_isShowRememrberOption")]
        internal static extern Boolean SetShowRememberOption(RetailerSettingSafeHandle retailerSetting, [MarshalAs(UnmanagedType.I1)] Boolean value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_isShowSettingOption")]
        internal static extern Boolean SetShowSettingOption(RetailerSettingSafeHandle retailerSetting, [MarshalAs(UnmanagedType.I1)] Boolean value);

        /// <summary>
        /// Discovery and the service list each take their own callbacks type, while
        /// StopDiscoverServices takes only the handle and no callbacks.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_showAllService")]
        internal static extern Boolean ShowAllServices(RetailerSettingSafeHandle retailerSetting, RetailerSettingNativeServiceListCallbacks callbacks);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_startDiscoverServices")]
        internal static extern Boolean StartDiscoverServices(RetailerSettingSafeHandle retailerSetting, RetailerSettingNativeDiscoveryCallbacks callbacks);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_stopDiscoverServices")]
        internal static extern Boolean StopDiscoverServices(RetailerSettingSafeHandle retailerSetting);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_terminal")]
        internal static extern Boolean Terminal(RetailerSettingSafeHandle retailerSetting, string value);

        /// <summary>
        /// The LAN form passes IP and port as two strings, while UART and USB each take one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_terminalOnLan")]
        internal static extern Boolean TerminalOnLan(RetailerSettingSafeHandle retailerSetting, string ip, string port);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_terminalOnUart")]
        internal static extern Boolean TerminalOnUart(RetailerSettingSafeHandle retailerSetting, string value);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RetailerSettingManager_terminalOnUsb")]
        internal static extern Boolean TerminalOnUsb(RetailerSettingSafeHandle retailerSetting, string value);
    }
}
