/*
 * Wraps one native payment object and fills it from a PaymentParam. The constructor creates the
 * handle and runs Apply, which calls native setters one after another. Scalar strings and codes
 * are sent only when they are non-empty. Lists (tax amounts, fees, receipt capabilities, phone
 * numbers and sale items) are copied into fixed ten-slot native arrays, with the real count passed
 * alongside. Every false native return becomes an InvalidOperationException. After configuration,
 * callers choose a transport through the wrapper methods and call Start with a PaymentCallbacks
 * set; Dispose destroys the native object.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DalnoDex.Internal
{
    internal sealed class PaymentNativeAdapter : IDisposable
    {
        /// <summary>
        /// A failure in any setter disposes the handle before rethrowing, so a failed construction
        /// leaks no native object.
        /// </summary>
        internal PaymentNativeAdapter(PaymentParam param)
        {
            _handle = PaymentSafeHandle.Create();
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

        // Configuration wrappers
        internal void Terminal(string value)
        {
            // Each transport wrapper forwards its arguments to the native object and throws,
            // naming the operation, on a false return.
            Ensure(PaymentNativeMethods.Terminal(_handle, value), "Terminal");
        }

        internal void ServiceDestination(string value)
        {
            Ensure(PaymentNativeMethods.ServiceDestination(_handle, value), "ServiceDestination");
        }

        internal void ServiceDestination(string serviceId, string serialNumber)
        {
            Ensure(PaymentNativeMethods.ServiceDestination(_handle, serviceId, serialNumber), "ServiceDestination");
        }

        internal void TerminalOnLan(string ip, string port)
        {
            Ensure(PaymentNativeMethods.TerminalOnLan(_handle, ip, port), "TerminalOnLan");
        }

        internal void TerminalOnUsb(string value)
        {
            Ensure(PaymentNativeMethods.TerminalOnUsb(_handle, value), "TerminalOnUsb");
        }

        internal void TerminalOnUart(string value)
        {
            Ensure(PaymentNativeMethods.TerminalOnUart(_handle, value), "TerminalOnUart");
        }

        // Runtime
        internal bool Start(PaymentCallbacks callbacks)
        {
            // The native start result is returned directly, so the caller must check the bool.
            return PaymentNativeMethods.Start(_handle, callbacks);
        }

        internal string GetExchangeIdentification()
        {
            // The builder's 256-character capacity is the buffer the native call writes the
            // exchange identification into.
            var builder = new StringBuilder(256);
            Ensure(PaymentNativeMethods.GetExchangeIdentification(_handle, builder), "ExchangeIdentification");
            return builder.ToString();
        }

        public void Dispose()
        {
            _handle.Dispose();
        }

        private void Apply(PaymentParam param)
        {
            // The cashier and background fields are set here directly, as in ApplyRetailer in the
            // other adapters. Setters then run in this fixed order, and the first one that fails
            // stops the rest.
            ApplyString(param.CashierIdentification, value =>
                PaymentNativeMethods.SetCashierIdentification(_handle, value),
                "CashierIdentification");
            Ensure(PaymentNativeMethods.SetRunInBackground(_handle, param.RunInBackground), "RunInBackground");
            // The same helper serves tax and fees; the flag chooses both the native setter and the
            // operation name used in any error.
            ApplyDetailedAmounts(param.ValueAddedTax, tax: true);
            ApplyDetailedAmounts(param.Fees, tax: false);
            ApplyString(param.AdditionalSaleData, value =>
                PaymentNativeMethods.SetAdditionalSaleData(_handle, value),
                "AdditionalSaleData");
            ApplyString(param.AdditionalSaleData1, value =>
                PaymentNativeMethods.SetAdditionalSaleData1(_handle, value),
                "AdditionalSaleData1");
            ApplyString(param.AdditionalSaleData2, value =>
                PaymentNativeMethods.SetAdditionalSaleData2(_handle, value),
                "AdditionalSaleData2");
            ApplyString(param.CardBrand, value =>
                PaymentNativeMethods.SetCardBrand(_handle, value),
                "CardBrand");
            // Codes go through FinancialProtocolCode.ToProtocol, and an empty protocol string
            // means the field is not sent.
            ApplyCode(param.CardDataEntryMode, value =>
                PaymentNativeMethods.SetCardDataEntryMode(_handle, value),
                "CardDataEntryMode");
            // The boolean flags are always sent, because there is no unset state to skip.
            Ensure(PaymentNativeMethods.SetForceOnlineFlag(_handle, param.ForceOnlineFlag), "ForceOnlineFlag");
            Ensure(PaymentNativeMethods.SetPartialApproval(_handle, param.PartialApproval), "PartialApproval");
            // Both the receipt-capability and phone lists send nothing when empty.
            ApplyReceiptConstruct(param.ReceiptConstruct);
            ApplyMobilePhone(param.MobilePhone);
            ApplyString(param.EmailAddress, value =>
                PaymentNativeMethods.SetEmailAddress(_handle, value),
                "EmailAddress");
            ApplyString(param.MerchantIdentification, value =>
                PaymentNativeMethods.SetMerchantIdentification(_handle, value),
                "MerchantIdentification");
            ApplyString(param.MerchantIdentificationName, value =>
                PaymentNativeMethods.SetMerchantIdentificationName(_handle, value),
                "MerchantIdentificationName");
            ApplyString(param.PoiIdentificationId, value =>
                PaymentNativeMethods.SetPoiIdentificationId(_handle, value),
                "PoiIdentificationId");
            ApplyString(param.TokenIdentification, value =>
                PaymentNativeMethods.SetTokenIdentification(_handle, value),
                "TokenIdentification");
            Ensure(PaymentNativeMethods.SetRequiredESignFlag(_handle, param.RequiredESignFlag), "RequiredESignFlag");
            ApplyCode(param.AttendanceContext, value =>
                PaymentNativeMethods.SetAttendanceContext(_handle, value),
                "AttendanceContext");
            ApplyCode(param.AccountType, value =>
                PaymentNativeMethods.SetAccountType(_handle, value),
                "AccountType");
            ApplyString(param.RequestedAmount, value =>
                PaymentNativeMethods.SetRequestedAmount(_handle, value),
                "RequestedAmount");
            ApplyString(param.TotalAmount, value =>
                PaymentNativeMethods.SetTotalAmount(_handle, value),
                "TotalAmount");
            ApplyString(param.TransactionReference, value =>
                PaymentNativeMethods.SetTransactionReference(_handle, value),
                "TransactionReference");
            ApplyString(param.CashBack, value =>
                PaymentNativeMethods.SetCashBack(_handle, value),
                "CashBack");
            ApplyString(param.Gratuity, value =>
                PaymentNativeMethods.SetGratuity(_handle, value),
                "Gratuity");
            ApplyCode(param.Currency, value =>
                PaymentNativeMethods.SetCurrency(_handle, value),
                "Currency");
            // The sale items are applied before the transaction type and the card data fields.
            // Moving a setter changes which error surfaces first when several fields are rejected.
            ApplySaleItems(param.SaleItems);
            ApplyCode(param.TransactionType, value =>
                PaymentNativeMethods.SetTransactionType(_handle, value),
                "TransactionType");
            ApplyString(param.MaskedPAN, value =>
                PaymentNativeMethods.SetMaskedPan(_handle, value),
                "MaskedPAN");
            ApplyString(param.ExpiryDate, value =>
                PaymentNativeMethods.SetExpiryDate(_handle, value),
                "ExpiryDate");
            ApplyString(param.PostCode, value =>
                PaymentNativeMethods.SetPostCode(_handle, value),
                "PostCode");
            ApplyString(param.AddressLine, value =>
                PaymentNativeMethods.SetAddressLine(_handle, value),
                "AddressLine");
            ApplyString(param.Cvv2, value =>
                PaymentNativeMethods.SetCvv2(_handle, value),
                "Cvv2");
            ApplyString(param.Track1, value =>
                PaymentNativeMethods.SetTrack1(_handle, value),
                "Track1");
            ApplyString(param.Track2, value =>
                PaymentNativeMethods.SetTrack2(_handle, value),
                "Track2");
            ApplyString(param.Track3, value =>
                PaymentNativeMethods.SetTrack3(_handle, value),
                "Track3");
            ApplyString(param.Pan, value =>
                PaymentNativeMethods.SetPan(_handle, value),
                "Pan");
        }

        private static void ApplyString(string value, Func<string, bool> setter, string field)
        {
            // Null or empty strings are skipped, so they never reach the native setter.
            if (!string.IsNullOrEmpty(value))
            {
                Ensure(setter(value), field);
            }
        }

        private static void ApplyCode<T>(T value, Func<string, bool> setter, string field) where T : struct
        {
            // For example, a code whose protocol form is "" is left unset on the native object.
            var protocol = FinancialProtocolCode.ToProtocol(value);
            if (protocol.Length != 0)
            {
                Ensure(setter(protocol), field);
            }
        }

        private void ApplyDetailedAmounts(IReadOnlyList<DetailedAmount> source, bool tax)
        {
            if (source.Count == 0)
            {
                return;
            }
            // The native array always has ten slots and only the first source.Count are filled;
            // the rest stay default. More than ten entries makes the loop throw
            // IndexOutOfRangeException before the native setter is reached.
            var values = new PaymentNativeDetailedAmount[10];
            for (var i = 0; i < source.Count; i++)
            {
                values[i] = new PaymentNativeDetailedAmount
                {
                    Amount = source[i].Amount,
                    Label = source[i].Label
                };
            }
            // The count passed is the list length, not the array length, so with two tax entries
            // the native side receives the ten-slot array and the count 2.
            Ensure(tax
                ? PaymentNativeMethods.SetValueAddedTax(_handle, values, source.Count)
                : PaymentNativeMethods.SetFees(_handle, values, source.Count), tax ? "ValueAddedTax" : "Fees");
        }

        private void ApplyReceiptConstruct(IReadOnlyList<MsgDisplayCapabilities> source)
        {
            if (source.Count == 0)
            {
                return;
            }
            // Ten slots again, with the real count passed separately; an empty list returns before
            // any allocation.
            var values = new PaymentNativeReceiptCapability[10];
            for (var i = 0; i < source.Count; i++)
            {
                // Destination and format are converted to their protocol strings by two different
                // code mappers. Line width, line count and language are copied unchanged.
                values[i] = new PaymentNativeReceiptCapability
                {
                    Destination = ActionMessageProtocolCode.ToProtocol(source[i].Destination),
                    AvailableFormat = FinancialProtocolCode.ToProtocol(source[i].AvailableFormat),
                    LineWidth = source[i].LineWidth,
                    NumberOfLines = source[i].NumberOfLines,
                    AvailableLanguage = source[i].AvailableLanguage
                };
            }
            Ensure(PaymentNativeMethods.SetReceiptConstruct(_handle, values, source.Count), "ReceiptConstruct");
        }

        private void ApplyMobilePhone(IReadOnlyList<string> source)
        {
            if (source.Count == 0)
            {
                return;
            }
            // Each phone number fills one slot of a ten-slot array; the remaining slots stay
            // default.
            var values = new PaymentNativeMobilePhone[10];
            for (var i = 0; i < source.Count; i++)
            {
                values[i] = new PaymentNativeMobilePhone { PhoneNumber = source[i] };
            }
            Ensure(PaymentNativeMethods.SetMobilePhone(_handle, values, source.Count), "MobilePhone");
        }

        private void ApplySaleItems(IReadOnlyList<RetailerSaleItem> source)
        {
            if (source.Count == 0)
            {
                return;
            }
            // Ten slots are filled up to source.Count. The unit of measure is converted to its
            // protocol string, and the other item fields are copied as they are.
            var values = new PaymentNativeSaleItem[10];
            for (var i = 0; i < source.Count; i++)
            {
                var item = source[i];
                values[i] = new PaymentNativeSaleItem
                {
                    ProductAmount = item.ProductAmount,
                    ProductCode = item.ProductCode,
                    ProductDescription = item.ProductDescription,
                    ProductQuantity = item.ProductQuantity,
                    TaxType = item.TaxType,
                    UnitOfMeasure = FinancialProtocolCode.ToProtocol(item.UnitOfMeasure),
                    UnitPrice = item.UnitPrice,
                    ValueAddedTax = item.ValueAddedTax
                };
            }
            // The count sent is the number of items actually copied.
            Ensure(PaymentNativeMethods.SetSaleItems(_handle, values, source.Count), "SaleItems");
        }

        private static void Ensure(bool result, string operation)
        {
            if (!result)
            {
                // The message names only the failing operation, never the value that was sent.
                throw new InvalidOperationException($"Native payment operation failed: {operation}.");
            }
        }

        private readonly PaymentSafeHandle _handle;
    }
}
