using System.Text;
using System.Threading;
using VeldaTec;
using Xunit;

namespace VeldaTec.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Payment()
        {
            stPaymentResult got = default;
            var done = new ManualResetEvent(false);
            var p = new CPayment();
            p.totalAmount("12.34");
            p.currency(ISO4217ActiveCurrency.EUR);
            p.transactionReference("T1");
            var cb = new ST_Payment_Callback_Func { onError = (c, m) => done.Set(), onResult = r => { got = r; done.Set(); } };
            Assert.True(p.startAsyncExchange(cb));
            Assert.True(done.WaitOne(5000));
            Assert.Equal("SUCC", got.response);
            Assert.Equal("12.34", got.totalAmount);
            Assert.Equal("EUR", got.currency);
            System.GC.KeepAlive(cb.onResult);
        }
    }
}
