/*
 * Dispatches a Destination to one of six handlers according to its Kind, passing PrimaryValue
 * alone or together with SecondaryValue; the exchange classes use it to forward routing to their
 * native adapters.
 */
using System;

namespace DalnoDex
{
    internal static class DestinationRouter
    {
        internal static void Apply(
            Destination destination,
            Action<string> terminal,
            Action<string> serviceDestination,
            Action<string, string> serviceOnTerminal,
            Action<string, string> terminalOnLan,
            Action<string> terminalOnUsb,
            Action<string> terminalOnUart)
        {
            if (destination == null)
            {
                throw new ArgumentNullException(nameof(destination));
            }

            // Terminal, Service, USB and UART receive only PrimaryValue; ServiceOnTerminal and LAN
            // also receive SecondaryValue. Any other Kind value, such as an undefined integer cast
            // to the enum, throws ArgumentException and no handler runs.
            switch (destination.Kind)
            {
                case DestinationKind.Terminal:
                    terminal(destination.PrimaryValue);
                    break;
                case DestinationKind.Service:
                    serviceDestination(destination.PrimaryValue);
                    break;
                case DestinationKind.ServiceOnTerminal:
                    serviceOnTerminal(destination.PrimaryValue, destination.SecondaryValue);
                    break;
                case DestinationKind.LAN:
                    terminalOnLan(destination.PrimaryValue, destination.SecondaryValue);
                    break;
                case DestinationKind.USB:
                    terminalOnUsb(destination.PrimaryValue);
                    break;
                case DestinationKind.UART:
                    terminalOnUart(destination.PrimaryValue);
                    break;
                default:
                    throw new ArgumentException("Destination is invalid.", nameof(destination));
            }
        }
    }
}
