/*
 * Translates protocol text from native results into managed values, matching response codes
 * exactly and case-sensitively, and decoding binary fields from Base64.
 */
using System;

namespace DalnoDex.Internal;

internal static class ResponseCodeMapper
{
    /// <summary>
    /// Null or any unlisted text, such as lowercase "succ", maps to Unspecified.
    /// </summary>
    internal static ResponseCode FromProtocol(string? value)
        => value switch
        {
            "SUCC" => ResponseCode.SUCC,
            "FAIL" => ResponseCode.FAIL,
            "PART" => ResponseCode.PART,
            "WARN" => ResponseCode.WARN,
            "ACPT" => ResponseCode.ACPT,
            _ => ResponseCode.Unspecified
        };
}

internal static class BinaryDataMapper
{
    internal static byte[] FromProtocol(string? value)
    {
        if (string.IsNullOrEmpty(value))
            return Array.Empty<byte>();

        // Missing or malformed Base64 yields an empty array instead of an exception.
        try
        {
            return Convert.FromBase64String(value);
        }
        catch (FormatException)
        {
            return Array.Empty<byte>();
        }
    }
}
