/*
 * Exercises the static RetailerSettingManager and the RetailerManager event callback against a
 * native library whose settings last for the whole process. Most tests change one setting, run a
 * one-unit payment through PaymentOutcome, and check whether the exchange ends in a result or in
 * an error whose text begins with a numeric code. Each test then puts the setting back, often in a
 * finally block, so that one test's destination, access list or connection methods do not change
 * the outcome of a later test.
 */
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace DalnoDex.Tests
{
    /// <summary>
    /// The static RetailerSettingManager and the event notification; each test puts the
    /// process-wide settings back.
    /// </summary>
    public class SettingsAndEventTests
    {
        /// <summary>
        /// Reduces a payment to one string: the Response value on success, or the "code message"
        /// text when the error callback fired. Result throws XunitException when an error arrived
        /// or nothing came within 5 seconds. The catch then calls Error, which fails only if
        /// neither callback arrived, so a silent exchange takes up to 10 seconds to fail.
        /// </summary>
        private static string PaymentOutcome()
        {
            var outcome = new Outcome<PaymentResult>();
            // A fresh Stand.Reference on each call keeps every payment's transaction reference
            // distinct.
            RetailerManager.ProvideFinancialService()
                .NewPaymentExchange(new PaymentParam.Builder().TotalAmount("1.00").TransactionReference(Stand.Reference()).Build())
                .StartAsyncExchange(outcome.OnResult, outcome.OnError);
            try
            {
                return outcome.Result().Response.ToString();
            }
            catch (Xunit.Sdk.XunitException)
            {
                return outcome.Error();
            }
        }

        [Fact]
        public void DiscoveryAndServiceListAreMapped()
        {
            // The assertions read found and services right after the calls return, so the test
            // relies on both lists being delivered before StartDiscoverServices and ShowAllService
            // return.
            IReadOnlyList<DiscoveredTerminalInfo> found = null;
            IReadOnlyList<TerminalServiceInfo> services = null;

            Assert.True(RetailerSettingManager.StartDiscoverServices(list => found = list));
            Assert.True(RetailerSettingManager.ShowAllService(list => services = list));
            Assert.True(RetailerSettingManager.StopDiscoverServices());

            Assert.Equal("DX0001", Assert.Single(found).Sn);
            Assert.Equal(TerminalCommunicationType.LAN, found[0].CommunicationType);
            Assert.Equal("127.0.0.1:9001", found[0].Address);
            Assert.Contains(services, s => s.ServiceType == ServiceTypes.CARD_PAYMENT && s.ServiceTypeCode == "Purchase");
            Assert.Contains(services, s => s.ServiceType == ServiceTypes.NFC_TAG);
        }

        [Fact]
        public void ConnectionMethodsFilterDiscovery()
        {
            IReadOnlyList<DiscoveredTerminalInfo> found = null;
            try
            {
                // An undefined ConnectionMethod value (9) is refused with false. Enabling only USB
                // and UART then filters out the one terminal, which is reached over LAN, so
                // discovery yields an empty list.
                Assert.False(RetailerSettingManager.EnableConnectMethod((ConnectionMethod)9));
                Assert.True(RetailerSettingManager.EnableConnectMethod(ConnectionMethod.USB, ConnectionMethod.UART));
                RetailerSettingManager.StartDiscoverServices(list => found = list);
                Assert.Empty(found);
            }
            finally
            {
                // Re-enables all three methods so that later discovery tests still see the LAN
                // terminal.
                RetailerSettingManager.EnableConnectMethod(ConnectionMethod.USB, ConnectionMethod.LAN, ConnectionMethod.UART);
            }
        }

        [Fact]
        public void DestinationsRouteTheNextExchanges()
        {
            try
            {
                // Each Destination call routes the next payment. A LAN address on port 9999, where
                // no terminal answers (the terminal is at 9001), gives 1001. An unknown service
                // gives 1002, and the serial DX0001 gives SUCC.
                Assert.True(RetailerSettingManager.Destination(Destinations.TerminalOnLan("127.0.0.1", "9999")));
                Assert.StartsWith("1001 ", PaymentOutcome());
                Assert.True(RetailerSettingManager.Destination(Destinations.ServiceDestination("NO_SUCH_SERVICE", "DX0001")));
                Assert.StartsWith("1002 ", PaymentOutcome());
                Assert.True(RetailerSettingManager.Destination(Destinations.Terminal("DX0001")));
                Assert.Equal("SUCC", PaymentOutcome());
            }
            finally
            {
                Stand.ClearSettingOption();
            }
        }

        [Fact]
        public void AccessListRefusesATerminalLeftOffIt()
        {
            // Once only "OTHER" is on the access list, the terminal DX0001 is refused with 1003.
            // Removing that entry lets the payment through again. The finally block repeats the
            // removal in case an assertion fails between the add and the remove.
            var other = new[] { new WhiteDeviceInfo("OTHER") };
            IReadOnlyList<WhiteDeviceInfo> list = null;
            try
            {
                Assert.True(RetailerSettingManager.AddDeviceAccessList(other));
                Assert.True(RetailerSettingManager.GetDeviceAccessList(l => list = l));
                Assert.Equal("OTHER", Assert.Single(list).sn);
                Assert.StartsWith("1003 ", PaymentOutcome());
                Assert.True(RetailerSettingManager.RemoveDeviceAccessList(other));
                Assert.Equal("SUCC", PaymentOutcome());
            }
            finally
            {
                RetailerSettingManager.RemoveDeviceAccessList(other);
            }
        }

        [Fact]
        public void RememberStrategyAndItsClearCalls()
        {
            // Sets a remember strategy, then runs ClearRememberOptions once each by serial, by
            // service type and by category, and checks that an undefined category (9) is refused.
            // The test ends on ChooseEveryTime so that later tests run with that strategy.
            Assert.True(RetailerSettingManager.ChooseRememberStrategy(RememberStrategy.RememberThisTerminal));
            Assert.Equal("SUCC", PaymentOutcome());
            Assert.True(RetailerSettingManager.ClearRememberOptions("DX0001"));
            Assert.True(RetailerSettingManager.ClearRememberOptions(ServiceTypes.CARD_PAYMENT));
            Assert.True(RetailerSettingManager.ClearRememberOptions(ServiceCategory.FINANCIAL));
            Assert.False(RetailerSettingManager.ClearRememberOptions((ServiceCategory)9));
            Assert.True(RetailerSettingManager.IsShowRememberOption(true));
            Assert.True(RetailerSettingManager.IsShowSettingOption(false));
            Assert.True(RetailerSettingManager.ChooseRememberStrategy(RememberStrategy.ChooseEveryTime));
        }

        [Fact]
        public void EventNotificationReportsTheExchangesOfTheTerminal()
        {
            var events = new List<EventNotificationParam>();
            // The callback can run on another thread, so both the callback and the reader lock the
            // same list.
            RetailerManager.SetOnEventNotificationCallback(e => { lock (events) events.Add(e); });

            PaymentOutcome();
            // Polls up to 50 times at 100 ms intervals, about 5 seconds, for the COMP event. The
            // loop ends either way, and the assertions below report a missing event.
            for (int wait = 0; wait < 50; wait++)
            {
                lock (events) if (events.Exists(e => e.Event == EventToNotifyCode.COMP)) break;
                Thread.Sleep(100);
            }

            lock (events)
            {
                Assert.Contains(events, e => e.Event == EventToNotifyCode.ONPR && e.InitiatingPartyIdentification == "DX0001");
                Assert.Contains(events, e => e.Event == EventToNotifyCode.COMP && e.EventTime.Length > 0);
            }
        }
    }
}
