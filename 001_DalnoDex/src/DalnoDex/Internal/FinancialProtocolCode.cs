/*
 * Converts enums to and from protocol text. A member named Unspecified maps to an empty string,
 * and trailing underscores are trimmed, so a member Code_ becomes Code. Parsing is case-sensitive
 * and returns the default on failure.
 */
using System;

namespace DalnoDex.Internal
{
    internal static class FinancialProtocolCode
    {
        internal static string ToProtocol<T>(T value)
            where T : struct
        {
            var protocol = value.ToString();
            return string.Equals(
                protocol,
                "Unspecified",
                StringComparison.Ordinal)
                    ? string.Empty
                    : protocol.TrimEnd('_');
        }

        internal static T FromProtocol<T>(string value)
            where T : struct
            => Enum.TryParse(value, false, out T result)
                ? result
                : default;
    }
}
