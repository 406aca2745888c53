/*
 * Wraps one native display object. The constructor creates it, sends the cashier identification
 * when present, always sends the run-in-background flag, and converts the display contents into
 * native action-message structs handed over in one call. Any failed step throws through Ensure,
 * and the catch destroys the native object before rethrowing. Afterwards the caller picks a
 * terminal, starts the exchange and may read its identifier, and Dispose releases the native
 * object.
 */
using System;
using System.Globalization;
using System.Text;

namespace DalnoDex.Internal
{
	internal sealed class DisplayNativeAdapter : IDisposable
	{
		private readonly DisplaySafeHandle _handle;

		internal DisplayNativeAdapter(DisplayParam param)
		{
			_handle = DisplaySafeHandle.Create();
			try
			{
				// A null or empty cashier identification is not sent at all.
				if (!string.IsNullOrEmpty(param.CashierIdentification))
					Ensure(DisplayNativeMethods.SetCashierIdentification(_handle, param.CashierIdentification), "CashierIdentification");
				Ensure(DisplayNativeMethods.SetRunInBackground(_handle, param.RunInBackground), "RunInBackground");
				// With no display contents no native call is made.
				if (param.DisplayContents.Count > 0)
				{
					var actionMessages = new DisplayNativeActionMessage[5];
					for (var index = 0; index < param.DisplayContents.Count; index++)
					{
						var content = param.DisplayContents[index];
						// MinimumDisplayTime is formatted with the invariant culture so the text
						// sent to native code does not depend on the machine's locale.
						actionMessages[index] = new DisplayNativeActionMessage
						{
							Format = ActionMessageProtocolCode.ToProtocol(content.Format),
							MessageDestination = ActionMessageProtocolCode.ToProtocol(content.MessageDestination),
							MinimumDisplayTime = content.MinimumDisplayTime.ToString(CultureInfo.InvariantCulture),
							MessageContent = content.MessageContent,
							ResponseRequiredFlag = content.ResponseRequiredFlag
						};
					}
					Ensure(DisplayNativeMethods.SetDisplayContents(_handle, actionMessages, param.DisplayContents.Count), "DisplayContents");
				}
			}
			catch
			{
				_handle.Dispose();
				throw;
			}
		}

		internal void Terminal(string serialNumber) => Ensure(DisplayNativeMethods.Terminal(_handle, serialNumber), "Terminal");
		internal void ServiceDestination(string serviceId) => Ensure(DisplayNativeMethods.ServiceDestination(_handle, serviceId), "ServiceDestination");
		internal void ServiceDestination(string serviceId, string serialNumber) => Ensure(DisplayNativeMethods.ServiceDestination(_handle, serviceId, serialNumber), "ServiceDestination");
		internal void TerminalOnLan(string ip, string port) => Ensure(DisplayNativeMethods.TerminalOnLan(_handle, ip, port), "TerminalOnLan");
		internal void TerminalOnUsb(string serialPort) => Ensure(DisplayNativeMethods.TerminalOnUsb(_handle, serialPort), "TerminalOnUsb");
		internal void TerminalOnUart(string serialPort) => Ensure(DisplayNativeMethods.TerminalOnUart(_handle, serialPort), "TerminalOnUart");
		/// <summary>
		/// Start returns the native success flag instead of throwing; callers must check it.
		/// </summary>
		internal bool Start(DisplayCallbacks callbacks) => DisplayNativeMethods.StartAsyncExchange(_handle, callbacks);

		internal string GetExchangeIdentification()
		{
			var buffer = new StringBuilder(256);
			Ensure(DisplayNativeMethods.GetExchangeIdentification(_handle, buffer), "ExchangeIdentification");
			return buffer.ToString();
		}

		public void Dispose() => _handle.Dispose();

		/// <summary>
		/// Turns a false native return into an InvalidOperationException naming the failed step.
		/// </summary>
		private static void Ensure(bool result, string operation)
		{
			if (!result) throw new InvalidOperationException("Native display operation failed: " + operation + ".");
		}
	}
}
