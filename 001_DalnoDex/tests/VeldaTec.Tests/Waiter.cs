using System;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VeldaTec.Tests
{
    /// <summary>
    /// Receives one exchange's error or result callback; Result and Error wait for it.
    /// </summary>
    public class Waiter<T>
    {
        private readonly ManualResetEvent done = new ManualResetEvent(false);
        private T result;
        private int code;
        private string message;
        private bool failed;
        private object callbacks;

        /// <summary>
        /// Keeps the callback struct handed to VeldaTec, and so its delegates, alive until its
        /// callback has come, as Form1 does with its fields.
        /// </summary>
        public TCallbacks Keep<TCallbacks>(TCallbacks callbacks)
        {
            this.callbacks = callbacks;
            return callbacks;
        }

        public void OnError(int code, string msg)
        {
            this.code = code;
            message = msg;
            failed = true;
            done.Set();
        }

        public void OnResult(T result)
        {
            this.result = result;
            done.Set();
        }

        public T Result()
        {
            Assert.True(done.WaitOne(5000), "no callback");
            Assert.False(failed, "error callback: " + code + " " + message);
            return result;
        }

        public string Error()
        {
            Assert.True(done.WaitOne(5000), "no callback");
            Assert.True(failed, "a result came instead of the error callback");
            return code + " " + message;
        }
    }

    public static class Stand
    {
        private static int reference;

        /// <summary>A transaction reference no other test uses.</summary>
        public static string Reference()
        {
            return "T" + Interlocked.Increment(ref reference).ToString("d6") + Environment.TickCount;
        }

        /// <summary>Delays the stand-in's results; the native side reads the variable at each exchange.</summary>
        public static void Delay(int milliseconds)
        {
            Environment.SetEnvironmentVariable("DALNODEX_STUB_DELAY_MS", milliseconds.ToString());
        }
    }
}
