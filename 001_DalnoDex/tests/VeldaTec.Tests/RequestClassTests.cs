using System.Collections.Generic;
using System.Text;
using VeldaTec;
using Xunit;

namespace VeldaTec.Tests
{
    /// <summary>
    /// The C* request classes as the sale program drives them: set, start, read back the ids.
    /// </summary>
    public class RequestClassTests
    {
        private static stPaymentResult Pay(string amount)
        {
            var w = new Waiter<stPaymentResult>();
            var payment = new CPayment();
            payment.totalAmount(amount);
            payment.currency(ISO4217ActiveCurrency.USD);
            payment.transactionType(TransactionType.Payment);
            payment.accountType(CardAccountType3Code.Unknown);
            payment.transactionReference(Stand.Reference());
            payment.cashierIdentification("1234567890");
            Assert.True(payment.startAsyncExchange(new ST_Payment_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
            var exchangeId = new StringBuilder(256);
            var targetSN = new StringBuilder(256);
            Assert.True(payment.exchangeIdentification(exchangeId));
            Assert.True(payment.targetSN(targetSN));
            var result = w.Result();
            Assert.Equal(exchangeId.ToString(), result.exchangeIdentification);
            Assert.Equal("DX0001", targetSN.ToString());
            return result;
        }

        private static stPreAuthResult PreAuth()
        {
            var w = new Waiter<stPreAuthResult>();
            var preAuth = new CPreAuth();
            preAuth.totalAmount("80.00");
            preAuth.currency(ISO4217ActiveCurrency.USD);
            preAuth.transactionType(TransactionType.PreAuthorisation);
            preAuth.transactionReference(Stand.Reference());
            preAuth.startAsyncExchange(new ST_PreAuth_Callback_Func { onError = w.OnError, onResult = w.OnResult });
            return w.Result();
        }

        [Fact]
        public void CPaymentIsApprovedWithItsCodesAndCashier()
        {
            var result = Pay("2.99");

            Assert.Equal("SUCC", result.response);
            Assert.Equal("CRDP", result.transactionType);
            Assert.Equal("USD", result.currency);
            Assert.Equal("1234567890", result.cashierIdentification);
            Assert.True(string.IsNullOrEmpty(result.accountType));
        }

        [Fact]
        public void CPreAuthIsApprovedAsResa()
        {
            var result = PreAuth();

            Assert.Equal("SUCC", result.response);
            Assert.Equal("RESA", result.transactionType);
            Assert.Equal("80.00", result.authorisedAmount);
        }

        [Fact]
        public void CPreAuthCompletionOfAStoredPreAuthIsApproved()
        {
            var preAuth = PreAuth();
            var w = new Waiter<stPreAuthCompletionResult>();
            var completion = new CPreAuthCompletion();
            completion.totalAmount("0.99");
            completion.transactionReference(Stand.Reference());
            completion.orgTransactionReference(preAuth.transactionReference);
            completion.orgTransactionDateTime(preAuth.transactionDateTime);
            completion.startAsyncExchange(new ST_PreAuthCompletion_Callback_Func { onError = w.OnError, onResult = w.OnResult });

            Assert.Equal("SUCC", w.Result().response);
        }

        [Fact]
        public void CRefundOfAStoredPaymentIsApproved()
        {
            var payment = Pay("5.00");
            var w = new Waiter<stRefundResult>();
            var refund = new CRefund();
            refund.totalAmount("2.09");
            refund.transactionType(TransactionType.Refund);
            refund.transactionReference(Stand.Reference());
            refund.orgTransactionReference(payment.transactionReference);
            refund.startAsyncExchange(new ST_Refund_Callback_Func { onError = w.OnError, onResult = w.OnResult });
            var result = w.Result();

            Assert.Equal("SUCC", result.response);
            Assert.Equal("RFND", result.transactionType);
        }

        [Fact]
        public void CReversalOfAStoredPaymentIsApproved()
        {
            var payment = Pay("6.00");
            var w = new Waiter<stReversalResult>();
            var reversal = new CReversal();
            reversal.transactionReference(Stand.Reference());
            reversal.orgTransactionReference(payment.transactionReference);
            reversal.acquireManagerPwd("123456");
            reversal.startAsyncExchange(new ST_Reversal_Callback_Func { onError = w.OnError, onResult = w.OnResult });
            var result = w.Result();

            Assert.Equal("SUCC", result.response);
            Assert.Equal("6.00", result.totalAmount);
        }

        [Fact]
        public void CAuthorizationAdjustmentOfAStoredPaymentIsApproved()
        {
            var payment = Pay("4.00");
            var w = new Waiter<stAuthorizationAdjustmentResult>();
            var adjustment = new CAuthorizationAdjustment();
            adjustment.totalAmount("0.99");
            adjustment.requestedAmount("0.88");
            adjustment.transactionReference(Stand.Reference());
            adjustment.orgTransactionReference(payment.transactionReference);
            adjustment.startAsyncExchange(new ST_AuthorizationAdjustment_Callback_Func { onError = w.OnError, onResult = w.OnResult });

            Assert.Equal("0.88", w.Result().requestedAmount);
        }

        [Fact]
        public void CCardAuthenticationReturnsTheCard()
        {
            var w = new Waiter<stCardAuthenticationResult>();
            var cardAuthentication = new CCardAuthentication();
            cardAuthentication.transactionReference("CA-1");
            cardAuthentication.startAsyncExchange(new ST_CardAuthentication_Callback_Func { onError = w.OnError, onResult = w.OnResult });
            var result = w.Result();

            Assert.Equal("CA-1", result.transactionReference);
            Assert.Equal("476173******0010", result.maskedPAN);
        }

        [Fact]
        public void CBalanceInquiryAnswersABalance()
        {
            var w = new Waiter<stBalanceInquiryResult>();
            var balanceInquiry = new CBalanceInquiry();
            balanceInquiry.currency(ISO4217ActiveCurrency.EUR);
            balanceInquiry.startAsyncExchange(new ST_BalanceInquiry_Callback_Func { onError = w.OnError, onResult = w.OnResult });
            var result = w.Result();

            Assert.Equal("EUR", result.currency);
            Assert.Matches(@"^-?\d+\.\d\d$", result.currentBalance);
        }

        [Fact]
        public void CReconciliationStartsANewPeriod()
        {
            string Reconcile()
            {
                var w = new Waiter<stReconciliationResult>();
                var reconciliation = new CReconciliation();
                reconciliation.reconciliationType(ReconciliationType1Code.AREC);
                reconciliation.startAsyncExchange(new ST_Reconciliation_Callback_Func { onError = w.OnError, onResult = w.OnResult });
                return w.Result().poiReconciliationIdentification;
            }

            Assert.Equal(int.Parse(Reconcile()) + 1, int.Parse(Reconcile()));
        }

        [Fact]
        public void CMessageStatusNamesTheExchangeSentBefore()
        {
            var payment = Pay("1.23");
            var w = new Waiter<stMessageStatusResult>();
            var messageStatus = new CMessageStatus();
            messageStatus.orgExchangeIdentification(payment.exchangeIdentification);
            messageStatus.startAsyncExchange(new ST_MessageStatus_Callback_Func { onError = w.OnError, onResult = w.OnResult });
            var result = w.Result();

            Assert.Equal(payment.exchangeIdentification, result.orgExchangeIdentification);
            Assert.Equal("1.23", result.paymentResult.totalAmount);
        }

        [Fact]
        public void CAbortOfAnEndedExchangeFails()
        {
            var payment = Pay("1.00");
            var w = new Waiter<stAbortResult>();
            var abort = new CAbort();
            abort.orgExchangeIdentification(payment.exchangeIdentification);
            abort.startAsyncExchange(new ST_Abort_Callback_Func { onError = w.OnError, onResult = w.OnResult });

            Assert.Equal("FAIL", w.Result().response);
        }

        [Fact]
        public void CDisplayAnswersOneOutputAMessage()
        {
            var w = new Waiter<stDisplayResult>();
            var display = new CDisplay();
            display.displayContents(new List<ActionMessageParam> {
                new ActionMessageParam { format = "TEXT", messageContent = "Welcome" },
                new ActionMessageParam { format = "TEXT", messageContent = "Total 2.99" } });
            display.startAsyncExchange(new ST_Display_Callback_Func { onError = w.OnError, onResult = w.OnResult });
            var result = w.Result();

            Assert.Equal(2, result.outputResultListNum);
            Assert.Equal("Total 2.99", result.outputResultList[1].Content);
        }

        [Fact]
        public void CPrintPrintsHtml()
        {
            var w = new Waiter<stPrintResult>();
            var print = new CPrint();
            print.html("<p>Receipt</p>");
            print.startAsyncExchange(new ST_Print_Callback_Func { onError = w.OnError, onResult = w.OnResult });

            Assert.Equal("SUCC", w.Result().response);
        }

        [Fact]
        public void CTransmissionEchoesWhatTheHostReceived()
        {
            var w = new Waiter<stTransmissionResult>();
            var transmission = new CTransmission();
            transmission.messageToSend("HELLO");
            transmission.maximumTransmissionTime(30);
            transmission.startAsyncExchange(new ST_Transmission_Callback_Func { onError = w.OnError, onResult = w.OnResult });

            Assert.Equal("HELLO", w.Result().receivedMessage);
        }

        [Fact]
        public void CNFCTagDetectsNoMoreThanAsked()
        {
            var w = new Waiter<stNFCTagResult>();
            var nfcTag = new CNFCTag();
            nfcTag.detectCount(0);
            nfcTag.startAsyncExchange(new ST_NFCTag_Callback_Func { onError = w.OnError, onResult = w.OnResult });

            Assert.Equal(0, w.Result().detectCount);
        }

        [Fact]
        public void CEventToNotifyReceivesTheStartAndEndOfAnExchange()
        {
            var events = new List<stEventToNotifyParam>();
            var notifier = new CEventToNotify();
            Assert.True(notifier.startAsyncExchange(e => { lock (events) events.Add(e); }));

            var payment = Pay("0.50");
            List<stEventToNotifyParam> Mine()
            {
                lock (events) return events.FindAll(e => e.exchangeIdentification == payment.exchangeIdentification);
            }

            for (int wait = 0; wait < 50 && Mine().Count < 2; wait++) System.Threading.Thread.Sleep(100);
            {
                var mine = Mine();
                Assert.Equal(new[] { "ONPR", "COMP" }, mine.ConvertAll(e => e.EventToNotify2Code));
                Assert.Equal("DX0001", mine[0].initiatingPartyIdentification);
                Assert.NotEmpty(mine[0].eventTime);
            }
        }
    }
}
