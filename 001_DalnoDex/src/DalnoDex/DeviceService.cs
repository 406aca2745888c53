/*
 * Validates caller-supplied parameters for print, display, transmission and NFC tag exchanges and,
 * when every check passes, constructs the matching exchange object. Checks run in a fixed order,
 * and the first failure throws ArgumentException, or ArgumentNullException for a null argument, so
 * no exchange is created from rejected input. Print and display parameters are rebuilt into a new
 * instance before being handed over. Transmission and NFC parameters are passed as received.
 */
using System;
using System.Globalization;
using DalnoDex.Internal;

namespace DalnoDex;

public sealed class DeviceService
{
    internal DeviceService()
    {
    }

    /// <summary>
    /// Content must be non-blank and at most 20000 characters, so 20000 passes and 20001 throws.
    /// Format must be Html or Esc, and a non-empty CashierIdentification must stay under 64
    /// characters.
    /// </summary>
    public PrintExchange NewPrintExchange(PrintParam param)
    {
        if (param is null)
            throw new ArgumentNullException(nameof(param));
        if (string.IsNullOrWhiteSpace(param.Content))
            throw new ArgumentException("PrintParam must be created with Html, Image or EscCommand.", nameof(param));
        if (param.Content.Length > 20000)
            throw new ArgumentException("Print content must not exceed 20000 characters.", nameof(param));
        if (param.Format != PrintContentFormat.Html && param.Format != PrintContentFormat.Esc)
            throw new ArgumentException("PrintParam must be created with Html, Image or EscCommand.", nameof(param));
        if (!string.IsNullOrEmpty(param.CashierIdentification) && param.CashierIdentification!.Length >= 64)
        {
            throw new ArgumentException(
                "PrintParam.CashierIdentification must be shorter than 64 characters.",
                nameof(param));
        }

        // The exchange gets a fresh PrintParam holding only these four properties, so later
        // changes to the caller's object do not reach it.
        return new PrintExchange(new PrintParam
        {
            CashierIdentification = param.CashierIdentification,
            RunInBackground = param.RunInBackground,
            Content = param.Content,
            Format = param.Format,
        });
    }

    public DisplayExchange NewDisplayExchange(DisplayParam param)
    {
        if (param is null)
            throw new ArgumentNullException(nameof(param));
        if (!string.IsNullOrEmpty(param.CashierIdentification) && param.CashierIdentification!.Length >= 64)
        {
            throw new ArgumentException(
                "DisplayParam.CashierIdentification must be shorter than 64 characters.",
                nameof(param));
        }

        // At most five messages are allowed. Each one is then checked in turn for format,
        // destination, content and display time, and the first failing item ends validation.
        if (param.DisplayContents.Count > 5)
        {
            throw new ArgumentException(
                "DisplayParam supports at most five display messages.",
                nameof(param));
        }

        foreach (var item in param.DisplayContents)
        {
            if (item.Format == OutputFormatCode.Unspecified)
            {
                throw new ArgumentException(
                    "ActionMessageParam.Format is required.",
                    nameof(param));
            }

            if (item.MessageDestination == ReceiptOutputTarget.Unspecified)
            {
                throw new ArgumentException(
                    "ActionMessageParam.MessageDestination is required.",
                    nameof(param));
            }

            if (string.IsNullOrWhiteSpace(item.MessageContent))
            {
                throw new ArgumentException(
                    "ActionMessageParam.MessageContent is required.",
                    nameof(param));
            }

            // The bound is exclusive: 20479 characters pass and 20480 throw.
            if (item.MessageContent.Length >= 20480)
            {
                throw new ArgumentException(
                    "ActionMessageParam.MessageContent must be shorter than 20480 characters.",
                    nameof(param));
            }

            if (item.MinimumDisplayTime < 0)
            {
                throw new ArgumentException(
                    "ActionMessageParam.MinimumDisplayTime cannot be negative.",
                    nameof(param));
            }

            // Negative values were already rejected above, so this bounds the digit count of the
            // invariant-culture text: a 15-digit value passes and a 16-digit value throws.
            if (item.MinimumDisplayTime.ToString(CultureInfo.InvariantCulture).Length >= 16)
            {
                throw new ArgumentException(
                    "ActionMessageParam.MinimumDisplayTime is too large.",
                    nameof(param));
            }
        }

        // The message list goes through DisplayParam.CopyDisplayContent rather than being assigned
        // directly.
        return new DisplayExchange(new DisplayParam
        {
            CashierIdentification = param.CashierIdentification,
            RunInBackground = param.RunInBackground,
            DisplayContents = DisplayParam.CopyDisplayContent(param.DisplayContents),
        });
    }

    public TransmissionExchange NewTransmissionExchange(TransmissionParam param)
    {
        if (param is null)
            throw new ArgumentNullException(nameof(param));
        if (string.IsNullOrWhiteSpace(param.DestinationAddress))
        {
            throw new ArgumentException(
                "TransmissionParam.DestinationAddress is required.",
                nameof(param));
        }

        // MessageToSend is only checked for null or zero length; unlike DestinationAddress, its
        // contents are not inspected.
        if (param.MessageToSend is null || param.MessageToSend.Length == 0)
        {
            throw new ArgumentException(
                "TransmissionParam.MessageToSend is required.",
                nameof(param));
        }

        // Unlike print and display, the caller's own param object is handed to the exchange.
        return new TransmissionExchange(param);
    }

    public NFCTagExchange NewNFCTagExchange(NFCTagParam param)
    {
        if (param is null)
            throw new ArgumentNullException(nameof(param));
        // Only MessageContent is required here; null, empty or whitespace-only content throws.
        if (string.IsNullOrWhiteSpace(param.MessageContent))
            throw new ArgumentException("NFCTagParam.MessageContent is required.", nameof(param));
        if (param.DetectCount > int.MaxValue || param.DetectCount < int.MinValue ||
            param.MaximumWaitingTime > int.MaxValue || param.MaximumWaitingTime < int.MinValue)
        {
            throw new ArgumentException("NFCTagParam numeric value exceeds the native limit.", nameof(param));
        }

        return new NFCTagExchange(param);
    }
}
