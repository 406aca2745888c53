/*
 * Validates abort and message-status parameters and constructs the matching exchange, passing the
 * caller's object through unchanged. Both require a non-blank OrgExchangeIdentification.
 */
using System;
using DalnoDex.Internal;

namespace DalnoDex;

public sealed class SystemService
{
    internal SystemService()
    {
    }

    public AbortExchange NewAbortExchange(AbortParam param)
    {
        if (param is null)
            throw new ArgumentNullException(nameof(param));
        if (string.IsNullOrWhiteSpace(param.OrgExchangeIdentification))
            throw new ArgumentException("AbortParam.OrgExchangeIdentification is required.", nameof(param));
        return new AbortExchange(param);
    }

    public MessageStatusExchange NewMessageStatusExchange(MessageStatusParam param)
    {
        if (param is null)
            throw new ArgumentNullException(nameof(param));
        // A null, empty or whitespace-only identification is rejected before the qualifier count
        // is checked.
        if (string.IsNullOrWhiteSpace(param.OrgExchangeIdentification))
            throw new ArgumentException("MessageStatusParam.OrgExchangeIdentification is required.", nameof(param));
        // Up to five document qualifiers are accepted; six throw.
        if (param.DocumentQualifier.Count > 5)
            throw new ArgumentException("MessageStatusParam supports at most five document qualifiers.", nameof(param));

        return new MessageStatusExchange(param);
    }
}
