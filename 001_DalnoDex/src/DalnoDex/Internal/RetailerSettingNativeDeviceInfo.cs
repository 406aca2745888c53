/*
 * Native-layout device record holding a single Ansi field, sn, inlined as a 64-byte buffer.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct RetailerSettingNativeDeviceInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sn;
    }
}
