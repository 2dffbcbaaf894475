using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using StandIn;
using Xunit;
using ZALRANIX;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZALRANIX.Tests
{
    /// <summary>
    /// Runs Form1 as Program runs it (Application.Run on an STA thread), in a fresh folder with
    /// the program's cfg files and a stand-in adapter state of the test's own.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        public const string N64Port = "[port 1]\nplayer = 1\ntype = 0x13\nfirmware = 4.2\nproduct = 1\nflags = 0x10\nfactory_flags = 0x00\n" +
            "eeprom = 00 04 00 00 00 00 00 00 00 00 01 00 00 00 00 00 00 01 02 03 04 05 06 07 08 09 0A 0B 0C 0D 0E 0F 10 11 12 13 14 15 16 17 18\n" +
            "buttons = 05 00 00\naxes = 80 80 00 A0 60 00 00 00 02\n";
        public const string PsxPort = "[port 2]\nplayer = 2\ntype = 0x79\nfirmware = 3.1\nproduct = 2\nflags = 0x50\nfactory_flags = 0x00\n" +
            "buttons = 00 01 00\naxes = 40 C0 80 80 80 00 00 00 08\npressure = 10 20 30 40 50 60 70 80 90 A0 B0 C0\n";

        public readonly string Folder;
        public Form1 Form;
        Thread ui;
        Exception failure;
        static readonly string home = Directory.GetCurrentDirectory();

        public Harness(string state = N64Port + PsxPort, bool start = true)
        {
            Folder = Path.Combine(Path.GetTempPath(), "zalrovia-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            foreach (string f in new[] { "APITOOL.cfg", "mappings.cfg" })
                File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Harness).Assembly.Location), f), Path.Combine(Folder, f));
            File.WriteAllText(Path.Combine(Folder, "adapter.state"), state);
            Directory.SetCurrentDirectory(Folder);
            Adapter.Load(Path.Combine(Folder, "adapter.state"));
            // DirectInputWrapper keeps its findings in statics, as for one start a process.
            foreach (string f in new[] { "device1", "device2", "device3", "device4" })
                typeof(DirectInputWrapper).GetField(f, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(DirectInputWrapper).GetField("nextSlot", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
            typeof(DirectInputWrapper).GetField("fourPlayCheck", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new int[4]);
            if (start) Start();
        }

        /// <summary>Program.Main's work on a thread of its own; returns once the window is shown.</summary>
        public void Start()
        {
            var shown = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                try
                {
                    Form = new Form1();
                    Form.Shown += (s, e) => shown.Set();
                    Application.Run(Form);
                }
                catch (ThreadAbortException) { Thread.ResetAbort(); }
                catch (Exception e) { failure = e; }
                shown.Set();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            WaitFor(() => shown.WaitOne(0) || Dialog() != null, 20000);
        }

        public Thread UiThread { get { return ui; } }

        /// <summary>Runs on the window's thread and returns what f returns.</summary>
        public T Ui<T>(Func<T> f)
        {
            if (failure != null) throw failure;
            return On(Form, f);
        }

        /// <summary>Runs on control's thread and returns what f returns; a thread that does not answer in a minute fails the test.</summary>
        public static T On<T>(Control control, Func<T> f)
        {
            if (!control.InvokeRequired) return f();
            IAsyncResult call = control.BeginInvoke(f);
            if (!call.AsyncWaitHandle.WaitOne(60000)) throw new TimeoutException("the window's thread did not answer");
            return (T)control.EndInvoke(call);
        }

        public void Ui(Action a)
        {
            Ui<object>(() => { a(); return null; });
        }

        /// <summary>Starts a on the window's thread without waiting (for handlers that open a dialog).</summary>
        public IAsyncResult Post(Action a)
        {
            return Form.BeginInvoke(a);
        }

        public T Control<T>(string name) where T : Control
        {
            return Ui(() => (T)Form.Controls.Find(name, true).First());
        }

        /// <summary>Calls one of Form1's own (private) methods on the window's thread.</summary>
        public object Call(string method, params object[] args)
        {
            MethodInfo m = typeof(Form1).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return Ui(() => m.Invoke(Form, args));
        }

        public void Click(string handler)
        {
            Call(handler, null, EventArgs.Empty);
        }

        public T Field<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public static void WaitFor(Func<bool> condition, int ms = 10000)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > until) throw new TimeoutException("condition not met in " + ms + " ms");
                Thread.Sleep(50);
            }
        }

        /// <summary>The open message box (or another modal dialog the program shows), if any.</summary>
        public static Form Dialog()
        {
            try
            {
                return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
            }
            catch (InvalidOperationException) { return null; }
        }

        /// <summary>The text of a message box.</summary>
        public static string Text(Form box)
        {
            FieldInfo f = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return (string)f.GetValue(box);
        }

        /// <summary>Waits for a message box, answers it (Yes, No, OK, Cancel) and returns its text.</summary>
        public static string Answer(string button = "OK", int ms = 15000)
        {
            Form box = null;
            WaitFor(() => (box = Dialog()) != null, ms);
            string text = Text(box);
            DialogResult result = (DialogResult)Enum.Parse(typeof(DialogResult), button);
            box.BeginInvoke(new Action(() => { box.DialogResult = result; box.Close(); }));
            WaitFor(() => Dialog() != box, 5000);
            return text;
        }

        public Port Port(int socket)
        {
            return Adapter.Ports.First(p => p.Socket == socket);
        }

        public bool Received(string text)
        {
            lock (Adapter.Received) return Adapter.Received.Any(l => l.Contains(text));
        }

        public void Dispose()
        {
            try
            {
                if (Form != null && ui.IsAlive && Form.IsHandleCreated)
                    Form.BeginInvoke(new Action(() => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) if (f != Form) f.Close(); Form.Close(); }));
                if (ui != null && !ui.Join(5000)) ui.Abort();
            }
            catch (Exception) { }
            Adapter.Load(Path.Combine(Folder, "adapter.state"));
            Directory.SetCurrentDirectory(home);
        }
    }
}
