/*
 * Builds validated Destination values that say where an exchange is sent. The targets are a
 * terminal by serial number, a service, a service on a given terminal, or a terminal reached over
 * LAN, USB or UART. Each factory checks its strings with Validate before creating the immutable
 * Destination. The Destination constructor is internal, so these factories are how callers outside
 * the assembly obtain one.
 */
using System;

namespace DalnoDex;

public sealed class Destination
{
    /// <summary>
    /// SecondaryValue holds a second string only for ServiceOnTerminal, where it is the serial
    /// number, and LAN, where it is the port. The other kinds pass string.Empty.
    /// </summary>
    internal Destination(DestinationKind kind, string primaryValue, string secondaryValue)
    {
        Kind = kind;
        PrimaryValue = primaryValue;
        SecondaryValue = secondaryValue;
    }

    internal DestinationKind Kind { get; }
    internal string PrimaryValue { get; }
    internal string SecondaryValue { get; }
}

public static class Destinations
{
    public static Destination Terminal(string serialNumber)
    {
        Validate(serialNumber, 63, nameof(serialNumber));
        return new Destination(DestinationKind.Terminal, serialNumber, string.Empty);
    }

    public static Destination ServiceDestination(string serviceId)
    {
        Validate(serviceId, 63, nameof(serviceId));
        return new Destination(DestinationKind.Service, serviceId, string.Empty);
    }

    public static Destination ServiceDestination(string serviceId, string serialNumber)
    {
        Validate(serviceId, 63, nameof(serviceId));
        Validate(serialNumber, 63, nameof(serialNumber));
        return new Destination(DestinationKind.ServiceOnTerminal, serviceId, serialNumber);
    }

    public static Destination TerminalOnLan(string ip, string port)
    {
        Validate(ip, 31, nameof(ip));
        Validate(port, 31, nameof(port));
        return new Destination(DestinationKind.LAN, ip, port);
    }

    /// <summary>
    /// The parameterless overload passes the literal port name "AUTO", which still goes through the
    /// 15-character check.
    /// </summary>
    public static Destination TerminalOnUsb() => TerminalOnUsb("AUTO");

    public static Destination TerminalOnUsb(string serialPort)
    {
        Validate(serialPort, 15, nameof(serialPort));
        return new Destination(DestinationKind.USB, serialPort, string.Empty);
    }

    public static Destination TerminalOnUart(string serialPort)
    {
        Validate(serialPort, 15, nameof(serialPort));
        return new Destination(DestinationKind.UART, serialPort, string.Empty);
    }

    /// <summary>
    /// Rejects null, empty and whitespace-only text, then text longer than maximumLength. The limit
    /// itself is allowed: with 63, a 63-character serial passes and a 64-character one throws.
    /// </summary>
    private static void Validate(string? value, int maximumLength, string parameterName)
    {
        if (string.IsNullOrWhiteSpace(value))
            throw new ArgumentException("Value cannot be empty.", parameterName);
        if (value!.Length > maximumLength)
            throw new ArgumentException("Value exceeds the native length limit.", parameterName);
    }
}
