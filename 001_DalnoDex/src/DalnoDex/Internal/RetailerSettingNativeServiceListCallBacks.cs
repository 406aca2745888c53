/*
 * Declares the Cdecl callback that delivers service records with a by-reference count. SizeConst
 * 1000 makes each call build a 1000-element array, copying 320,000 bytes at 320 bytes per record.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void RetailerSettingNativeServiceListCallback(
        [MarshalAs(UnmanagedType.LPArray, SizeConst = 1000)]
        RetailerSettingNativeServiceInfo []terminalServiceInfo,
        ref int count);

    internal struct RetailerSettingNativeServiceListCallbacks
    {
        public RetailerSettingNativeServiceListCallback onTerminalServiceInfo;
    }
}
