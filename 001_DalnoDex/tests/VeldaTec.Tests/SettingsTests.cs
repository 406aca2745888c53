/*
 * Drives the settings through both a fresh CRetailerSettingManager and the RetailerSettingManager
 * singleton. Each setting is checked by a one-unit CPayment in PaymentOutcome, which yields either
 * the response string or the "code message" error text (1001, 1002 or 1003 here). The settings
 * live on the native side for the whole process, so tests reset them with DLLProgram's clear calls
 * in finally blocks, and a later assertion can check the reset state.
 */
using System.Collections.Generic;
using System.Text;
using VeldaTec;
using Xunit;

namespace VeldaTec.Tests
{
    /// <summary>
    /// The settings manager, through CRetailerSettingManager and the RetailerSettingManager
    /// singleton; each test puts back what it changed, as the stand-in's settings are process-wide.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// targetSN is called after startAsyncExchange. With the LAN destination set, the
        /// StringBuilder (capacity 64) is filled with the chosen terminal's serial.
        /// </summary>
        private static string PaymentOutcome(StringBuilder targetSN = null)
        {
            var w = new Waiter<stPaymentResult>();
            var payment = new CPayment();
            payment.totalAmount("1.00");
            payment.transactionReference(Stand.Reference());
            payment.startAsyncExchange(w.Keep(new ST_Payment_Callback_Func { onError = w.OnError, onResult = w.OnResult }));
            if (targetSN != null)
                Assert.True(payment.targetSN(targetSN));
            try
            {
                return w.Result().response;
            }
            catch (Xunit.Sdk.XunitException)
            {
                return w.Error();
            }
        }

        [Fact]
        public void DiscoveryAndServiceListReportTheStandInTerminal()
        {
            var manager = new CRetailerSettingManager();
            var found = new List<DiscoveredTerminalInfo>();
            // The discovery callback receives an array and a count passed by ref, and only the
            // first count entries are copied.
            var discovery = new ST_DiscoverDeviceInfo_Callback_Func
            {
                onDiscoverDeviceInfo = (DiscoveredTerminalInfo[] infos, ref int count) => { for (int i = 0; i < count; i++) found.Add(infos[i]); }
            };
            var services = new List<TerminalServiceInfo>();
            var serviceList = new ST_TerminalServiceInfo_Callback_Func
            {
                onTerminalServiceInfo = (TerminalServiceInfo[] infos, ref int count) => { for (int i = 0; i < count; i++) services.Add(infos[i]); }
            };

            Assert.True(manager.startDiscoverServices(discovery));
            Assert.True(manager.showAllService(serviceList));
            Assert.True(manager.stopDiscoverServices());
            // A callback structure with no delegate set is refused with false.
            Assert.False(manager.startDiscoverServices(new ST_DiscoverDeviceInfo_Callback_Func()));
            Assert.False(manager.showAllService(new ST_TerminalServiceInfo_Callback_Func()));

            Assert.Single(found);
            Assert.Equal("DX0001", found[0].sn);
            Assert.Equal("127.0.0.1:9001", found[0].address);
            // commtype is an int, so it is compared with the cast ConnectionMethod.LAN value.
            Assert.Equal((int)ConnectionMethod.LAN, found[0].commtype);
            Assert.Contains(services, s => s.sn == "DX0001" && s.serviceType == "Purchase" && s.serviceId == "CARD_PAYMENT");
        }

        [Fact]
        public void ConnectionMethodsFilterDiscovery()
        {
            // A disposed singleton gets a new handle from GetInstance.
            RetailerSettingManager.GetInstance().Dispose();
            var manager = RetailerSettingManager.GetInstance();
            // Starting at -1 lets the assertion of 0 prove that the callback ran and delivered an
            // empty list.
            int seen = -1;
            var discovery = new ST_DiscoverDeviceInfo_Callback_Func { onDiscoverDeviceInfo = (DiscoveredTerminalInfo[] infos, ref int count) => seen = count };
            try
            {
                Assert.True(manager.enableConnectMethod(ConnectionMethod.USB));
                manager.startDiscoverServices(discovery);
                Assert.Equal(0, seen);
                Assert.True(manager.enableConnectMethod(ConnectionMethod.LAN));
                manager.startDiscoverServices(discovery);
                Assert.Equal(1, seen);
            }
            finally
            {
                DLLProgram.ClearSettingOption();
            }
        }

        [Fact]
        public void ADefaultDestinationThatMatchesNoTerminalEndsInTheErrorCallback()
        {
            var manager = RetailerSettingManager.GetInstance();
            try
            {
                Assert.True(manager.terminal("NO-SUCH-SN"));
                Assert.StartsWith("1001 ", PaymentOutcome());
                Assert.True(manager.serviceDestination("NO_SUCH_SERVICE", "DX0001"));
                Assert.StartsWith("1002 ", PaymentOutcome());
                Assert.True(manager.terminalOnLan("127.0.0.1", "9001"));
                var targetSN = new StringBuilder(64);
                Assert.Equal("SUCC", PaymentOutcome(targetSN));
                Assert.Equal("DX0001", targetSN.ToString());
            }
            finally
            {
                DLLProgram.ClearSettingOption();
            }
            Assert.Equal("SUCC", PaymentOutcome());
        }

        [Fact]
        public void TheAccessListRefusesAnSnLeftOffIt()
        {
            var manager = new CRetailerSettingManager();
            var other = new List<WhiteDeviceInfo> { new WhiteDeviceInfo { sn = "OTHER" } };
            try
            {
                // With only OTHER on the list the payment gets 1003. Adding DX0001 lets it
                // succeed, and deleting OTHER leaves DX0001 alone on the list.
                Assert.True(manager.addDeviceAcessList(other));
                Assert.Equal(new[] { "OTHER" }, manager.getDeviceAcessList().ConvertAll(d => d.sn));
                Assert.StartsWith("1003 ", PaymentOutcome());
                Assert.True(manager.addDeviceAcessList(new List<WhiteDeviceInfo> { new WhiteDeviceInfo { sn = "DX0001" } }));
                Assert.Equal("SUCC", PaymentOutcome());
                Assert.True(manager.delDeviceAcessList(other));
                Assert.Equal(new[] { "DX0001" }, manager.getDeviceAcessList().ConvertAll(d => d.sn));
            }
            finally
            {
                DLLProgram.ClearWhiteListOption();
            }
            // ClearWhiteListOption empties the list, which this read confirms.
            Assert.Empty(manager.getDeviceAcessList());
        }

        [Fact]
        public void RememberStrategyTakesTheWordsOfBothLayers()
        {
            var manager = new CRetailerSettingManager();
            // Words from both layers, and "2", are accepted, while "SOMETIMES" is refused. The
            // test then clears the remembered options by serial, service type and category,
            // deletes the remember parameter, and sets "ONCE" as the final strategy.
            foreach (var words in new[] { "ONCE", "SERVICE", "SINGLE", "TEMP", "ALWAYS", "DEFAULT", "2" })
                Assert.True(manager.chooseRememberStrategy(words));
            Assert.False(manager.chooseRememberStrategy("SOMETIMES"));
            Assert.Equal("SUCC", PaymentOutcome());
            Assert.True(manager.clearRememberOption("DX0001"));
            Assert.True(manager.clearRememberOption(ServiceTypes.CARD_PAYMENT));
            Assert.True(manager.clearRememberOption(ServiceCategory.CATEGORY_FINANCIAL));
            DLLProgram.DeleteRememberParameter();
            Assert.True(manager.chooseRememberStrategy("ONCE"));
        }
    }
}
