/*
 * Wraps one native abort object in an owning safe handle and fills it from an AbortParam before
 * any exchange starts. The adapter constructor creates the handle and runs the setters. A setter
 * that returns false becomes an InvalidOperationException, thrown after the handle is freed.
 * Callers then choose a route, call Start with delegates from NativeCallbacks, read the exchange
 * identification and dispose the adapter.
 */
using System;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace DalnoDex.Internal;

/// <summary>
/// Passing true to the base marks the pointer as owned, so disposal or finalization calls
/// ReleaseHandle; the private constructor leaves Create as the way to obtain one.
/// </summary>
internal sealed class AbortSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    private AbortSafeHandle() : base(true) { }

    internal static AbortSafeHandle Create()
    {
        var ptr = AbortNativeMethods.Create();
        // A zero pointer throws before a handle object is built, so Create does not return a
        // handle wrapping zero.
        if (ptr == nint.Zero)
            throw new InvalidOperationException("Failed to create native abort object.");
        var handle = new AbortSafeHandle();
        handle.SetHandle(ptr);
        return handle;
    }

    protected override bool ReleaseHandle()
    {
        AbortNativeMethods.Destroy(handle);
        return true;
    }
}

internal sealed class AbortNativeAdapter : IDisposable
{
    /// <summary>
    /// Errors reach the caller's delegate unchanged; results are first converted by ToPublicResult.
    /// </summary>
    internal static AbortNativeCallbacks NativeCallbacks(AbortNativeErrorCallback onError, Action<AbortResult> onResult) => new AbortNativeCallbacks
    {
        onError = onError,
        onResult = value => onResult(ToPublicResult(value))
    };

    private readonly AbortSafeHandle _handle;

    internal AbortNativeAdapter(AbortParam param)
    {
        _handle = AbortSafeHandle.Create();
        // If a setter in Apply throws, the new handle is disposed before rethrowing, so the native
        // object is freed at once.
        try
        {
            Apply(param);
        }
        catch
        {
            _handle.Dispose();
            throw;
        }
    }

    /// <summary>
    /// The routing setters share Ensure, so a false return throws with the method name, for example
    /// "Native Abort operation failed: TerminalOnLan."
    /// </summary>
    internal void Terminal(string value) => Ensure(AbortNativeMethods.Terminal(_handle, value), nameof(Terminal));

    internal void ServiceDestination(string value)
        => Ensure(AbortNativeMethods.ServiceDestination(_handle, value), nameof(ServiceDestination));

    internal void ServiceDestination(string serviceId, string serialNumber)
        => Ensure(AbortNativeMethods.ServiceDestination(_handle, serviceId, serialNumber), nameof(ServiceDestination));

    internal void TerminalOnLan(string ip, string port)
        => Ensure(AbortNativeMethods.TerminalOnLan(_handle, ip, port), nameof(TerminalOnLan));

    internal void TerminalOnUsb(string value) => Ensure(AbortNativeMethods.TerminalOnUsb(_handle, value), nameof(TerminalOnUsb));

    internal void TerminalOnUart(string value) => Ensure(AbortNativeMethods.TerminalOnUart(_handle, value), nameof(TerminalOnUart));

    internal bool Start(AbortNativeCallbacks callbacks)
    {
        // The native start result is returned as a bool rather than checked with Ensure.
        return AbortNativeMethods.StartAsyncExchange(_handle, callbacks);
    }

    internal string? GetExchangeIdentification()
    {
        // The buffer starts with 256 characters of capacity for the native call to fill; a false
        // return throws.
        var buffer = new StringBuilder(256);
        Ensure(AbortNativeMethods.GetExchangeIdentification(_handle, buffer), "ExchangeIdentification");
        return buffer.ToString();
    }

    public void Dispose() => _handle.Dispose();

    private void Apply(AbortParam param)
    {
        // Retailer fields are sent first; the original exchange identification and the success
        // flag are set unconditionally, unlike the string fields, which may be skipped.
        ApplyRetailer(param);
        ApplyString(param.OrgTransactionReference, value => AbortNativeMethods.SetOriginalTransactionReference(_handle, value), "OrgTransactionReference");
        Ensure(AbortNativeMethods.SetOriginalExchangeIdentification(_handle, param.OrgExchangeIdentification), "OrgExchangeIdentification");
        ApplyString(param.AbortReason, value => AbortNativeMethods.SetAbortReason(_handle, value), "AbortReason");
        Ensure(AbortNativeMethods.SetTransactionSuccess(_handle, param.TransactionSuccess), "TransactionSuccess");
    }

    private void ApplyRetailer(BaseRetailerParam param)
    {
        ApplyString(param.CashierIdentification, value => AbortNativeMethods.SetCashierIdentification(_handle, value), "CashierIdentification");
        Ensure(AbortNativeMethods.SetRunInBackground(_handle, param.RunInBackground), "RunInBackground");
    }

    private static AbortResult ToPublicResult(AbortNativeResult value)
        => new()
        {
            ExchangeIdentification = value.exchangeIdentification,
            CashierIdentification = value.cashierIdentification,
            RecipientPartyIdentification = value.recipientPartyIdentification,
            Response = ResponseCodeMapper.FromProtocol(value.response),
            ResponseReason = value.responseReason,
            AuthRspnReason = value.authRspnReason,
            AdditionalResponseInformation = value.additionalResponseInformation,
            IssuerReferenceData = value.issuerReferenceData
        };

    /// <summary>
    /// Null or empty values skip the setter entirely, leaving the native field as it was.
    /// </summary>
    private static void ApplyString(string value, Func<string, bool> setter, string field)
    {
        if (!string.IsNullOrEmpty(value))
            Ensure(setter(value), field);
    }

    private static void ApplyCode<T>(T value, Func<string, bool> setter, string field) where T : struct
    {
        var protocol = FinancialProtocolCode.ToProtocol(value);
        if (protocol.Length > 0)
            Ensure(setter(protocol), field);
    }

    private static void Ensure(bool result, string operation)
    {
        if (!result)
            throw new InvalidOperationException("Native Abort operation failed: " + operation + ".");
    }
}
