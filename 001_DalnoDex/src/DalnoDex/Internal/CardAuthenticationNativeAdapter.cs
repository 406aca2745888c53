/*
 * Builds and configures one native card-authentication object from a CardAcquisitionParam, then
 * exposes the calls that pick a terminal, start the exchange and read back its identifier. The
 * constructor creates the safe handle, then sends the shared retailer and financial fields
 * followed by the card-specific ones through native setters. Ensure turns any false return into an
 * InvalidOperationException naming the field, and the constructor destroys the native object
 * before rethrowing. NativeCallbacks uses the card-acquisition callback types and converts each
 * native result to CardAcquisitionResult before the caller's delegate runs.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DalnoDex.Internal
{
	internal sealed class CardAuthenticationNativeAdapter : IDisposable
	{
		/// <summary>
		/// onError passes through unchanged; onResult is wrapped so ToPublicResult runs before the
		/// caller's delegate sees the result.
		/// </summary>
		internal static CardAcquisitionNativeCallbacks NativeCallbacks(CardAcquisitionNativeErrorCallback onError, Action<CardAcquisitionResult> onResult) => new CardAcquisitionNativeCallbacks
		{
			onError = onError,
			onResult = value => onResult(ToPublicResult(value))
		};

		/// <summary>
		/// Owns the native object for the adapter's lifetime; all setters and exchange calls use
		/// it, and Dispose releases it.
		/// </summary>
		private readonly CardAuthenticationSafeHandle _handle;

		internal CardAuthenticationNativeAdapter(CardAcquisitionParam param)
		{
			_handle = CardAuthenticationSafeHandle.Create();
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
		/// Each terminal-selection call forwards to the native method and throws through Ensure,
		/// labelled with the method name, when it returns false.
		/// </summary>
		internal void Terminal(string value) => Ensure(CardAuthenticationNativeMethods.Terminal(_handle, value), "Terminal");
		internal void ServiceDestination(string value) => Ensure(CardAuthenticationNativeMethods.ServiceDestination(_handle, value), "ServiceDestination");
		internal void ServiceDestination(string serviceId, string serialNumber) => Ensure(CardAuthenticationNativeMethods.ServiceDestination(_handle, serviceId, serialNumber), "ServiceDestination");
		internal void TerminalOnLan(string ip, string port) => Ensure(CardAuthenticationNativeMethods.TerminalOnLan(_handle, ip, port), "TerminalOnLan");
		internal void TerminalOnUsb(string value) => Ensure(CardAuthenticationNativeMethods.TerminalOnUsb(_handle, value), "TerminalOnUsb");
		internal void TerminalOnUart(string value) => Ensure(CardAuthenticationNativeMethods.TerminalOnUart(_handle, value), "TerminalOnUart");
		/// <summary>
		/// Start hands back the native success flag rather than throwing, so callers must check it.
		/// </summary>
		internal bool Start(CardAcquisitionNativeCallbacks callbacks) => CardAuthenticationNativeMethods.StartAsyncExchange(_handle, callbacks);

		internal string GetExchangeIdentification()
		{
			// The native call writes the identifier into this buffer, which starts with room for
			// 256 characters.
			var buffer = new StringBuilder(256);
			Ensure(CardAuthenticationNativeMethods.GetExchangeIdentification(_handle, buffer), "ExchangeIdentification");
			return buffer.ToString();
		}

		/// <summary>
		/// Repeated Dispose calls are harmless; the safe handle destroys the native object at most
		/// once.
		/// </summary>
		public void Dispose() => _handle.Dispose();

		private void Apply(CardAcquisitionParam param)
		{
			// Shared financial fields are applied before the card fields, so setters run in a
			// fixed order and the first failure stops all later ones.
			ApplyFinancial(param);
			// The transaction reference is sent unconditionally, even when null or empty, unlike
			// the optional card fields below.
			Ensure(CardAuthenticationNativeMethods.SetTransactionReference(_handle, param.TransactionReference), "TransactionReference");
			// Expiry date, PAN and CVV are optional: blank values are skipped by ApplyString.
			ApplyString(param.ExpiryDate, x => CardAuthenticationNativeMethods.SetExpiryDate(_handle, x), "ExpiryDate");
			ApplyString(param.Pan, x => CardAuthenticationNativeMethods.SetPan(_handle, x), "Pan");
			ApplyString(param.Cvv, x => CardAuthenticationNativeMethods.SetCvv2(_handle, x), "Cvv");
		}

		private void ApplyRetailer(BaseRetailerParam param)
		{
			ApplyString(param.CashierIdentification, x => CardAuthenticationNativeMethods.SetCashierIdentification(_handle, x), "CashierIdentification");
			// The run-in-background flag is always sent, even when false.
			Ensure(CardAuthenticationNativeMethods.SetRunInBackground(_handle, param.RunInBackground), "RunInBackground");
		}

		private void ApplyFinancial(BaseFinancialParam param)
		{
			ApplyRetailer(param);
			// The bool selects the VAT or fees setter and the label Ensure reports.
			ApplyDetailedAmounts(param.ValueAddedTax, true);
			ApplyDetailedAmounts(param.Fees, false);
			ApplyString(param.AdditionalSaleData, x => CardAuthenticationNativeMethods.SetAdditionalSaleData(_handle, x), "AdditionalSaleData");
			ApplyString(param.AdditionalSaleData1, x => CardAuthenticationNativeMethods.SetAdditionalSaleData1(_handle, x), "AdditionalSaleData1");
			ApplyString(param.AdditionalSaleData2, x => CardAuthenticationNativeMethods.SetAdditionalSaleData2(_handle, x), "AdditionalSaleData2");
			ApplyString(param.CardBrand, x => CardAuthenticationNativeMethods.SetCardBrand(_handle, x), "CardBrand");
			ApplyCode(param.CardDataEntryMode, x => CardAuthenticationNativeMethods.SetCardDataEntryMode(_handle, x), "CardDataEntryMode");
			// Boolean flags are always sent; string and code fields are skipped when blank.
			Ensure(CardAuthenticationNativeMethods.SetForceOnlineFlag(_handle, param.ForceOnlineFlag), "ForceOnlineFlag");
			Ensure(CardAuthenticationNativeMethods.SetPartialApproval(_handle, param.PartialApproval), "PartialApproval");
			ApplyReceiptConstruct(param.ReceiptConstruct);
			ApplyMobilePhone(param.MobilePhone);
			ApplyString(param.EmailAddress, x => CardAuthenticationNativeMethods.SetEmailAddress(_handle, x), "EmailAddress");
			ApplyString(param.MerchantIdentification, x => CardAuthenticationNativeMethods.SetMerchantIdentification(_handle, x), "MerchantIdentification");
			ApplyString(param.MerchantIdentificationName, x => CardAuthenticationNativeMethods.SetMerchantIdentificationName(_handle, x), "MerchantIdentificationName");
			ApplyString(param.PoiIdentificationId, x => CardAuthenticationNativeMethods.SetPoiIdentificationId(_handle, x), "PoiIdentificationId");
			ApplyString(param.TokenIdentification, x => CardAuthenticationNativeMethods.SetTokenIdentification(_handle, x), "TokenIdentification");
			Ensure(CardAuthenticationNativeMethods.SetRequiredESignFlag(_handle, param.RequiredESignFlag), "RequiredESignFlag");
			ApplyCode(param.AttendanceContext, x => CardAuthenticationNativeMethods.SetAttendanceContext(_handle, x), "AttendanceContext");
		}

		private void ApplyDetailedAmounts(IReadOnlyList<DetailedAmount> source, bool tax)
		{
			// An empty list makes no native call; otherwise each amount becomes a native struct
			// and the array goes over with its length.
			if (source.Count == 0) return;
			var native = new FinancialNativeDetailedAmount[source.Count];
			for (var index = 0; index < native.Length; index++)
				native[index] = new FinancialNativeDetailedAmount { amount = source[index].Amount, label = source[index].Label };
			Ensure(tax ? CardAuthenticationNativeMethods.SetValueAddedTax(_handle, native, native.Length) : CardAuthenticationNativeMethods.SetFees(_handle, native, native.Length), tax ? "ValueAddedTax" : "Fees");
		}

		private void ApplyReceiptConstruct(IReadOnlyList<MsgDisplayCapabilities> source)
		{
			if (source.Count == 0) return;
			var native = new FinancialNativeReceiptCapability[source.Count];
			for (var index = 0; index < native.Length; index++)
			{
				// Checked casts make a LineWidth or NumberOfLines outside the int range throw
				// OverflowException, which the constructor catches to dispose the handle before
				// rethrowing.
				native[index] = new FinancialNativeReceiptCapability
				{
					destination = ActionMessageProtocolCode.ToProtocol(source[index].Destination),
					availableFormat = FinancialProtocolCode.ToProtocol(source[index].AvailableFormat),
					lineWidth = checked((int)source[index].LineWidth),
					numberOfLines = checked((int)source[index].NumberOfLines),
					availableLanguage = source[index].AvailableLanguage
				};
			}
			Ensure(CardAuthenticationNativeMethods.SetReceiptConstruct(_handle, native, native.Length), "ReceiptConstruct");
		}

		private void ApplyMobilePhone(IReadOnlyList<string> source)
		{
			if (source.Count == 0) return;
			var native = new FinancialNativeMobilePhone[source.Count];
			for (var index = 0; index < native.Length; index++)
				native[index] = new FinancialNativeMobilePhone { phoneNo = source[index] };
			Ensure(CardAuthenticationNativeMethods.SetMobilePhone(_handle, native, native.Length), "MobilePhone");
		}

		private void ApplySaleItems(IReadOnlyList<RetailerSaleItem> source)
		{
			if (source.Count == 0) return;
			var native = new FinancialNativeSaleItem[source.Count];
			for (var index = 0; index < native.Length; index++)
			{
				var item = source[index];
				native[index] = new FinancialNativeSaleItem
				{
					productAmount = item.ProductAmount,
					productCode = item.ProductCode,
					productDescription = item.ProductDescription,
					productQuantity = item.ProductQuantity,
					taxType = item.TaxType,
					unitOfMeasure = FinancialProtocolCode.ToProtocol(item.UnitOfMeasure),
					unitPrice = item.UnitPrice,
					valueAddedTax = item.ValueAddedTax
				};
			}
			Ensure(CardAuthenticationNativeMethods.SetSaleItems(_handle, native, native.Length), "SaleItems");
		}

		/// <summary>
		/// Copies the native result field by field, mapping only the response code through
		/// ResponseCodeMapper; the transaction reference is carried back alongside the identifiers
		/// and merchant data.
		/// </summary>
		private static CardAcquisitionResult ToPublicResult(CardAcquisitionNativeResult value) => new CardAcquisitionResult
		{
			ExchangeIdentification = value.exchangeIdentification,
			CashierIdentification = value.cashierIdentification,
			RecipientPartyIdentification = value.recipientPartyIdentification,
			Response = ResponseCodeMapper.FromProtocol(value.response),
			ResponseReason = value.responseReason,
			AuthRspnReason = value.authRspnReason,
			AdditionalResponseInformation = value.additionalResponseInformation,
			IssuerReferenceData = value.issuerReferenceData,
			TransactionReference = value.transactionReference,
			MerchantIdentification = value.merchantIdentification,
			MerchantIdentificationName = value.merchantIdentificationName,
			PoiIdentificationId = value.poiIdentificationId,
			MaskedPAN = value.maskedPAN,
			TransactionDateTime = value.transactionDateTime,
			CardBrand = value.cardBrand,
			PoiTransactionIdentification = value.poiTransactionIdentification
		};

		private static IReadOnlyList<PrintReceipt> MapReceipts(FinancialNativePrintReceipt[] source, int count)
		{
			var result = new List<PrintReceipt>();
			for (var index = 0; index < Math.Min(Math.Max(count, 0), source == null ? 0 : source.Length); index++)
				result.Add(new PrintReceipt(source[index].documentQualifier, source[index].format, source[index].messageContent));
			return result.AsReadOnly();
		}

		private static IReadOnlyList<DetailedAmount> MapAmounts(FinancialNativeDetailedAmount[] source, int count)
		{
			var result = new List<DetailedAmount>();
			for (var index = 0; index < Math.Min(Math.Max(count, 0), source == null ? 0 : source.Length); index++)
				result.Add(new DetailedAmount(source[index].amount, source[index].label));
			return result.AsReadOnly();
		}

		/// <summary>
		/// Null or empty strings skip the setter, so optional fields left unset never reach native
		/// code.
		/// </summary>
		private static void ApplyString(string value, Func<string, bool> setter, string field)
		{
			if (!string.IsNullOrEmpty(value)) Ensure(setter(value), field);
		}

		/// <summary>
		/// The setter runs only when the protocol text is non-empty, so a value with no protocol
		/// code is not sent.
		/// </summary>
		private static void ApplyCode<T>(T value, Func<string, bool> setter, string field) where T : struct
		{
			var text = FinancialProtocolCode.ToProtocol(value);
			if (text.Length > 0) Ensure(setter(text), field);
		}

		/// <summary>
		/// Converts a false native return into an InvalidOperationException naming the field, e.g.
		/// Native CardAuthentication operation failed: Pan.
		/// </summary>
		private static void Ensure(bool result, string operation)
		{
			if (!result) throw new InvalidOperationException("Native CardAuthentication operation failed: " + operation + ".");
		}
	}
}
