/*
 * Builds and configures one native balance-inquiry object from a BalanceInquiryParam, then exposes
 * the calls that pick a terminal, start the exchange and read back its identifier. The constructor
 * creates the safe handle first and then pushes each populated parameter through a native setter.
 * Ensure turns any false return into an InvalidOperationException naming the field, and the
 * constructor disposes the handle before rethrowing so the half-built native object is destroyed.
 * NativeCallbacks adapts the caller's result delegate so that native result structures are
 * converted to the public BalanceInquiryResult before the caller sees them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;

namespace DalnoDex.Internal
{
	internal sealed class BalanceInquiryNativeAdapter : IDisposable
	{
		/// <summary>
		/// onError is passed straight through, while onResult is wrapped in a lambda that runs
		/// ToPublicResult first, so the caller's delegate only receives the mapped public type.
		/// </summary>
		internal static BalanceInquiryNativeCallbacks NativeCallbacks(BalanceInquiryNativeErrorCallback onError, Action<BalanceInquiryResult> onResult) => new BalanceInquiryNativeCallbacks
		{
			onError = onError,
			onResult = value => onResult(ToPublicResult(value))
		};

		/// <summary>
		/// Owns the native object for the adapter's lifetime; every setter and exchange call goes
		/// through it, and Dispose releases it.
		/// </summary>
		private readonly BalanceInquirySafeHandle _handle;

		internal BalanceInquiryNativeAdapter(BalanceInquiryParam param)
		{
			_handle = BalanceInquirySafeHandle.Create();
			// Apply throws at the first failing setter, for example after CashierIdentification
			// was set but before Fees, and the catch destroys the partly configured native object
			// before the exception reaches the caller.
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
		/// Each terminal-selection call forwards to its native method and throws through Ensure
		/// when that returns false, labelled with the method name.
		/// </summary>
		internal void Terminal(string value) => Ensure(BalanceInquiryNativeMethods.Terminal(_handle, value), "Terminal");
		internal void ServiceDestination(string value) => Ensure(BalanceInquiryNativeMethods.ServiceDestination(_handle, value), "ServiceDestination");
		internal void ServiceDestination(string serviceId, string serialNumber) => Ensure(BalanceInquiryNativeMethods.ServiceDestination(_handle, serviceId, serialNumber), "ServiceDestination");
		internal void TerminalOnLan(string ip, string port) => Ensure(BalanceInquiryNativeMethods.TerminalOnLan(_handle, ip, port), "TerminalOnLan");
		internal void TerminalOnUsb(string value) => Ensure(BalanceInquiryNativeMethods.TerminalOnUsb(_handle, value), "TerminalOnUsb");
		internal void TerminalOnUart(string value) => Ensure(BalanceInquiryNativeMethods.TerminalOnUart(_handle, value), "TerminalOnUart");
		/// <summary>
		/// Unlike the setters, Start returns the native success flag instead of throwing, so the
		/// caller has to check it.
		/// </summary>
		internal bool Start(BalanceInquiryNativeCallbacks callbacks) => BalanceInquiryNativeMethods.StartAsyncExchange(_handle, callbacks);

		internal string GetExchangeIdentification()
		{
			// The native call writes the identifier into this buffer, which starts with a capacity
			// of 256 characters; the returned string is whatever it filled in.
			var buffer = new StringBuilder(256);
			Ensure(BalanceInquiryNativeMethods.GetExchangeIdentification(_handle, buffer), "ExchangeIdentification");
			return buffer.ToString();
		}

		/// <summary>
		/// SafeHandle makes repeated Dispose calls harmless and destroys the native object at most
		/// once.
		/// </summary>
		public void Dispose() => _handle.Dispose();

		private void Apply(BalanceInquiryParam param)
		{
			// Financial fields go first, and they begin with the retailer fields, so the setters
			// always run in the same order and the first failure stops the rest.
			ApplyFinancial(param);
			// Account type is sent only when its protocol code is non-empty; see ApplyCode.
			ApplyString(param.AccountReference, x => BalanceInquiryNativeMethods.SetAccountReference(_handle, x), "AccountReference");
			ApplyCode(param.AccountType, x => BalanceInquiryNativeMethods.SetAccountType(_handle, x), "AccountType");
		}

		private void ApplyRetailer(BaseRetailerParam param)
		{
			ApplyString(param.CashierIdentification, x => BalanceInquiryNativeMethods.SetCashierIdentification(_handle, x), "CashierIdentification");
			// The run-in-background flag is always sent, even when false, whereas the cashier
			// identification is skipped when blank.
			Ensure(BalanceInquiryNativeMethods.SetRunInBackground(_handle, param.RunInBackground), "RunInBackground");
		}

		private void ApplyFinancial(BaseFinancialParam param)
		{
			ApplyRetailer(param);
			// One helper fills both VAT and fees; the bool picks the native setter and the label
			// Ensure reports.
			ApplyDetailedAmounts(param.ValueAddedTax, true);
			ApplyDetailedAmounts(param.Fees, false);
			ApplyString(param.AdditionalSaleData, x => BalanceInquiryNativeMethods.SetAdditionalSaleData(_handle, x), "AdditionalSaleData");
			ApplyString(param.AdditionalSaleData1, x => BalanceInquiryNativeMethods.SetAdditionalSaleData1(_handle, x), "AdditionalSaleData1");
			ApplyString(param.AdditionalSaleData2, x => BalanceInquiryNativeMethods.SetAdditionalSaleData2(_handle, x), "AdditionalSaleData2");
			ApplyString(param.CardBrand, x => BalanceInquiryNativeMethods.SetCardBrand(_handle, x), "CardBrand");
			ApplyCode(param.CardDataEntryMode, x => BalanceInquiryNativeMethods.SetCardDataEntryMode(_handle, x), "CardDataEntryMode");
			// Boolean flags such as this one are always sent, unlike string and code fields, which
			// ApplyString and ApplyCode skip when blank.
			Ensure(BalanceInquiryNativeMethods.SetForceOnlineFlag(_handle, param.ForceOnlineFlag), "ForceOnlineFlag");
			Ensure(BalanceInquiryNativeMethods.SetPartialApproval(_handle, param.PartialApproval), "PartialApproval");
			ApplyReceiptConstruct(param.ReceiptConstruct);
			ApplyMobilePhone(param.MobilePhone);
			ApplyString(param.EmailAddress, x => BalanceInquiryNativeMethods.SetEmailAddress(_handle, x), "EmailAddress");
			ApplyString(param.MerchantIdentification, x => BalanceInquiryNativeMethods.SetMerchantIdentification(_handle, x), "MerchantIdentification");
			ApplyString(param.MerchantIdentificationName, x => BalanceInquiryNativeMethods.SetMerchantIdentificationName(_handle, x), "MerchantIdentificationName");
			ApplyString(param.PoiIdentificationId, x => BalanceInquiryNativeMethods.SetPoiIdentificationId(_handle, x), "PoiIdentificationId");
			ApplyString(param.TokenIdentification, x => BalanceInquiryNativeMethods.SetTokenIdentification(_handle, x), "TokenIdentification");
			Ensure(BalanceInquiryNativeMethods.SetRequiredESignFlag(_handle, param.RequiredESignFlag), "RequiredESignFlag");
			ApplyCode(param.AttendanceContext, x => BalanceInquiryNativeMethods.SetAttendanceContext(_handle, x), "AttendanceContext");
		}

		private void ApplyDetailedAmounts(IReadOnlyList<DetailedAmount> source, bool tax)
		{
			// An empty list makes no native call; otherwise each DetailedAmount is copied into a
			// native struct and the array is sent with its length, e.g. two entries give a
			// two-element array and a count of 2.
			if (source.Count == 0) return;
			var native = new FinancialNativeDetailedAmount[source.Count];
			for (var index = 0; index < native.Length; index++)
				native[index] = new FinancialNativeDetailedAmount { amount = source[index].Amount, label = source[index].Label };
			Ensure(tax ? BalanceInquiryNativeMethods.SetValueAddedTax(_handle, native, native.Length) : BalanceInquiryNativeMethods.SetFees(_handle, native, native.Length), tax ? "ValueAddedTax" : "Fees");
		}

		private void ApplyReceiptConstruct(IReadOnlyList<MsgDisplayCapabilities> source)
		{
			if (source.Count == 0) return;
			var native = new FinancialNativeReceiptCapability[source.Count];
			for (var index = 0; index < native.Length; index++)
			{
				// LineWidth and NumberOfLines are narrowed with checked casts, so a value outside
				// the int range throws OverflowException instead of wrapping; the constructor then
				// disposes the handle and rethrows.
				native[index] = new FinancialNativeReceiptCapability
				{
					destination = ActionMessageProtocolCode.ToProtocol(source[index].Destination),
					availableFormat = FinancialProtocolCode.ToProtocol(source[index].AvailableFormat),
					lineWidth = checked((int)source[index].LineWidth),
					numberOfLines = checked((int)source[index].NumberOfLines),
					availableLanguage = source[index].AvailableLanguage
				};
			}
			Ensure(BalanceInquiryNativeMethods.SetReceiptConstruct(_handle, native, native.Length), "ReceiptConstruct");
		}

		private void ApplyMobilePhone(IReadOnlyList<string> source)
		{
			if (source.Count == 0) return;
			var native = new FinancialNativeMobilePhone[source.Count];
			for (var index = 0; index < native.Length; index++)
				native[index] = new FinancialNativeMobilePhone { phoneNo = source[index] };
			Ensure(BalanceInquiryNativeMethods.SetMobilePhone(_handle, native, native.Length), "MobilePhone");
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
			Ensure(BalanceInquiryNativeMethods.SetSaleItems(_handle, native, native.Length), "SaleItems");
		}

		/// <summary>
		/// Copies the native result field by field: the response code goes through
		/// ResponseCodeMapper, the currency text is parsed into ISO4217ActiveCurrency, and the
		/// native currentBalance becomes TotalAmount. Receipts, fees and VAT are set to empty
		/// read-only lists, so callers get collections rather than null.
		/// </summary>
		private static BalanceInquiryResult ToPublicResult(BalanceInquiryNativeResult value) => new BalanceInquiryResult
		{
			ExchangeIdentification = value.exchangeIdentification,
			CashierIdentification = value.cashierIdentification,
			RecipientPartyIdentification = value.recipientPartyIdentification,
			Response = ResponseCodeMapper.FromProtocol(value.response),
			ResponseReason = value.responseReason,
			AuthRspnReason = value.authRspnReason,
			AdditionalResponseInformation = value.additionalResponseInformation,
			IssuerReferenceData = value.issuerReferenceData,
			TransactionDateTime = value.transactionDateTime,
			TotalAmount = value.currentBalance,
			Currency = FinancialProtocolCode.FromProtocol<ISO4217ActiveCurrency>(value.currency),
			PoiTransactionIdentification = value.poiTransactionIdentification,
			MerchantIdentification = value.merchantIdentification,
			MerchantIdentificationName = value.merchantIdentificationName,
			PoiIdentificationId = value.poiIdentificationId,
			MaskedPAN = value.maskedPAN,
			CardBrand = value.cardBrand,
			PrintReceipts = new List<PrintReceipt>().AsReadOnly(),
			Fees = new List<DetailedAmount>().AsReadOnly(),
			ValueAddedTax = new List<DetailedAmount>().AsReadOnly(),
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
		/// Null or empty strings skip the setter, so an unset optional field never reaches native
		/// code and cannot make construction fail.
		/// </summary>
		private static void ApplyString(string value, Func<string, bool> setter, string field)
		{
			if (!string.IsNullOrEmpty(value)) Ensure(setter(value), field);
		}

		/// <summary>
		/// Converts the value to its protocol text and calls the setter only when that text is
		/// non-empty, so a value with no protocol code is simply not sent.
		/// </summary>
		private static void ApplyCode<T>(T value, Func<string, bool> setter, string field) where T : struct
		{
			var text = FinancialProtocolCode.ToProtocol(value);
			if (text.Length > 0) Ensure(setter(text), field);
		}

		/// <summary>
		/// Every native call reports success as a bool; false becomes an InvalidOperationException
		/// whose message names the field, e.g. a failed SetCardBrand gives Native BalanceInquiry
		/// operation failed: CardBrand.
		/// </summary>
		private static void Ensure(bool result, string operation)
		{
			if (!result) throw new InvalidOperationException("Native BalanceInquiry operation failed: " + operation + ".");
		}
	}
}
