/*
 * Drives each Form1 button through the single shared App, clicking on the form's UI thread and
 * checking the text that appears in the lower box. App.Shared is one form for every test and
 * parallel runs are switched off, so anything the form keeps between clicks, such as the last
 * payment or pre-authorization, carries over from test to test. Tests whose button acts on an
 * earlier exchange make that exchange first through Pay or PreAuth instead of relying on test
 * order. Buttons that open a dialog are clicked with ClickToOpen; the dialog is then found with
 * Open and driven with In.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SaleSystemDemo.Tests
{
    /// <summary>
    /// One test a button of Form1, clicked in the running form, read from its lower box.
    /// </summary>
    public class ButtonTests
    {
        /// <summary>
        /// Every test instance takes the same App, so all tests share one running Form1 and
        /// whatever exchanges it has stored.
        /// </summary>
        private readonly App app = App.Shared;

        /// <summary>
        /// Makes a payment and waits for "cashback:", so the payment result is written before the
        /// caller clicks a button that refers to it; returns the box text.
        /// </summary>
        private string Pay()
        {
            app.Click("Payment");
            return app.Received("cashback:");
        }

        /// <summary>
        /// Leaves a pre-authorization stored for a later completion; it only waits for the result
        /// and checks nothing in it.
        /// </summary>
        private void PreAuth()
        {
            app.Click("PreAuth");
            app.Received("preAuthResult:");
        }

        [Fact]
        public void PaymentShowsItsRequestAndTheApprovedResult()
        {
            var received = Pay();

            // The request box shows the 2.99 the Payment button sends, the amount the reversal and
            // balance tests rely on.
            Assert.Contains("totalAmount:2.99", app.Sent);
            Assert.Contains("response:SUCC", received);
            Assert.Contains("transactionType:CRDP", received);
            Assert.Contains("maskedPAN:476173******0010", received);
            Assert.DoesNotContain("accountType:", received);
        }

        [Fact]
        public void PreAuthIsApproved()
        {
            app.Click("PreAuth");

            var received = app.Received("preAuthResult:");
            Assert.Contains("response:SUCC", received);
            Assert.Contains("transactionType:RESA", received);
        }

        [Fact]
        public void PreauthCompletionRefersToTheStoredPreAuth()
        {
            PreAuth();
            // The completion refers to the pre-authorization made just before, and its result
            // carries an amount of 0.99.
            app.Click("PreauthCompletion");

            var received = app.Received("preAuthCompletionResult:");
            Assert.Contains("response:SUCC", received);
            Assert.Contains("totalAmount:0.99", received);
        }

        [Fact]
        public void RefundRefersToTheStoredPayment()
        {
            // A payment is made first so the refund has a stored payment to refer to; the result
            // carries its own amount of 0.09.
            Pay();
            app.Click("Refund");

            var received = app.Received("refundResult:");
            Assert.Contains("response:SUCC", received);
            Assert.Contains("transactionType:RFND", received);
            Assert.Contains("totalAmount:0.09", received);
        }

        [Fact]
        public void ReversalRefersToTheStoredPayment()
        {
            Pay();
            // The reversal acts on the payment just made, and its result repeats that payment's
            // 2.99.
            app.Click("Reversal");

            var received = app.Received("reversalResult:");
            Assert.Contains("response:SUCC", received);
            Assert.Contains("totalAmount:2.99", received);
        }

        [Fact]
        public void AuthAjustmentRefersToTheStoredPayment()
        {
            Pay();
            // The adjustment refers to the payment just made and requests 0.88.
            app.Click("AuthAjustment");

            var received = app.Received("authorizationAdjustmentResult:");
            Assert.Contains("response:SUCC", received);
            Assert.Contains("requestedAmount:0.88", received);
        }

        [Fact]
        public void CardHoldAuthShowsTheResult()
        {
            // The wait is on the cashier identification line; the approval is then checked in the
            // same text.
            app.Click("CardHold-Auth");

            Assert.Contains("response:SUCC", app.Received("cashierIdentification:1234567890"));
        }

        [Fact]
        public void TransmitMessageShowsWhatTheHostReceived()
        {
            app.Click("TransmitMessage");

            // The wait ends once the received message appears in the box, and that text must also
            // show the approval.
            Assert.Contains("response:SUCC", app.Received("receivedMessage:Hello CallanexNPT"));
        }

        [Fact]
        public void PrintSendsTheReceiptCommands()
        {
            // Print follows a payment, so there is a stored result for it to print.
            Pay();
            app.Click("Print");

            Assert.Contains("response:SUCC", app.Received("response:"));
            // combineCommands is called on the UI thread through On, and its bytes are read as
            // ASCII to find the terminal id among the receipt commands.
            Assert.Contains("TERMINAL ID:00000001", System.Text.Encoding.ASCII.GetString(app.On(() => app.Form.combineCommands())));
        }

        [Fact]
        public void DisplayShowsTheResult()
        {
            app.Click("Display");

            Assert.Contains("response:SUCC", app.Received("response:"));
        }

        [Fact]
        public void AbortNamesTheExchangeSentBefore()
        {
            // Abort is sent only after the payment has finished, so no exchange is open and the
            // answer is FAIL with that reason.
            Pay();
            app.Click("Abort");

            var received = app.Received("response:");
            Assert.Contains("response:FAIL", received);
            Assert.Contains("responseReason:No exchange in progress", received);
        }

        /// <summary>
        /// Reads the balance from the inquiry result: the text after "currentBalance:" (15
        /// characters) up to the next newline, trimmed and parsed with the invariant culture. For
        /// "currentBalance:97.01\n" it returns 97.01m in any locale.
        /// </summary>
        private decimal Balance()
        {
            app.Click("BalanceInquiry");
            var received = app.Received("currentBalance:");
            Assert.Contains("cardBrand:VISA", received);
            return decimal.Parse(received.Substring(received.IndexOf("currentBalance:") + 15).Split('\n')[0].Trim(),
                System.Globalization.CultureInfo.InvariantCulture);
        }

        [Fact]
        public void BalanceInquiryShowsTheBalanceLessAPaymentAndRestoredByItsReversal()
        {
            var before = Balance();
            Pay();
            // The 2.99 payment must lower the balance by exactly that much; decimal keeps the
            // difference exact, for example 100.00 - 2.99 = 97.01.
            Assert.Equal(before - 2.99m, Balance());
            // The reversal refers to the payment just made, so the balance must return to its
            // first value.
            app.Click("Reversal");
            app.Received("reversalResult:");
            Assert.Equal(before, Balance());
        }

        [Fact]
        public void MessageStatusShowsTheStoredResultOfTheExchangeSentBeforeAndKeepsTheOriginals()
        {
            // The pre-authorization comes first and the payment last, so MessageStatus must report
            // the payment, the exchange sent just before it.
            PreAuth();
            Pay();
            app.Click("MessageStatus");

            var received = app.Received("paymentResult:");
            Assert.Contains("transactionResponse:SUCC", received);
            Assert.Contains("totalAmount:2.99", received);

            // The completion still finds the earlier pre-authorization, so the status query did
            // not replace what was stored.
            app.Click("PreauthCompletion");
            Assert.Contains("response:SUCC", app.Received("preAuthCompletionResult:"));
        }

        [Fact]
        public void ReconciliationShowsTheTotals()
        {
            Pay();
            app.Click("Reconciliation");

            var received = app.Received("transTotals:totalNum:");
            Assert.Contains("brand:VISA", received);
            // The date-time is checked only for the yyyy-MM-ddT form, not for a fixed value.
            Assert.Matches(@"transactionDateTime:\d{4}-\d\d-\d\dT", received);
        }

        [Fact]
        public void NfcTagShowsTheResult()
        {
            app.Click("NfcTag");

            Assert.Contains("response:SUCC", app.Received("response:"));
        }

        [Fact]
        public void ClearRememberLeavesPaymentsWorking()
        {
            app.Click("ClearRemember");

            // A payment still succeeds after the remembered choice has been cleared.
            Assert.Contains("response:SUCC", Pay());
        }

        [Fact]
        public void TerminalEventsArePrintedFromTheStart()
        {
            Pay();

            // No button starts event listening, yet the completion event that follows the payment
            // is shown in the box.
            Assert.Contains("EventToNotify", app.Received("EventToNotify2Code:COMP"));
        }

        [Fact]
        public void StartDiscoverListsTheTerminalAndStopDiscoverKeepsIt()
        {
            app.Click("Start Discover");
            // Waits until the discovered-terminal count of 1 is shown, then checks the serial
            // number and address.
            var received = app.Received("Size=1");
            Assert.Contains("sn:DX0001", received);
            Assert.Contains("address:127.0.0.1:9001", received);

            app.Click("Stop Discover");
            // ClickToOpen is used because this handler shows a modal dialog; Click would block in
            // Invoke until the dialog closed.
            app.ClickToOpen("Address Payment");
            var dialog = app.Open<FormSetAddress>();
            // The discovered address is still offered after Stop Discover. This In leaves the
            // dialog open, so it returns only when its wait of 100 × 20 ms, about 2 seconds, runs
            // out.
            app.In(dialog, c => Assert.Contains("127.0.0.1:9001", ((ComboBox)c("comboBoxAddress")).Items.Cast<object>()));
            // Cancel closes the dialog, so In returns once the click handler has ended.
            app.In(dialog, c => ((Button)c("buttonCancel")).PerformClick());
        }

        [Fact]
        public void ShowAllServiceListsTheServices()
        {
            app.Click("ShowAllService");

            Assert.Contains("serviceId:CARD_PAYMENT", app.Received("serviceType:NFCTag"));
        }

        [Fact]
        public void ServicePaymentGoesToTheChosenService()
        {
            // Discovery and the service list are run first; the dialog's SN and service id lists
            // are then expected to hold their entries.
            app.Click("Start Discover");
            app.Click("ShowAllService");
            app.Received("serviceType:");
            app.ClickToOpen("Service Payment");
            var dialog = app.Open<FormSetSNServiceId>();
            app.In(dialog, c =>
            {
                var sn = (ComboBox)c("comboBoxSN");
                Assert.Contains("DX0001", sn.Items.Cast<object>());
                sn.Text = "DX0001";
                var serviceId = (ComboBox)c("comboBoxServiceId");
                Assert.Contains("CARD_PAYMENT", serviceId.Items.Cast<object>());
                serviceId.Text = "CARD_PAYMENT";
                ((Button)c("buttonOK")).PerformClick();
            });

            // The result names DX0001 as recipient, showing the payment went to the chosen
            // terminal.
            Assert.Contains("recipientPartyIdentification:DX0001", app.Received("cashback:"));
        }

        [Fact]
        public void AddressPaymentGoesToTheChosenAddress()
        {
            app.Click("Start Discover");
            app.ClickToOpen("Address Payment");
            var dialog = app.Open<FormSetAddress>();
            app.In(dialog, c =>
            {
                ((ComboBox)c("comboBoxAddress")).SelectedIndex = 0;
                Assert.Equal("9001", c("textBoxPort").Text);
                ((Button)c("buttonOK")).PerformClick();
            });

            // The payment sent to the chosen address is approved.
            Assert.Contains("response:SUCC", app.Received("cashback:"));
        }
    }
}
