/*
 * Runs each financial exchange of the VeldaTec layer: payment, pre-authorization and its
 * completion, refund, reversal, authorization adjustment, balance inquiry, card authentication and
 * reconciliation. The helpers Pay, PreAuth and Reverse each build a parameter with a fresh
 * Stand.Reference, start the exchange and block until the Waiter has its result. This lets a later
 * exchange name an earlier one by its transactionReference. The balance and reconciliation tests
 * compare values read before and after a series of exchanges, since the native side keeps
 * approved, reversed and settled transactions from one exchange to the next.
 */
using VeldaTec;
using Xunit;

namespace VeldaTec.Tests
{
    public class FinancialServiceTests
    {
        private readonly FinancialService service = RetailerManager.GetInstance().ProvideFinancialService();

        /// <summary>
        /// Also checks that the identification returned by StartAsyncExchange matches the
        /// exchangeIdentification in the result, which ties each callback to its exchange.
        /// </summary>
        private stPaymentResult Pay(string amount)
        {
            var w = new Waiter<stPaymentResult>();
            var param = PaymentParam.NewBuilder().totalAmount(amount).currency(ISO4217ActiveCurrency.EUR)
                .transactionReference(Stand.Reference()).merchantIdentificationName("Shop").Build();
            var id = service.NewPaymentExchange(param).StartAsyncExchange(
                w.Keep(new ST_Payment_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
            var result = w.Result();
            Assert.Equal(id, result.exchangeIdentification);
            return result;
        }

        /// <summary>
        /// Uses USD, which the completion test expects to see again even though the completion
        /// parameter sets no currency.
        /// </summary>
        private stPreAuthResult PreAuth(string amount)
        {
            var w = new Waiter<stPreAuthResult>();
            var param = PreAuthParam.NewBuilder().totalAmount(amount).currency(ISO4217ActiveCurrency.USD)
                .transactionReference(Stand.Reference()).Build();
            service.NewPreAuthExchange(param)
                .StartAsyncExchange(w.Keep(new ST_PreAuth_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
            return w.Result();
        }

        /// <summary>
        /// Sets only the original's reference, not an amount or currency. The reversal test shows
        /// that both are taken from the original transaction.
        /// </summary>
        private stReversalResult Reverse(string orgTransactionReference)
        {
            var w = new Waiter<stReversalResult>();
            var param = ReversalParam.NewBuilder().transactionReference(Stand.Reference())
                .orgTransactionReference(orgTransactionReference).Build();
            service.NewReversalExchange(param)
                .StartAsyncExchange(w.Keep(new ST_Reversal_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
            return w.Result();
        }

        [Fact]
        public void PaymentIsApprovedWithItsAmountCurrencyAndMaskedPan()
        {
            var result = Pay("12.34");

            Assert.Equal("SUCC", result.response);
            Assert.Equal("12.34", result.totalAmount);
            Assert.Equal("EUR", result.currency);
            Assert.Equal("CRDP", result.transactionType);
            // The PAN keeps its first six and last four digits and masks the six between them.
            Assert.Equal("476173******0010", result.maskedPAN);
            Assert.Equal("DX0001", result.recipientPartyIdentification);
        }

        [Fact]
        public void PaymentWithReceiptConstructGetsOneReceiptAnEntry()
        {
            // Two display capabilities with a count of 2 give two receipts, in order, each
            // qualified by its destination. The fixed reference "R-77" is used because it appears
            // in the asserted receipt text "Shop 3.00 GBP REF R-77": merchant name, amount,
            // currency and reference.
            var w = new Waiter<stPaymentResult>();
            var receipts = new[] { new MsgDisplayCapabilities { destination = "CUST", availableFormat = "TEXT" },
                new MsgDisplayCapabilities { destination = "CSHR", availableFormat = "TEXT" } };
            var param = PaymentParam.NewBuilder().totalAmount("3.00").currency("GBP").transactionReference("R-77")
                .merchantIdentificationName("Shop").receiptConstruct(receipts, 2).Build();
            service.NewPaymentExchange(param)
                .StartAsyncExchange(w.Keep(new ST_Payment_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
            var result = w.Result();

            Assert.Equal("GBP", result.currency);
            Assert.Equal(2, result.receiptsNum);
            Assert.Equal("CSHR", result.printReceipts[1].documentQualifier);
            Assert.Equal("Shop 3.00 GBP REF R-77", result.printReceipts[0].messageContent);
        }

        [Fact]
        public void PaymentOfAnAmountThatIsNotAPositiveDecimalIsDeclined()
        {
            // A comma decimal is not a positive decimal amount, so the payment is declined. It
            // comes back through onResult with FAIL and a reason, not through onError.
            var result = Pay("12,34");

            Assert.Equal("FAIL", result.response);
            Assert.Equal("Invalid amount", result.responseReason);
        }

        [Fact]
        public void PreAuthAndItsCompletionAreApproved()
        {
            // Completes 45.00 of the 50.00 pre-authorized. The authorised amount reports 45.00,
            // and the currency, USD, comes from the pre-authorization.
            var preAuth = PreAuth("50.00");
            Assert.Equal("SUCC", preAuth.response);
            Assert.Equal("RESA", preAuth.transactionType);

            var w = new Waiter<stPreAuthCompletionResult>();
            var param = PreAuthCompletionParam.NewBuilder().totalAmount("45.00").transactionReference(Stand.Reference())
                .orgTransactionReference(preAuth.transactionReference).Build();
            service.NewPreAuthCompletionExchange(param).StartAsyncExchange(
                w.Keep(new ST_PreAuthCompletion_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
            var completion = w.Result();

            Assert.Equal("SUCC", completion.response);
            Assert.Equal("45.00", completion.authorisedAmount);
            Assert.Equal("USD", completion.currency);
        }

        [Fact]
        public void RefundOfAStoredPaymentIsApprovedAndOfAnUnknownOneDeclined()
        {
            var payment = Pay("20.00");
            // The refund of the stored payment is approved and the refund of an unknown reference
            // answers FAIL. Both echo the original reference and the RFND type.
            foreach (var original in new[] { payment.transactionReference, "NO-SUCH-REFERENCE" })
            {
                var w = new Waiter<stRefundResult>();
                var param = RefundParam.NewBuilder().totalAmount("5.00").currency(ISO4217ActiveCurrency.EUR)
                    .transactionReference(Stand.Reference()).orgTransactionReference(original).Build();
                service.NewRefundExchange(param)
                    .StartAsyncExchange(w.Keep(new ST_Refund_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
                var refund = w.Result();

                Assert.Equal(original == payment.transactionReference ? "SUCC" : "FAIL", refund.response);
                Assert.Equal(original, refund.orgTransactionReference);
                Assert.Equal("RFND", refund.transactionType);
            }

            // The refund's sale item list may be as long as its array form allows (300).
            var request = new CRefund();
            // 150 default entries are accepted. The request is never started and is disposed
            // directly.
            Assert.True(request.addSaleItem(new System.Collections.Generic.List<RetailerSaleItem>(new RetailerSaleItem[150])));
            request.Dispose();
        }

        [Fact]
        public void ReversalTakesTheOriginalsAmount()
        {
            // Reversing a 7.50 payment reports 7.50 EUR without either value being given to the
            // reversal.
            var reversal = Reverse(Pay("7.50").transactionReference);

            Assert.Equal("SUCC", reversal.response);
            Assert.Equal("7.50", reversal.totalAmount);
            Assert.Equal("EUR", reversal.currency);
        }

        [Fact]
        public void AuthAdjustmentOfAStoredPreAuthIsApproved()
        {
            var preAuth = PreAuth("30.00");
            var w = new Waiter<stAuthorizationAdjustmentResult>();
            var param = AuthorizationAdjustmentParam.NewBuilder().totalAmount("35.00").requestedAmount("5.00")
                .transactionReference(Stand.Reference()).orgTransactionReference(preAuth.transactionReference).Build();
            service.NewAuthAdjustmentExchange(param).StartAsyncExchange(
                w.Keep(new ST_AuthorizationAdjustment_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
            var adjustment = w.Result();

            Assert.Equal("SUCC", adjustment.response);
            Assert.Equal("5.00", adjustment.requestedAmount);
            Assert.Equal("35.00", adjustment.authorisedAmount);
        }

        [Fact]
        public void BalanceInquiryAnswersTheBalanceLessWhatWasApprovedAndNotReversed()
        {
            // Parses with the invariant culture so that a "." separator reads correctly on any
            // machine culture.
            decimal Balance()
            {
                var w = new Waiter<stBalanceInquiryResult>();
                service.NewBalanceInquiryExchange(BalanceInquiryParam.NewBuilder().currency("EUR").Build())
                    .StartAsyncExchange(w.Keep(new ST_BalanceInquiry_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
                var result = w.Result();
                Assert.Equal("VISA", result.cardBrand);
                return decimal.Parse(result.currentBalance, System.Globalization.CultureInfo.InvariantCulture);
            }

            // Trace from a balance B: the 10.25 payment is approved and subtracted, and "abc" is
            // declined with no effect. The 4.00 payment and the 100.00 pre-authorization are each
            // reversed, netting zero, so the balance ends at B − 10.25.
            var before = Balance();
            Pay("10.25");
            Pay("abc");
            Reverse(Pay("4.00").transactionReference);
            Reverse(PreAuth("100.00").transactionReference);

            Assert.Equal(before - 10.25m, Balance());
        }

        [Fact]
        public void CardAuthenticationReturnsTheMaskedPanBrandAndAToken()
        {
            var w = new Waiter<stCardAuthenticationResult>();
            service.NewCardAuthenticationExchange(CardAcquisitionParam.NewBuilder().transactionReference("C-1").Build())
                .StartAsyncExchange(w.Keep(new ST_CardAuthentication_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
            var result = w.Result();

            Assert.Equal("SUCC", result.response);
            Assert.Equal("476173******0010", result.maskedPAN);
            Assert.Equal("VISA", result.cardBrand);
            Assert.StartsWith("TK", result.tokenIdentification);
        }

        [Fact]
        public void ReconciliationTotalsWhatSettledAndWasNotReversedSinceTheLastOne()
        {
            stReconciliationResult Reconcile()
            {
                var w = new Waiter<stReconciliationResult>();
                service.NewReconciliationExchange(ReconciliationParam.NewBuilder().reconciliationType(ReconciliationType1Code.SREC).Build())
                    .StartAsyncExchange(w.Keep(new ST_Reconciliation_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
                return w.Result();
            }

            // The first reconciliation closes the totals up to now. Then 1.10 + 2.20 = 3.30 over 2
            // transactions, with the reversed 3.00 left out, all under one VISA set. A third
            // reconciliation right after finds nothing new and returns zero sets.
            Reconcile();
            Pay("1.10");
            Pay("2.20");
            Reverse(Pay("3.00").transactionReference);
            var result = Reconcile();

            Assert.Equal("SREC", result.reconciliationType);
            Assert.Equal(1, result.transTotalsSetsNum);
            Assert.Equal("VISA", result.transTotalsSets[0].brand);
            Assert.Equal("3.30", result.transTotalsSets[0].transTotals[0].totalAmount);
            Assert.Equal("2", result.transTotalsSets[0].transTotals[0].totalNum);
            Assert.Equal(0, Reconcile().transTotalsSetsNum);

            // The reconciliation's sale item list may be as long as its array form allows (300).
            var request = new CReconciliation();
            Assert.True(request.addSaleItem(new System.Collections.Generic.List<RetailerSaleItem>(new RetailerSaleItem[150])));
            request.Dispose();
        }
    }
}
