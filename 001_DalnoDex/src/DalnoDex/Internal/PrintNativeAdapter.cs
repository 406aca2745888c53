/*
 * Builds a native print job from a PrintParam and drives it through a safe handle. The constructor
 * sets the cashier id when present, always sets the background flag, and loads the content as HTML
 * or ESC commands depending on the format. If any of these steps fails, the handle is released.
 * Target selection, Start and the exchange identification follow the same pattern as the other
 * native adapters.
 */
using System;

namespace DalnoDex.Internal
{
    internal sealed class PrintNativeAdapter : IDisposable
    {
        private readonly PrintSafeHandle _handle;

        internal PrintNativeAdapter(PrintParam param)
        {
            _handle = PrintSafeHandle.Create();
            try
            {
                // An empty or null cashier id is skipped, not sent as an empty string.
                if (!string.IsNullOrEmpty(param.CashierIdentification))
                {
                    Ensure(PrintNativeMethods.SetCashierIdentification(_handle, param.CashierIdentification), "CashierIdentification");
                }
                Ensure(PrintNativeMethods.SetRunInBackground(_handle, param.RunInBackground), "RunInBackground");

                // Only the Html and Esc formats load the content; for any other format, no content
                // setter is called.
                if (param.Format == PrintContentFormat.Html)
                {
                    Ensure(PrintNativeMethods.SetHtml(_handle, param.Content), "Content");
                }
                else if (param.Format == PrintContentFormat.Esc)
                {
                    Ensure(PrintNativeMethods.SetEscCommand(_handle, param.Content), "Content");
                }
            }
            catch
            {
                _handle.Dispose();
                throw;
            }
        }

        internal void Terminal(string serialNumber) { Ensure(PrintNativeMethods.Terminal(_handle, serialNumber), "Terminal"); }
        internal void ServiceDestination(string serviceId) { Ensure(PrintNativeMethods.ServiceDestination(_handle, serviceId), "ServiceDestination"); }
        internal void ServiceDestination(string serviceId, string serialNumber) { Ensure(PrintNativeMethods.ServiceDestination(_handle, serviceId, serialNumber), "ServiceDestination"); }
        internal void TerminalOnLan(string ip, string port) { Ensure(PrintNativeMethods.TerminalOnLan(_handle, ip, port), "TerminalOnLan"); }
        internal void TerminalOnUsb(string serialPort) { Ensure(PrintNativeMethods.TerminalOnUsb(_handle, serialPort), "TerminalOnUsb"); }
        internal void TerminalOnUart(string serialPort) { Ensure(PrintNativeMethods.TerminalOnUart(_handle, serialPort), "TerminalOnUart"); }
        /// <summary>
        /// A false return from the native start is passed back as-is, not thrown.
        /// </summary>
        internal bool Start(PrintCallbacks callbacks) { return PrintNativeMethods.StartAsyncExchange(_handle, callbacks); }
        internal string GetExchangeIdentification()
        {
            // The native call fills a 256-character buffer, and its contents are returned as the
            // identification.
            var value = new System.Text.StringBuilder(256);
            Ensure(PrintNativeMethods.GetExchangeIdentification(_handle, value), "ExchangeIdentification");
            return value.ToString();
        }

        public void Dispose() { _handle.Dispose(); }

        private static void Ensure(bool result, string operation)
        {
            if (!result) { throw new InvalidOperationException("Native print operation failed: " + operation + "."); }
        }
    }
}
