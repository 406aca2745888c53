/*
 * Builds a native card-payment reversal request from a ReversalParam and starts it on a terminal.
 * ReversalSafeHandle owns the native object. ReversalNativeAdapter creates that object and pushes
 * every parameter through the native setters inside its constructor, then exposes the destination
 * setters and Start to its caller. Results arrive on native callbacks kept in static fields;
 * ToPublicResult converts them into a ReversalResult and hands it to ReversalExchange, so every
 * adapter shares one callback pair. Any setter that returns false becomes an
 * InvalidOperationException naming the field, and a failure during setup frees the native object
 * before the exception is rethrown.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.Text;

namespace DalnoDex.Internal
{
    /// <summary>
    /// Owns exactly one native reversal object. The base class treats 0 and -1 as invalid, so
    /// ReleaseHandle runs only for a handle that was really set, and the SafeHandle machinery calls
    /// it at most once, whether from Dispose or from finalization.
    /// </summary>
    internal sealed class ReversalSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// The constructor is private, so instances come only from Create and always hold a
        /// non-zero handle; ownsHandle true makes disposal call ReleaseHandle.
        /// </summary>
        private ReversalSafeHandle() : base(ownsHandle: true)
        {
        }

        internal static ReversalSafeHandle Create()
        {
            IntPtr handle = ReversalNativeMethods.Create();
            // A zero pointer means native creation failed; throwing here means no SafeHandle is
            // ever built around it.
            if (handle == IntPtr.Zero)
            {
                throw new InvalidOperationException("Failed to create native Reversal object.");
            }

            // The wrapper is built only after the pointer is known to be valid, and SetHandle then
            // hands ownership to it.
            ReversalSafeHandle safeHandle = new ReversalSafeHandle();
            safeHandle.SetHandle(handle);
            return safeHandle;
        }

        protected override bool ReleaseHandle()
        {
            // The result of Destroy is not checked; returning true tells the runtime that the
            // release succeeded.
            ReversalNativeMethods.Destroy(handle);
            return true;
        }
    }

    internal sealed class ReversalNativeAdapter : IDisposable
    {
        /// <summary>
        /// Builds one callback struct per exchange and converts the native result struct on the
        /// callback thread, so ReversalExchange only ever receives the public ReversalResult type.
        /// Native code keeps function pointers to the delegates after Start returns, so
        /// ReversalExchange keeps the struct until its callback has come.
        /// </summary>
        internal static ReversalNativeCallbacks NativeCallbacks(ReversalNativeErrorCallback onError, Action<ReversalResult> onResult) => new ReversalNativeCallbacks
        {
            onError = onError,
            onResult = value => onResult(ToPublicResult(value))
        };

        /// <summary>
        /// Owned by this adapter alone; it is released by Dispose, or by the constructor when Apply
        /// fails.
        /// </summary>
        private readonly ReversalSafeHandle _handle;

        internal ReversalNativeAdapter(ReversalParam param)
        {
            _handle = ReversalSafeHandle.Create();
            try
            {
                // Apply stops at the first failing setter. That can be an
                // InvalidOperationException from Ensure, or an OverflowException from a checked
                // cast.
                Apply(param);
            }
            catch
            {
                // Frees the partly configured native object, because the caller never receives an
                // adapter it could dispose.
                _handle.Dispose();
                throw;
            }
        }

        /// <summary>
        /// This and the other destination methods below pass the call straight to the native
        /// library and throw InvalidOperationException, named after the method, when it returns
        /// false.
        /// </summary>
        internal void Terminal(String value)
        {
            Ensure(ReversalNativeMethods.Terminal(_handle, value), nameof(Terminal));
        }

        internal void ServiceDestination(String value)
        {
            Ensure(ReversalNativeMethods.ServiceDestination(_handle, value), nameof(ServiceDestination));
        }

        /// <summary>
        /// This overload sends a service id together with a terminal serial number, where the
        /// single-argument overload sends only one string.
        /// </summary>
        internal void ServiceDestination(String serviceId, String serialNumber)
        {
            Ensure(ReversalNativeMethods.ServiceDestination(_handle, serviceId, serialNumber), nameof(ServiceDestination));
        }

        internal void TerminalOnLan(String ip, String port)
        {
            Ensure(ReversalNativeMethods.TerminalOnLan(_handle, ip, port), nameof(TerminalOnLan));
        }

        internal void TerminalOnUsb(String value)
        {
            Ensure(ReversalNativeMethods.TerminalOnUsb(_handle, value), nameof(TerminalOnUsb));
        }

        internal void TerminalOnUart(String value)
        {
            Ensure(ReversalNativeMethods.TerminalOnUart(_handle, value), nameof(TerminalOnUart));
        }

        /// <summary>
        /// Unlike the setters, the native boolean is returned unchecked, so a failed start shows up
        /// as false rather than as an exception.
        /// </summary>
        internal Boolean Start(ReversalNativeCallbacks callbacks)
        {
            return ReversalNativeMethods.StartAsyncExchange(_handle, callbacks);
        }

        internal String GetExchangeIdentification()
        {
            // The capacity of 256 sets the size of the buffer that the marshaller gives the native
            // call to write the identification into.
            StringBuilder value = new StringBuilder(256);
            Ensure(ReversalNativeMethods.GetExchangeIdentification(_handle, value), "ExchangeIdentification");
            return value.ToString();
        }

        public void Dispose()
        {
            _handle.Dispose();
        }

        /// <summary>
        /// Shared financial and retailer fields go first, then the fields specific to a reversal.
        /// The first failing setter stops the remaining ones, and the constructor then disposes the
        /// handle.
        /// </summary>
        private void Apply(ReversalParam param)
        {
            ApplyFinancial(param);
            ApplyCode(param.ReversalReason, value => ReversalNativeMethods.SetReversalReason(_handle, value), "ReversalReason");
            ApplyString(param.ReversedAmount, value => ReversalNativeMethods.SetReversedAmount(_handle, value), "ReversedAmount");
            ApplyString(param.OrgTransactionReference, value => ReversalNativeMethods.SetOrgTransactionReference(_handle, value), "OrgTransactionReference");
            ApplyString(param.OrgAuthorisationIdentification, value => ReversalNativeMethods.SetOrgAuthorisationIdentification(_handle, value), "OrgAuthorisationIdentification");
            ApplyString(param.OrgTransactionDateTime, value => ReversalNativeMethods.SetOrgTransactionDateTime(_handle, value), "OrgTransactionDateTime");
            // Sent even when null or empty, unlike the optional strings that ApplyString skips.
            Ensure(ReversalNativeMethods.SetTransactionReference(_handle, param.TransactionReference), "TransactionReference");
            ApplyCode(param.Currency, value => ReversalNativeMethods.SetCurrency(_handle, value), "Currency");
            ApplyString(param.OrgIssuerReferenceData, value => ReversalNativeMethods.SetOrgIssuerReferenceData(_handle, value), "OrgIssuerReferenceData");
            ApplyString(param.OrgPoiTransactionIdentification, value => ReversalNativeMethods.SetOrgPoiTransactionIdentification(_handle, value), "OrgPoiTransactionIdentification");
            ApplyString(param.OrgPoiIdentification, value => ReversalNativeMethods.SetOrgPoiIdentificationId(_handle, value), "OrgPoiIdentification");
            ApplyString(param.RequestedAmount, value => ReversalNativeMethods.SetRequestedAmount(_handle, value), "RequestedAmount");
            ApplyString(param.TotalAmount, value => ReversalNativeMethods.SetTotalAmount(_handle, value), "TotalAmount");
            ApplyString(param.Gratuity, value => ReversalNativeMethods.SetGratuity(_handle, value), "Gratuity");
            ApplyString(param.CashBack, value => ReversalNativeMethods.SetCashBack(_handle, value), "CashBack");
            ApplyCode(param.AccountType, value => ReversalNativeMethods.SetAccountType(_handle, value), "AccountType");
            ApplyString(param.MaskedPAN, value => ReversalNativeMethods.SetMaskedPan(_handle, value), "MaskedPAN");
            ApplyString(param.Pan, value => ReversalNativeMethods.SetPan(_handle, value), "Pan");
            ApplyString(param.ExpiryDate, value => ReversalNativeMethods.SetExpiryDate(_handle, value), "ExpiryDate");
            ApplyString(param.PostCode, value => ReversalNativeMethods.SetPostCode(_handle, value), "PostCode");
            ApplyString(param.AddressLine, value => ReversalNativeMethods.SetAddressLine(_handle, value), "AddressLine");
            ApplyString(param.Cvv2, value => ReversalNativeMethods.SetCvv2(_handle, value), "Cvv2");
            // Booleans have no "not set" state, so FullReversal is always sent, like the other
            // flags.
            Ensure(ReversalNativeMethods.SetFullReversal(_handle, param.FullReversal), "FullReversal");
            ApplyCode(param.TransactionType, value => ReversalNativeMethods.SetTransactionType(_handle, value), "TransactionType");
            ApplyString(param.OrgAuthorisationCode, value => ReversalNativeMethods.SetOrgAuthorisationCode(_handle, value), "OrgAuthorisationCode");
            ApplyString(param.InvoiceNumber, value => ReversalNativeMethods.SetInvoiceNumber(_handle, value), "InvoiceNumber");
        }

        /// <summary>
        /// Cashier identification is optional, but RunInBackground is always sent.
        /// </summary>
        private void ApplyRetailer(BaseRetailerParam param)
        {
            ApplyString(param.CashierIdentification, value => ReversalNativeMethods.SetCashierIdentification(_handle, value), "CashierIdentification");
            Ensure(ReversalNativeMethods.SetRunInBackground(_handle, param.RunInBackground), "RunInBackground");
        }

        /// <summary>
        /// Only non-empty strings, lists with items and codes with a non-empty protocol string
        /// reach native code; the flags are always sent.
        /// </summary>
        private void ApplyFinancial(BaseFinancialParam param)
        {
            ApplyRetailer(param);
            // The boolean picks the native setter: true sends the list as value-added tax, false
            // sends it as fees.
            ApplyDetailedAmounts(param.ValueAddedTax, true);
            ApplyDetailedAmounts(param.Fees, false);
            ApplyString(param.AdditionalSaleData, value => ReversalNativeMethods.SetAdditionalSaleData(_handle, value), "AdditionalSaleData");
            ApplyString(param.AdditionalSaleData1, value => ReversalNativeMethods.SetAdditionalSaleData1(_handle, value), "AdditionalSaleData1");
            ApplyString(param.AdditionalSaleData2, value => ReversalNativeMethods.SetAdditionalSaleData2(_handle, value), "AdditionalSaleData2");
            ApplyString(param.CardBrand, value => ReversalNativeMethods.SetCardBrand(_handle, value), "CardBrand");
            ApplyCode(param.CardDataEntryMode, value => ReversalNativeMethods.SetCardDataEntryMode(_handle, value), "CardDataEntryMode");
            Ensure(ReversalNativeMethods.SetForceOnlineFlag(_handle, param.ForceOnlineFlag), "ForceOnlineFlag");
            Ensure(ReversalNativeMethods.SetPartialApproval(_handle, param.PartialApproval), "PartialApproval");
            ApplyReceiptConstruct(param.ReceiptConstruct);
            ApplyMobilePhone(param.MobilePhone);
            ApplyString(param.EmailAddress, value => ReversalNativeMethods.SetEmailAddress(_handle, value), "EmailAddress");
            ApplyString(param.MerchantIdentification, value => ReversalNativeMethods.SetMerchantIdentification(_handle, value), "MerchantIdentification");
            ApplyString(param.MerchantIdentificationName, value => ReversalNativeMethods.SetMerchantIdentificationName(_handle, value), "MerchantIdentificationName");
            ApplyString(param.PoiIdentificationId, value => ReversalNativeMethods.SetPoiIdentificationId(_handle, value), "PoiIdentificationId");
            ApplyString(param.TokenIdentification, value => ReversalNativeMethods.SetTokenIdentification(_handle, value), "TokenIdentification");
            Ensure(ReversalNativeMethods.SetRequiredESignFlag(_handle, param.RequiredESignFlag), "RequiredESignFlag");
            ApplyCode(param.AttendanceContext, value => ReversalNativeMethods.SetAttendanceContext(_handle, value), "AttendanceContext");
        }

        private void ApplyDetailedAmounts(IReadOnlyList<DetailedAmount> source, Boolean tax)
        {
            // An empty list makes no native call, so native defaults remain. A null list throws
            // NullReferenceException here.
            if (source.Count == 0)
            {
                return;
            }

            FinancialNativeDetailedAmount[] nativeValues = new FinancialNativeDetailedAmount[source.Count];
            for (Int32 index = 0; index < nativeValues.Length; index++)
            {
                nativeValues[index] = new FinancialNativeDetailedAmount { amount = source[index].Amount, label = source[index].Label };
            }
            // Example: two tax lines produce a 2-element array and the call
            // SetValueAddedTax(handle, array, 2); the error name follows the same flag.
            Ensure(
                tax ? ReversalNativeMethods.SetValueAddedTax(_handle, nativeValues, nativeValues.Length) : ReversalNativeMethods.SetFees(_handle, nativeValues, nativeValues.Length),
                tax ? "ValueAddedTax" : "Fees");
        }

        private void ApplyReceiptConstruct(IReadOnlyList<MsgDisplayCapabilities> source)
        {
            if (source.Count == 0)
            {
                return;
            }

            FinancialNativeReceiptCapability[] nativeValues = new FinancialNativeReceiptCapability[source.Count];
            for (Int32 index = 0; index < nativeValues.Length; index++)
            {
                MsgDisplayCapabilities value = source[index];
                // Destination and format are converted to protocol strings. The checked casts
                // throw OverflowException for widths or line counts that do not fit Int32, and the
                // constructor then disposes the handle.
                nativeValues[index] = new FinancialNativeReceiptCapability
                {
                    destination = ActionMessageProtocolCode.ToProtocol(value.Destination),
                    availableFormat = FinancialProtocolCode.ToProtocol(value.AvailableFormat),
                    lineWidth = checked((Int32)value.LineWidth),
                    numberOfLines = checked((Int32)value.NumberOfLines),
                    availableLanguage = value.AvailableLanguage
                };
            }
            Ensure(ReversalNativeMethods.SetReceiptConstruct(_handle, nativeValues, nativeValues.Length), "ReceiptConstruct");
        }

        private void ApplyMobilePhone(IReadOnlyList<String> source)
        {
            if (source.Count == 0)
            {
                return;
            }

            // Each phone number is wrapped in its own native struct so that the list can be sent
            // as one array together with its length.
            FinancialNativeMobilePhone[] nativeValues = new FinancialNativeMobilePhone[source.Count];
            for (Int32 index = 0; index < nativeValues.Length; index++)
            {
                nativeValues[index] = new FinancialNativeMobilePhone { phoneNo = source[index] };
            }
            Ensure(ReversalNativeMethods.SetMobilePhone(_handle, nativeValues, nativeValues.Length), "MobilePhone");
        }

        private void ApplySaleItems(IReadOnlyList<RetailerSaleItem> source)
        {
            if (source.Count == 0)
            {
                return;
            }

            FinancialNativeSaleItem[] nativeValues = new FinancialNativeSaleItem[source.Count];
            for (Int32 index = 0; index < nativeValues.Length; index++)
            {
                RetailerSaleItem value = source[index];
                nativeValues[index] = new FinancialNativeSaleItem
                {
                    productAmount = value.ProductAmount,
                    productCode = value.ProductCode,
                    productDescription = value.ProductDescription,
                    productQuantity = value.ProductQuantity,
                    taxType = value.TaxType,
                    unitOfMeasure = FinancialProtocolCode.ToProtocol(value.UnitOfMeasure),
                    unitPrice = value.UnitPrice,
                    valueAddedTax = value.ValueAddedTax
                };
            }
            Ensure(ReversalNativeMethods.SetSaleItems(_handle, nativeValues, nativeValues.Length), "SaleItems");
        }

        /// <summary>
        /// Runs inside the native result callback. Protocol codes become public enums through the
        /// mappers, binary ICC data goes through BinaryDataMapper, and native arrays are cut down
        /// to their reported counts.
        /// </summary>
        private static ReversalResult ToPublicResult(ReversalNativeResult value)
        {
            return new ReversalResult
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
                TransactionType = FinancialProtocolCode.FromProtocol<TransactionType>(value.transactionType),
                TransactionDateTime = value.transactionDateTime,
                TotalAmount = value.totalAmount,
                Currency = FinancialProtocolCode.FromProtocol<ISO4217ActiveCurrency>(value.currency),
                PoiTransactionIdentification = value.poiTransactionIdentification,
                MerchantIdentification = value.merchantIdentification,
                MerchantIdentificationName = value.merchantIdentificationName,
                PoiIdentificationId = value.poiIdentificationId,
                MaskedPAN = value.maskedPAN,
                CardDataEntryMode = FinancialProtocolCode.FromProtocol<CardDataReadingCode>(value.cardDataEntryMode),
                CardBrand = value.cardBrand,
                ExpiryDate = value.expiryDate,
                Pan = value.pan,
                InvoiceNumber = value.invoiceNumber,
                AcquirerShortName = value.acquirerShortName,
                Gratuity = value.gratuity,
                PoiReconciliationIdentification = value.poiReconciliationIdentification,
                AccountType = FinancialProtocolCode.FromProtocol<CardAccountTypeCode>(value.accountType),
                AuthorisationCode = value.authorisationCode,
                AuthorisationIdentification = value.authorisationIdentification,
                Aid = value.aid,
                AdditionalSaleData = value.additionalSaleData,
                TokenIdentification = value.tokenIdentification,
                IccRelatedData = BinaryDataMapper.FromProtocol(value.iccRelatedData),
                PrintReceipts = MapReceipts(value.printReceipts, value.receiptsNum),
                Fees = MapAmounts(value.fees, value.feesNum),
                ValueAddedTax = MapAmounts(value.valueAddedTax, value.vatNum)
            };
        }

        private static IReadOnlyList<PrintReceipt> MapReceipts(FinancialNativePrintReceipt[] source, Int32 count)
        {
            List<PrintReceipt> result = new List<PrintReceipt>();
            // The count is clamped to both zero and the array length. For example, a count of 5
            // with a 3-element array gives 3, a count of -1 gives 0, and a null array gives 0, so
            // indexing never goes out of range.
            Int32 actualCount = Math.Min(Math.Max(count, 0), source == null ? 0 : source.Length);
            for (Int32 index = 0; index < actualCount; index++)
            {
                result.Add(new PrintReceipt(source[index].documentQualifier, source[index].format, source[index].messageContent));
            }
            // Always returns a read-only list, empty rather than null when there is nothing to
            // map.
            return result.AsReadOnly();
        }

        private static IReadOnlyList<DetailedAmount> MapAmounts(FinancialNativeDetailedAmount[] source, Int32 count)
        {
            List<DetailedAmount> result = new List<DetailedAmount>();
            // The same clamping as in MapReceipts: the reported count never reads past the end of
            // the native array.
            Int32 actualCount = Math.Min(Math.Max(count, 0), source == null ? 0 : source.Length);
            for (Int32 index = 0; index < actualCount; index++)
            {
                result.Add(new DetailedAmount(source[index].amount, source[index].label));
            }
            return result.AsReadOnly();
        }

        private static void ApplyString(String value, Func<String, Boolean> setter, String field)
        {
            // Null and empty strings are treated as "not set" and skip the native call entirely.
            if (!String.IsNullOrEmpty(value))
            {
                Ensure(setter(value), field);
            }
        }

        private static void ApplyCode<T>(T value, Func<String, Boolean> setter, String field)
            where T : struct
        {
            // The value is converted to its protocol string first; a zero-length result means
            // nothing is sent for that field.
            String protocol = FinancialProtocolCode.ToProtocol(value);
            if (protocol.Length != 0)
            {
                Ensure(setter(protocol), field);
            }
        }

        private static void Ensure(Boolean result, String operation)
        {
            // Turns a native false into an exception carrying the field or method name, for
            // example "Native Reversal operation failed: Currency.".
            if (!result)
            {
                throw new InvalidOperationException("Native Reversal operation failed: " + operation + ".");
            }
        }
    }
}
