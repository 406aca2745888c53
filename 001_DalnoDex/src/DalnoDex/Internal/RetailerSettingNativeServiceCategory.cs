/*
 * Numeric category codes 0x00 to 0x05, with CATEGORY_UNKNOWN last.
 */
namespace DalnoDex.Internal
{
    internal enum RetailerSettingNativeServiceCategory
    {
        CATEGORY_FINANCIAL = 0x00,
        CATEGORY_ADMINISTRATIVE = 0x01,
        CATEGORY_SYSTEM = 0x02,
        CATEGORY_DEVICE = 0x03,
        CATEGORY_GENERAL = 0x04,
        CATEGORY_UNKNOWN = 0x05
    }
}
