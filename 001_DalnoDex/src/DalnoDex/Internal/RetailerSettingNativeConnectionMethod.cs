/*
 * Numeric connection codes for USB, LAN and UART, starting at one.
 */
namespace DalnoDex.Internal
{
    internal enum RetailerSettingNativeConnectionMethod
    {
        USB = 0x01,
        LAN = 0x02,
        UART = 0x03
    }
}
