/*
 * Exercises the buttons that change settings: each dialog is opened with ClickToOpen, filled
 * through In and usually confirmed with its OK button, and a payment then shows whether the
 * setting took effect. All tests share one running Form1, so a test that changes a setting undoes
 * it in a finally block with ClearSettingOption, or ClearRemember for the remember strategy. A
 * failed assertion therefore does not leave that setting in force for later tests.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SaleSystemDemo.Tests
{
    /// <summary>
    /// The settings buttons and their dialogs; each test puts the process-wide settings back.
    /// </summary>
    public class SettingsButtonTests
    {
        private readonly App app = App.Shared;

        /// <summary>
        /// Waits on "response", a wider marker than "cashback:", so the wait also ends for payments
        /// that a setting makes fail with a code.
        /// </summary>
        private string Pay()
        {
            app.Click("Payment");
            return app.Received("response");
        }

        /// <summary>
        /// Opens the dialog of type T behind a button and runs fill on its controls. When fill
        /// closes the dialog, it returns after the button's handler has finished, so the setting is
        /// in place before the next click.
        /// </summary>
        private void Dialog<T>(string button, System.Action<System.Func<string, Control>> fill) where T : Form
        {
            app.ClickToOpen(button);
            var dialog = app.Open<T>();
            app.In(dialog, fill);
        }

        /// <summary>
        /// Presses OK; its shape lets it be passed straight in as a fill action, as the
        /// remember-strategy cleanup does.
        /// </summary>
        private static void Ok(System.Func<string, Control> c) => ((Button)c("buttonOK")).PerformClick();

        [Fact]
        public void GlobalAddressRoutesPaymentsUntilClearSettingOption()
        {
            try
            {
                // Port 9999 differs from the discovered terminal's 9001, and the payment sent to
                // it must report code=1001.
                Dialog<FormSetAddress>("Global Address", c => { c("textBoxIp").Text = "127.0.0.1"; c("textBoxPort").Text = "9999"; Ok(c); });
                Assert.Contains("code=1001", Pay());
            }
            finally
            {
                // Runs even if the assertion fails, so the address does not stay set for other
                // tests.
                app.Click("ClearSettingOption");
            }
            // Once cleared, payments go back to the default route and succeed.
            Assert.Contains("response:SUCC", Pay());
        }

        [Fact]
        public void GlobalSettingsSnFromTheServiceListRoutesPayments()
        {
            // The service list is loaded first, and the SN and service id chosen in the dialog are
            // checked against it.
            app.Click("ShowAllService");
            app.Received("serviceType:");
            try
            {
                Dialog<FormSetSNServiceId>("Global Settings SN", c => { c("comboBoxSN").Text = "DX0001"; c("comboBoxServiceId").Text = "CARD_PAYMENT"; Ok(c); });
                Assert.Contains("recipientPartyIdentification:DX0001", Pay());
            }
            finally
            {
                app.Click("ClearSettingOption");
            }
        }

        [Fact]
        public void GlobalSettingsSnThatTheServiceListLacksIsRefused()
        {
            app.Click("ShowAllService");
            app.Received("serviceType:");
            // A service id that the SN does not list is refused with a message box, which
            // MessageBoxText reads and closes. Nothing is set, so no cleanup follows.
            Dialog<FormSetSNServiceId>("Global Settings SN", c => { c("comboBoxSN").Text = "DX0001"; c("comboBoxServiceId").Text = "NO_SUCH_SERVICE"; Ok(c); });
            Assert.Contains("This SN does not have this service id.", app.MessageBoxText());

            // This time only the service id is filled, and the dialog must report the SN as empty.
            Dialog<FormSetSNServiceId>("Global Settings SN", c => { c("comboBoxServiceId").Text = "CARD_PAYMENT"; Ok(c); });
            Assert.Contains("The SN is empty.", app.MessageBoxText());
        }

        [Fact]
        public void WhiteListRefusesATerminalLeftOffItUntilItIsDeleted()
        {
            try
            {
                // With only OTHER on the white list, the terminal is refused and the payment
                // reports code=1003.
                Dialog<FormWhiteList>("White List", c => { c("comboBoxSN").Text = "OTHER"; ((Button)c("buttonAdd")).PerformClick(); Ok(c); });
                Assert.Contains("code=1003", Pay());

                Dialog<FormWhiteList>("White List", c =>
                {
                    var list = (ListBox)c("listBoxWhiteList");
                    // When the dialog is reopened the list still holds exactly that one entry.
                    Assert.Equal(new object[] { "OTHER" }, list.Items.Cast<object>().ToArray());
                    list.SelectedIndex = 0;
                    ((Button)c("buttonDelete")).PerformClick();
                    Ok(c);
                });
                // With the entry deleted, payments go through again.
                Assert.Contains("response:SUCC", Pay());
            }
            finally
            {
                app.Click("ClearSettingOption");
            }
        }

        [Fact]
        public void ClearSettingOptionClearsTheWhiteList()
        {
            // ClearSettingOption is the step under test here, so it is not in a finally block.
            Dialog<FormWhiteList>("White List", c => { c("comboBoxSN").Text = "OTHER"; ((Button)c("buttonAdd")).PerformClick(); Ok(c); });
            app.Click("ClearSettingOption");

            Assert.Contains("response:SUCC", Pay());
        }

        [Fact]
        public void SetConnectionMethodFiltersDiscoveryAndCancelChangesNothing()
        {
            // Cancel comes first: discovery afterwards still finds the one terminal, so cancelling
            // changed nothing.
            Dialog<FormChooseConnectionMethod>("Set Connection Method", c => ((Button)c("buttonCancel")).PerformClick());
            app.Click("Start Discover");
            app.Received("Size=1");
            try
            {
                // With discovery limited to USB, no terminal is found and the count is 0.
                Dialog<FormChooseConnectionMethod>("Set Connection Method", c => { ((ComboBox)c("comboBoxMethod")).SelectedItem = "USB"; Ok(c); });
                app.Click("Start Discover");
                app.Received("Size=0");
            }
            finally
            {
                app.Click("ClearSettingOption");
            }
        }

        [Fact]
        public void RememberStrategyOffersTheStrategiesAndPaymentsGoOn()
        {
            try
            {
                Dialog<FormChooseRememberStrategy>("Remember strategy", c =>
                {
                    var strategies = (ComboBox)c("comboBoxStrategy");
                    // The dialog must offer exactly these six strategies, in this order.
                    Assert.Equal(new object[] { "ONCE", "SERVICE", "SINGLE", "TEMP", "ALWAYS", "DEFAULT" }, strategies.Items.Cast<object>().ToArray());
                    strategies.SelectedItem = "ALWAYS";
                    Ok(c);
                });
                Assert.Contains("response:SUCC", Pay());
            }
            finally
            {
                // Confirms the dialog with whatever it shows, then ClearRemember drops what was
                // remembered.
                Dialog<FormChooseRememberStrategy>("Remember strategy", Ok);
                app.Click("ClearRemember");
            }
        }
    }
}
