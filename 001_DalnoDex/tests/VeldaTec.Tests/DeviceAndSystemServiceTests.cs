/*
 * Runs the device services (display, print, transmission, NFC tag) and the system services (abort,
 * message status) of the VeldaTec layer. Each test builds a parameter, starts an exchange with
 * StartAsyncExchange, and passes it a callback structure wrapped by Waiter.Keep. Waiter's Result
 * or Error then gives what the onResult or onError callback delivered. The abort test uses
 * Stand.Delay to hold a payment open long enough to abort it. The message-status test reads a
 * finished payment back by the exchange identification that Pay returns.
 */
using System.Collections.Generic;
using VeldaTec;
using Xunit;

namespace VeldaTec.Tests
{
    public class DeviceAndSystemServiceTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so both services are fetched again for
        /// every test.
        /// </summary>
        private readonly DeviceService device = RetailerManager.GetInstance().ProvideDeviceService();
        private readonly SystemService system = RetailerManager.GetInstance().provideSystemService();

        [Fact]
        public void DisplayAnswersOneOutputAMessage()
        {
            // The builder path sends one message and gets one output back. The second half calls
            // CDisplay directly with two messages, and the outputs keep their order, so index 1
            // holds the second message.
            var w = new Waiter<stDisplayResult>();
            device.NewDisplayExchange(DisplayParam.NewBuilder().format("TEXT").messageContent("Insert card").Build())
                .StartAsyncExchange(w.Keep(new ST_Display_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
            var result = w.Result();

            Assert.Equal("SUCC", result.response);
            Assert.Equal(1, result.outputResultListNum);
            Assert.Equal("Insert card", result.outputResultList[0].Content);

            var shown = new Waiter<stDisplayResult>();
            var display = new CDisplay();
            display.displayContents(new List<ActionMessageParam> {
                new ActionMessageParam { format = "TEXT", messageContent = "Welcome" },
                new ActionMessageParam { format = "TEXT", messageContent = "Total 2.99" } });
            display.startAsyncExchange(shown.Keep(new ST_Display_Callback_Func { onError = shown.OnError, onResult = shown.OnResult }));
            var contents = shown.Result();
            Assert.Equal(2, contents.outputResultListNum);
            Assert.Equal("Total 2.99", contents.outputResultList[1].Content);
        }

        [Fact]
        public void PrintFailsWithNothingToPrint()
        {
            // Runs once with an ESC command string and once with null. Only the null case is
            // answered with FAIL, and it still arrives through onResult, not onError.
            foreach (var escCommand in new[] { "\u001b@Hello", null })
            {
                var w = new Waiter<stPrintResult>();
                device.NewPrintExchange(PrintParam.NewBuilder().escCommand(escCommand).Build())
                    .StartAsyncExchange(w.Keep(new ST_Print_Callback_Func { onError = w.OnError, onResult = w.OnResult }));

                Assert.Equal(escCommand == null ? "FAIL" : "SUCC", w.Result().response);
            }
        }

        [Fact]
        public void TransmissionAnswersWithTheMessageTheHostReceived()
        {
            var w = new Waiter<stTransmissionResult>();
            device.NewTransmissionExchange(TransmissionParam.NewBuilder().destinationAddress("host").messageToSend("0200ABCD").Build())
                .StartAsyncExchange(w.Keep(new ST_Transmission_Callback_Func { onError = w.OnError, onResult = w.OnResult }));

            // The received message equals the one sent, so the host echoes messageToSend back.
            Assert.Equal("0200ABCD", w.Result().receivedMessage);
        }

        [Fact]
        public void NfcTagReportsTheTagsDetected()
        {
            var w = new Waiter<stNFCTagResult>();
            device.NewNFCTagExchange(NFCTagParam.NewBuilder().detectCount(3).maximumWaitingTime(10).Build())
                .StartAsyncExchange(w.Keep(new ST_NFCTag_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
            var result = w.Result();

            Assert.Equal("SUCC", result.response);
            // Three detections are requested but the result reports 1, so detectCount in the
            // result counts the tags found, not the number requested.
            Assert.Equal(1, result.detectCount);
        }

        /// <summary>
        /// Returns the exchange identification from StartAsyncExchange without waiting, so a caller
        /// can abort or query the exchange while it is still running.
        /// </summary>
        private string Pay(Waiter<stPaymentResult> w, string reference)
        {
            var param = PaymentParam.NewBuilder().totalAmount("9.99").currency("EUR").transactionReference(reference).Build();
            return RetailerManager.GetInstance().ProvideFinancialService().NewPaymentExchange(param)
                .StartAsyncExchange(w.Keep(new ST_Payment_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
        }

        private stAbortResult Abort(string exchangeId)
        {
            var w = new Waiter<stAbortResult>();
            system.NewAbortExchange(AbortParam.NewBuilder().orgExchangeIdentification(exchangeId).abortReason("test").Build())
                .StartAsyncExchange(w.Keep(new ST_Abort_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
            return w.Result();
        }

        [Fact]
        public void AbortEndsAnExchangeInProgressAndFailsForOneAlreadyEnded()
        {
            var inProgress = new Waiter<stPaymentResult>();
            // With a 1000 ms delay the payment is still running when the abort arrives. The abort
            // answers SUCC, and the payment ends through onError with text containing "aborted".
            Stand.Delay(1000);
            try
            {
                var id = Pay(inProgress, Stand.Reference());
                Assert.Equal("SUCC", Abort(id).response);
                Assert.Contains("aborted", inProgress.Error());
            }
            finally
            {
                // The delay is read at every exchange, so leaving it set would slow every later
                // test.
                Stand.Delay(0);
            }

            var ended = new Waiter<stPaymentResult>();
            var endedId = Pay(ended, Stand.Reference());
            // Waiting for the result first makes sure the exchange has ended, so aborting it
            // answers FAIL.
            ended.Result();
            Assert.Equal("FAIL", Abort(endedId).response);
        }

        [Fact]
        public void MessageStatusReturnsTheStoredResultInTheSlotOfItsKind()
        {
            var payment = new Waiter<stPaymentResult>();
            var reference = Stand.Reference();
            var id = Pay(payment, reference);
            payment.Result();

            // The known identification returns the stored payment in the paymentResult slot and
            // leaves refundResult empty. The unknown identification answers FAIL, still through
            // onResult.
            foreach (var named in new[] { id, "NO-SUCH-EXCHANGE" })
            {
                var w = new Waiter<stMessageStatusResult>();
                system.NewMessageStatusExchange(MessageStatusParam.NewBuilder().orgExchangeIdentification(named).Build())
                    .StartAsyncExchange(w.Keep(new ST_MessageStatus_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
                var result = w.Result();

                if (named == id)
                {
                    Assert.Equal("SUCC", result.response);
                    Assert.Equal("SUCC", result.transactionResponse);
                    Assert.Equal(reference, result.paymentResult.transactionReference);
                    Assert.Equal("9.99", result.paymentResult.totalAmount);
                    Assert.True(string.IsNullOrEmpty(result.refundResult.transactionReference));
                }
                else
                {
                    Assert.Equal("FAIL", result.response);
                }
            }
        }
    }
}
