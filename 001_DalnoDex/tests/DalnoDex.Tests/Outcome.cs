using System;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalnoDex.Tests
{
    /// <summary>
    /// Receives one exchange's result or error callback; Result and Error wait for it.
    /// </summary>
    public class Outcome<T>
    {
        private readonly ManualResetEventSlim done = new ManualResetEventSlim();
        private T result;
        private string error;

        public void OnResult(T value)
        {
            result = value;
            done.Set();
        }

        public void OnError(int code, string message)
        {
            error = code + " " + message;
            done.Set();
        }

        public T Result()
        {
            Assert.True(done.Wait(5000), "no callback");
            Assert.True(error == null, "error callback: " + error);
            return result;
        }

        public string Error()
        {
            Assert.True(done.Wait(5000), "no callback");
            Assert.True(error != null, "a result came instead of the error callback");
            return error;
        }
    }

    public static class Stand
    {
        private static int reference;

        public static string Reference() => "D" + Interlocked.Increment(ref reference).ToString("d6") + Environment.TickCount64;

        [DllImport("libc", EntryPoint = "setenv")]
        private static extern int SetEnvironment(string name, string value, int overwrite);

        /// <summary>Delays the stand-in's results; the native side reads the variable at each exchange.</summary>
        public static void Delay(int milliseconds) => SetEnvironment("DALNODEX_STUB_DELAY_MS", milliseconds.ToString(), 1);

        /// <summary>Clears the settings manager's default destination, which this layer cannot unset.</summary>
        [DllImport("DalnoDex.dll")]
        public static extern void ClearSettingOption();
    }
}
