using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SaleSystemDemo.Tests
{
    /// <summary>
    /// The real Form1, run as the program runs it: on its own UI thread with a message loop.
    /// Buttons are clicked there, and the boxes and dialogs are read there.
    /// </summary>
    public class App
    {
        public static readonly App Shared = new App();

        public Form1 Form;

        public App()
        {
            var shown = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                Form = new Form1();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(shown.WaitOne(20000), "Form1 did not show");
        }

        public T On<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        private Button Button(string text)
        {
            return Form.Controls.OfType<Button>().Single(b => b.Text == text);
        }

        /// <summary>Clicks a button whose handler returns at once.</summary>
        public void Click(string text)
        {
            On(() => { Button(text).PerformClick(); return 0; });
        }

        /// <summary>Clicks a button whose handler opens a modal dialog or message box.</summary>
        public void ClickToOpen(string text)
        {
            Form.BeginInvoke(new Action(() => Button(text).PerformClick()));
        }

        public string Sent => On(() => Control("richTextBoxSend").Text);

        /// <summary>The lower box once it holds the expected text.</summary>
        public string Received(string expected)
        {
            string text = "";
            for (int wait = 0; wait < 100 && !text.Contains(expected); wait++)
            {
                Thread.Sleep(50);
                text = On(() => Control("richTextBoxRecv").Text);
            }
            Assert.Contains(expected, text);
            return text;
        }

        private Control Control(string name)
        {
            return Form.Controls.Find(name, true).Single();
        }

        /// <summary>The form of type T now shown (a dialog, or Mono's message box form).</summary>
        public T Open<T>(Func<Form, bool> match = null) where T : Form
        {
            for (int wait = 0; wait < 100; wait++)
            {
                var open = On(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f != Form && f.Visible && (match == null || match(f))));
                if (open != null)
                    return open;
                Thread.Sleep(50);
            }
            throw new Xunit.Sdk.XunitException("no " + typeof(T).Name + " opened");
        }

        /// <summary>
        /// Runs an action on a dialog's own controls, on the UI thread; if that closes the dialog,
        /// returns once the click handler that opened it has run to its end.
        /// </summary>
        public void In(Form dialog, Action<Func<string, Control>> act)
        {
            On(() => { act(name => dialog.Controls.Find(name, true).Single()); return 0; });
            for (int wait = 0; wait < 100 && On(() => dialog.Visible); wait++)
                Thread.Sleep(20);
        }

        /// <summary>The text of the message box Form1 shows, which is then closed.</summary>
        public string MessageBoxText()
        {
            var box = Open<Form>(f => f.GetType().Name.Contains("MessageBox"));
            var text = On(() => string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box))));
            On(() => { box.Close(); return 0; });
            return text;
        }
    }
}
