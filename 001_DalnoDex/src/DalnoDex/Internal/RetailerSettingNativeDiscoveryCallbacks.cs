/*
 * Declares the Cdecl callback that native discovery uses to report terminals, and a struct holding
 * it. The marshaler always builds a 30-element array, separate from the count passed by reference.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void RetailerSettingNativeDiscoveryCallback(
        [MarshalAs(UnmanagedType.LPArray, SizeConst = 30)]
        RetailerSettingNativeDiscoveredTerminalInfo[] discoverTerminalInfos,
        ref int count);

    internal struct RetailerSettingNativeDiscoveryCallbacks
    {
        public RetailerSettingNativeDiscoveryCallback onDiscoverDeviceInfo;
    }
}
