/*
 * Drives the financial service through each kind of exchange and checks how the answers are mapped
 * into result objects. The helpers Pay and PreAuth build a request with a fresh Stand.Reference(),
 * start it, and read the result through an Outcome. Follow-up exchanges such as completion,
 * refund, reversal and adjustment then point back to that original through
 * OrgTransactionReference. Other tests cover reconciliation totals, card acquisition, the argument
 * checks made at creation, the rule that an exchange starts only once, and errors routed to the
 * error callback.
 */
using System;
using Xunit;

namespace DalnoDex.Tests
{
    public class FinancialServiceTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so the service is fetched again for
        /// every test.
        /// </summary>
        private readonly FinancialService service = RetailerManager.ProvideFinancialService();

        /// <summary>
        /// Pays in EUR with a new reference. It also checks that the identifier returned by
        /// StartAsyncExchange equals ExchangeIdentification in the result, so every test that calls
        /// Pay makes that check too.
        /// </summary>
        private PaymentResult Pay(string amount)
        {
            var outcome = new Outcome<PaymentResult>();
            var param = new PaymentParam.Builder().TotalAmount(amount).Currency(ISO4217ActiveCurrency.EUR)
                .TransactionReference(Stand.Reference()).Build();
            var id = service.NewPaymentExchange(param).StartAsyncExchange(outcome.OnResult, outcome.OnError);
            var result = outcome.Result();
            Assert.Equal(id, result.ExchangeIdentification);
            return result;
        }

        /// <summary>
        /// Follows the same pattern in USD for a pre-authorisation, but without the identifier
        /// check.
        /// </summary>
        private PreAuthResult PreAuth(string amount)
        {
            var outcome = new Outcome<PreAuthResult>();
            var param = new PreAuthParam.Builder().TotalAmount(amount).Currency(ISO4217ActiveCurrency.USD)
                .TransactionReference(Stand.Reference()).Build();
            service.NewPreAuthExchange(param).StartAsyncExchange(outcome.OnResult, outcome.OnError);
            return outcome.Result();
        }

        [Fact]
        public void PaymentIsApprovedAndMapped()
        {
            var result = Pay("12.34");

            Assert.Equal(ResponseCode.SUCC, result.Response);
            Assert.Equal("12.34", result.TotalAmount);
            Assert.Equal(ISO4217ActiveCurrency.EUR, result.Currency);
            // The card fields come from the answer, since the request carries only amount,
            // currency and reference.
            Assert.Equal("476173******0010", result.MaskedPAN);
            Assert.Equal("VISA", result.CardBrand);
        }

        [Fact]
        public void DeclinedPaymentIsMappedToFail()
        {
            // A negative amount passes the checks at creation but is declined in the answer, which
            // maps to FAIL with the reason "Invalid amount".
            var result = Pay("-1");

            Assert.Equal(ResponseCode.FAIL, result.Response);
            Assert.Equal("Invalid amount", result.ResponseReason);
        }

        [Fact]
        public void PreAuthAndItsCompletionAreApproved()
        {
            var preAuth = PreAuth("40.00");
            Assert.Equal(ResponseCode.SUCC, preAuth.Response);

            var outcome = new Outcome<PreAuthCompletionResult>();
            // Completes 35.00 against a 40.00 pre-authorisation, linked only through the
            // pre-auth's TransactionReference. The completion's answer carries its own amount,
            // 35.00.
            var param = new PreAuthCompletionParam.Builder().TotalAmount("35.00").TransactionReference(Stand.Reference())
                .OrgTransactionReference(preAuth.TransactionReference).Build();
            service.NewPreAuthCompletionExchange(param).StartAsyncExchange(outcome.OnResult, outcome.OnError);
            var completion = outcome.Result();

            Assert.Equal(ResponseCode.SUCC, completion.Response);
            Assert.Equal("35.00", completion.TotalAmount);
        }

        [Fact]
        public void RefundOfAStoredPaymentIsApproved()
        {
            var payment = Pay("20.00");
            var outcome = new Outcome<RefundResult>();
            // A partial refund of 5.00 against a 20.00 payment, linked by the payment's
            // TransactionReference.
            var param = new RefundParam.Builder().TotalAmount("5.00").Currency(ISO4217ActiveCurrency.EUR)
                .TransactionReference(Stand.Reference()).OrgTransactionReference(payment.TransactionReference).Build();
            service.NewRefundExchange(param).StartAsyncExchange(outcome.OnResult, outcome.OnError);

            Assert.Equal(ResponseCode.SUCC, outcome.Result().Response);
        }

        [Fact]
        public void ReversalTakesTheOriginalsAmount()
        {
            var payment = Pay("7.50");
            var outcome = new Outcome<ReversalResult>();
            // No amount is given, yet the answer carries 7.50, the amount of the payment named by
            // OrgTransactionReference.
            var param = new ReversalParam.Builder().TransactionReference(Stand.Reference())
                .OrgTransactionReference(payment.TransactionReference).ReversalReason(ReversalReasonCode.CUSC).Build();
            service.NewReversalExchange(param).StartAsyncExchange(outcome.OnResult, outcome.OnError);
            var reversal = outcome.Result();

            Assert.Equal(ResponseCode.SUCC, reversal.Response);
            Assert.Equal("7.50", reversal.TotalAmount);
        }

        [Fact]
        public void AuthAdjustmentOfAStoredPreAuthIsApproved()
        {
            var preAuth = PreAuth("30.00");
            var outcome = new Outcome<AuthAdjustmentResult>();
            // Adjusts a 30.00 pre-authorisation up to 32.00, again found through the original's
            // reference.
            var param = new AuthAdjustmentParam.Builder().TotalAmount("32.00").TransactionReference(Stand.Reference())
                .OrgTransactionReference(preAuth.TransactionReference).Build();
            service.NewAuthAdjustmentExchange(param).StartAsyncExchange(outcome.OnResult, outcome.OnError);

            Assert.Equal(ResponseCode.SUCC, outcome.Result().Response);
        }

        [Fact]
        public void BalanceInquiryAnswersTheCardsBalance()
        {
            var outcome = new Outcome<BalanceInquiryResult>();
            var second = new Outcome<BalanceInquiryResult>();
            // Two inquiries with empty requests run together under a delay. Each result must carry
            // the identifier returned for its own exchange, not the other's.
            Stand.Delay(300);
            try
            {
                var id = service.NewBalanceInquiryExchange(new BalanceInquiryParam.Builder().Build()).StartAsyncExchange(outcome.OnResult, outcome.OnError);
                var secondId = service.NewBalanceInquiryExchange(new BalanceInquiryParam.Builder().Build()).StartAsyncExchange(second.OnResult, second.OnError);
                var result = outcome.Result();

                Assert.Equal(ResponseCode.SUCC, result.Response);
                Assert.Equal("VISA", result.CardBrand);
                Assert.Equal(id, result.ExchangeIdentification);
                Assert.Equal(secondId, second.Result().ExchangeIdentification);
            }
            finally
            {
                Stand.Delay(0);
            }
        }

        [Fact]
        public void ReconciliationTotalsWhatSettled()
        {
            // A local helper, so both reconciliations use the same empty request and wait on their
            // result the same way.
            ReconciliationResult Reconcile()
            {
                var outcome = new Outcome<ReconciliationResult>();
                service.NewReconciliationExchange(new ReconciliationParam.Builder().Build()).StartAsyncExchange(outcome.OnResult, outcome.OnError);
                return outcome.Result();
            }

            // The expected totals of exactly one VISA transaction of 1.50 rely on this first
            // reconciliation leaving no earlier payments, from this or other tests, in the next
            // one.
            Reconcile();
            Pay("1.50");
            var result = Reconcile();

            Assert.Equal("VISA", result.TransTotalsSets[0].Brand);
            Assert.Equal(1, result.TransTotalsSets[0].TransactionTotals[0].TotalNum);
            Assert.Equal("1.50", result.TransTotalsSets[0].TransactionTotals[0].TotalAmount);
        }

        [Fact]
        public void CardAcquisitionReturnsTheCard()
        {
            var outcome = new Outcome<CardAcquisitionResult>();
            // The reference given in the request comes back unchanged in the result, next to the
            // card read.
            service.NewCardAcquisitionExchange(new CardAcquisitionParam.Builder().TransactionReference("CA-9").Build())
                .StartAsyncExchange(outcome.OnResult, outcome.OnError);
            var result = outcome.Result();

            Assert.Equal("476173******0010", result.MaskedPAN);
            Assert.Equal("CA-9", result.TransactionReference);
        }

        [Fact]
        public void ArgumentChecksRefuseIncompleteRequests()
        {
            // A null request throws ArgumentNullException. A missing amount, a missing reference,
            // or a reversal without its original reference throws ArgumentException, each at
            // creation.
            Assert.Throws<ArgumentNullException>(() => service.NewPaymentExchange(null));
            Assert.Throws<ArgumentException>(() => service.NewPaymentExchange(new PaymentParam.Builder().TransactionReference("R").Build()));
            Assert.Throws<ArgumentException>(() => service.NewPaymentExchange(new PaymentParam.Builder().TotalAmount("1.00").Build()));
            Assert.Throws<ArgumentException>(() => service.NewReversalExchange(new ReversalParam.Builder().TransactionReference("R").Build()));
        }

        [Fact]
        public void AnExchangeStartsOnce()
        {
            var outcome = new Outcome<PaymentResult>();
            var exchange = service.NewPaymentExchange(new PaymentParam.Builder().TotalAmount("1.00").TransactionReference(Stand.Reference()).Build());
            exchange.StartAsyncExchange(outcome.OnResult, outcome.OnError);
            outcome.Result();

            // Once started, the same exchange refuses both a second start and a change of
            // Destination, each with InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => exchange.StartAsyncExchange(outcome.OnResult, outcome.OnError));
            Assert.Throws<InvalidOperationException>(() => exchange.Destination(Destinations.Terminal("DX0001")));
        }

        [Fact]
        public void AnErrorFromTheStandInReachesTheErrorCallback()
        {
            var outcome = new Outcome<PaymentResult>();
            // Destination is set before the start. An unknown terminal serial ends in the error
            // callback with a message beginning "1001 ".
            service.NewPaymentExchange(new PaymentParam.Builder().TotalAmount("1.00").TransactionReference(Stand.Reference()).Build())
                .Destination(Destinations.Terminal("NO-SUCH-SN"))
                .StartAsyncExchange(outcome.OnResult, outcome.OnError);

            Assert.StartsWith("1001 ", outcome.Error());
        }
    }
}
