using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CustomExplorer.Tests
{
    /// <summary>
    /// The real MainForm, started in a fresh working directory with default settings, as the
    /// program starts it. Private members are reached by name.
    /// </summary>
    public class App : IDisposable
    {
        public readonly MainForm Form;
        public readonly string Dir;
        // What the explorer and notepad.exe stand-ins were asked to open (STUB_LOG).
        public readonly string Log;

        /// <param name="settings">Changes the default settings before the form loads them.</param>
        public App(Action settings = null)
        {
            Dir = Path.Combine(Path.GetTempPath(), "ce-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Directory.SetCurrentDirectory(Dir);
            Log = Path.Combine(Dir, "stub.log");
            Environment.SetEnvironmentVariable("STUB_LOG", Log);
            typeof(SettingsExplorer).TypeInitializer.Invoke(null, null);
            SettingsExplorer.Profile = null;
            settings?.Invoke();
            Form = new MainForm();
            Form.Show();
            Pump(200);
        }

        public T Get<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public void Set(string name, object value)
        {
            typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Form, value);
        }

        /// <summary>Calls a private method of the form, e.g. a handler with (null, EventArgs.Empty).</summary>
        public object Call(string name, params object[] args)
        {
            object result = typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);
            Pump(50);
            return result;
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
            Pump(50);
        }

        /// <summary>
        /// CloseNotif disposes the tray icon's Icon, the form's default one that Mono shares with
        /// every later form: a test that closes the program gives the tray a copy first.
        /// </summary>
        public void KeepIcon()
        {
            Get<NotifyIcon>("notifyIcon").Icon = (System.Drawing.Icon)Form.Icon.Clone();
        }

        public string[] Opened()
        {
            return File.Exists(Log) ? File.ReadAllLines(Log) : new string[0];
        }

        public static void Pump(int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            while (watch.ElapsedMilliseconds < ms);
        }

        /// <summary>Pumps messages until the condition holds or the time is out.</summary>
        public static bool WaitFor(Func<bool> condition, int ms = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > ms) return false;
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }

        /// <summary>
        /// Answers the next message box with the given result from another thread and gives its
        /// text (Mono's MessageBoxForm keeps it in a private field); null when none shows within ms.
        /// </summary>
        public static Task<string> Answer(DialogResult result = DialogResult.OK, int ms = 15000)
        {
            return Task.Run(() =>
            {
                Form box = null;
                Stopwatch watch = Stopwatch.StartNew();
                while ((box = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) == null)
                {
                    if (watch.ElapsedMilliseconds > ms) return null;
                    Thread.Sleep(20);
                }
                string text = null;
                box.Invoke(new Action(() =>
                {
                    text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                    box.DialogResult = result;
                    box.Close();
                }));
                return text;
            });
        }

        public void Dispose()
        {
            Widget widget = Get<Widget>("Widget");
            Form.Dispose();
            widget.Dispose();
            Pump(50);
        }
    }
}
