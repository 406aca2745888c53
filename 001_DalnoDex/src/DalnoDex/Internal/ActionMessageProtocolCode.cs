/*
 * Turns the two message enums into their protocol text: the default member becomes an empty
 * string, and any other member becomes its own name.
 */
namespace DalnoDex.Internal
{
    internal static class ActionMessageProtocolCode
    {
        internal static string ToProtocol(OutputFormatCode value)
            => value == default(OutputFormatCode)
                ? string.Empty
                : value.ToString();

        internal static string ToProtocol(ReceiptOutputTarget value)
            => value == default(ReceiptOutputTarget)
                ? string.Empty
                : value.ToString();
    }
}
