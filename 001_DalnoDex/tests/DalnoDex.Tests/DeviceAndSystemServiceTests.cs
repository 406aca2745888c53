/*
 * Exercises the device and system services from RetailerManager. Each test builds a request with
 * its Builder, starts it with StartAsyncExchange, and reads the answer or error that an Outcome
 * captured. Device tests cover print, display, transmission and NFC exchanges, plus the argument
 * checks made when an exchange is created. System tests abort an exchange and ask for the stored
 * status of earlier payments. Tests that run two exchanges together, or need one still open, call
 * Stand.Delay with a nonzero value first and Stand.Delay(0) in a finally block, so the value does
 * not outlive the test even when an assertion throws.
 */
using System;
using System.Text;
using Xunit;

namespace DalnoDex.Tests
{
    public class DeviceAndSystemServiceTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so both services are fetched from
        /// RetailerManager again for every test.
        /// </summary>
        private readonly DeviceService device = RetailerManager.ProvideDeviceService();
        private readonly SystemService system = RetailerManager.ProvideSystemService();

        /// <summary>
        /// Builds a text-format message aimed at ReceiptOutputTarget.CDSP. The argument check that
        /// leaves Format out builds its message by hand, because this helper always sets it.
        /// </summary>
        private static ActionMessageParam Message(string content) => new ActionMessageParam.Builder()
            .Format(OutputFormatCode.TEXT).MessageDestination(ReceiptOutputTarget.CDSP).MessageContent(content).Build();

        [Fact]
        public void PrintOfHtmlIsApproved()
        {
            var outcome = new Outcome<PrintResult>();
            // The print request carries only HTML content. The empty-builder case in the argument
            // checks shows that leaving it out is refused.
            device.NewPrintExchange(new PrintParam.Builder().Html("<p>Receipt</p>").Build()).StartAsyncExchange(outcome.OnResult, outcome.OnError);

            Assert.Equal(ResponseCode.SUCC, outcome.Result().Response);
        }

        [Fact]
        public void DisplayAnswersOneOutputAMessage()
        {
            var outcome = new Outcome<DisplayResult>();
            var param = new DisplayParam.Builder().AddDisplayContent(Message("Welcome")).AddDisplayContent(Message("Total 2.99")).Build();
            device.NewDisplayExchange(param).StartAsyncExchange(outcome.OnResult, outcome.OnError);
            var result = outcome.Result();

            // One output result comes back per AddDisplayContent call, in the order they were
            // added, so index 1 holds the second message.
            Assert.Equal(2, result.OutputResults.Count);
            Assert.Equal("Total 2.99", result.OutputResults[1].Content);
        }

        [Fact]
        public void TwoDisplaysStartedTogetherEachAnswerTheirOwnCaller()
        {
            var first = new Outcome<DisplayResult>();
            var second = new Outcome<DisplayResult>();
            // Both displays are started before either result is read. With the delay set, the
            // first is still open when the second starts, so the assertions show that each Outcome
            // gets its own exchange's answer and not the other's.
            Stand.Delay(300);
            try
            {
                device.NewDisplayExchange(new DisplayParam.Builder().AddDisplayContent(Message("First")).Build()).StartAsyncExchange(first.OnResult, first.OnError);
                device.NewDisplayExchange(new DisplayParam.Builder().AddDisplayContent(Message("Second")).Build()).StartAsyncExchange(second.OnResult, second.OnError);

                Assert.Equal("First", first.Result().OutputResults[0].Content);
                Assert.Equal("Second", second.Result().OutputResults[0].Content);
            }
            finally
            {
                Stand.Delay(0);
            }
        }

        [Fact]
        public void TransmissionAnswersWithWhatTheHostReceived()
        {
            var outcome = new Outcome<TransmissionResult>();
            var param = new TransmissionParam.Builder().DestinationAddress("host").MessageToSend(Encoding.ASCII.GetBytes("PING")).Build();
            device.NewTransmissionExchange(param).StartAsyncExchange(outcome.OnResult, outcome.OnError);

            // The answer echoes the bytes sent, as a string: ASCII "PING" comes back as "PING".
            Assert.Equal("PING", outcome.Result().ReceivedMessage);
        }

        [Fact]
        public void NfcTagReportsTheTagsDetected()
        {
            var outcome = new Outcome<NFCTagResult>();
            device.NewNFCTagExchange(new NFCTagParam.Builder().MessageContent("https://example.invalid/").DetectCount(2).Build())
                .StartAsyncExchange(outcome.OnResult, outcome.OnError);

            // The request sets DetectCount(2) but the result reports 1, so the answer holds the
            // count detected, not the number requested.
            Assert.Equal(1, outcome.Result().DetectCount);
        }

        [Fact]
        public void ArgumentChecksRefuseIncompleteRequests()
        {
            // Every case fails when the exchange is created, before any start. The cases are no
            // print content, six display messages, a message without Format, a transmission
            // without MessageToSend, and an NFC request without MessageContent.
            Assert.Throws<ArgumentException>(() => device.NewPrintExchange(new PrintParam.Builder().Build()));
            var six = new[] { Message("1"), Message("2"), Message("3"), Message("4"), Message("5"), Message("6") };
            Assert.Throws<ArgumentException>(() => device.NewDisplayExchange(new DisplayParam.Builder().DisplayContent(six).Build()));
            Assert.Throws<ArgumentException>(() => device.NewDisplayExchange(new DisplayParam.Builder()
                .AddDisplayContent(new ActionMessageParam.Builder().MessageDestination(ReceiptOutputTarget.CDSP).MessageContent("x").Build()).Build()));
            Assert.Throws<ArgumentException>(() => device.NewTransmissionExchange(new TransmissionParam.Builder().DestinationAddress("host").Build()));
            Assert.Throws<ArgumentException>(() => device.NewNFCTagExchange(new NFCTagParam.Builder().DetectCount(1).Build()));
        }

        /// <summary>
        /// Starts a 9.99 payment with the given reference and returns the identifier that
        /// StartAsyncExchange gives back. The caller decides whether to wait on the outcome.
        /// </summary>
        private string Pay(Outcome<PaymentResult> outcome, string reference)
        {
            return RetailerManager.ProvideFinancialService()
                .NewPaymentExchange(new PaymentParam.Builder().TotalAmount("9.99").TransactionReference(reference).Build())
                .StartAsyncExchange(outcome.OnResult, outcome.OnError);
        }

        /// <summary>
        /// Returns the abort exchange's own answer, which is separate from the error the aborted
        /// exchange reports through its callback.
        /// </summary>
        private AbortResult Abort(string exchangeId)
        {
            var outcome = new Outcome<AbortResult>();
            system.NewAbortExchange(new AbortParam.Builder().OrgExchangeIdentification(exchangeId).AbortReason("test").Build())
                .StartAsyncExchange(outcome.OnResult, outcome.OnError);
            return outcome.Result();
        }

        [Fact]
        public void AbortEndsAnExchangeInProgressAndFailsForOneEnded()
        {
            var inProgress = new Outcome<PaymentResult>();
            // With a 1000 delay set, the payment is expected to still be open when the abort
            // arrives. The abort answers SUCC, and the payment reports an error containing
            // "aborted".
            Stand.Delay(1000);
            try
            {
                var id = Pay(inProgress, Stand.Reference());
                Assert.Equal(ResponseCode.SUCC, Abort(id).Response);
                Assert.Contains("aborted", inProgress.Error());
            }
            finally
            {
                Stand.Delay(0);
            }

            // With the delay cleared, this payment is waited on until it completes, so aborting it
            // afterwards is expected to answer FAIL.
            var ended = new Outcome<PaymentResult>();
            var endedId = Pay(ended, Stand.Reference());
            ended.Result();
            Assert.Equal(ResponseCode.FAIL, Abort(endedId).Response);
        }

        [Fact]
        public void MessageStatusReturnsTheStoredResultOfTheNamedExchange()
        {
            var payment = new Outcome<PaymentResult>();
            var id = Pay(payment, Stand.Reference());
            // Both payments are waited on before the status requests, so each has a stored result
            // to report.
            payment.Result();

            var secondPayment = new Outcome<PaymentResult>();
            var secondId = Pay(secondPayment, Stand.Reference());
            secondPayment.Result();

            var outcome = new Outcome<MessageStatusResult>();
            var second = new Outcome<MessageStatusResult>();
            // The two status requests run together under a delay, to show that each answer names
            // the exchange it was asked about.
            Stand.Delay(300);
            try
            {
                system.NewMessageStatusExchange(new MessageStatusParam.Builder().OrgExchangeIdentification(id).Build())
                    .StartAsyncExchange(outcome.OnResult, outcome.OnError);
                system.NewMessageStatusExchange(new MessageStatusParam.Builder().OrgExchangeIdentification(secondId).Build())
                    .StartAsyncExchange(second.OnResult, second.OnError);
                var result = outcome.Result();

                Assert.Equal(ResponseCode.SUCC, result.Response);
                Assert.Equal(id, result.OrgExchangeIdentification);
                Assert.Equal("SUCC", result.PaymentResult);
                // For a payment, only the payment part of the stored result is filled, and
                // RefundResult stays null or empty.
                Assert.True(string.IsNullOrEmpty(result.RefundResult));
                Assert.Equal(secondId, second.Result().OrgExchangeIdentification);
            }
            finally
            {
                Stand.Delay(0);
            }
        }
    }
}
