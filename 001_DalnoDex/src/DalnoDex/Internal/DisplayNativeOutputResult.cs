/*
 * Carries one display output value in a 64-character inline buffer.
 */
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    struct DisplayNativeOutputResult
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal string Content;
    }
}
