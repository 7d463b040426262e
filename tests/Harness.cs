using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Vector.CANalyzer;
using Vector.CANoe.LabVIEWConfigurator;
using Vector.CANoe.LabVIEWConfigurator.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LabVIEWConfigurator.Tests
{
    internal class TestVariable : ILabVIEWVariable
    {
        public TestVariable(string labVIEWName, string sysvarName, int datatype, bool isUsed)
        {
            LabVIEWName = labVIEWName;
            SysvarName = sysvarName;
            Datatype = datatype;
            IsUsed = isUsed;
        }

        public string LabVIEWName { get; set; }
        public string SysvarName { get; set; }
        public int Datatype { get; set; }
        public bool IsUsed { get; set; }
    }

    /// <summary>
    /// The host's part: its service, whose fetch waits for Gate and throws for an address with no
    /// program, and its application. The gate stays shut until a test lets the fetch answer, so it
    /// never answers before the dialog is shown.
    /// </summary>
    internal class TestHost : ILabVIEWService, IApplication, IConfiguration
    {
        public readonly ManualResetEventSlim Gate = new ManualResetEventSlim();
        public readonly Dictionary<string, TestVariable[]> Programs = new Dictionary<string, TestVariable[]>
        {
            ["127.0.0.1"] = new[]
            {
                new TestVariable("Motor speed", "Motor::Speed", 10, true),
                new TestVariable("Motor on", "Motor::On", 0, false),
                new TestVariable("Status", "Bench::Status", 11, false)
            },
            ["127.0.0.2"] = new[] { new TestVariable("Counter", "Bench::Counter", 3, false) }
        };
        public readonly List<string> Log = new List<string>();
        public Form Window;
        public List<ILabVIEWVariable> Configured;

        public string DesignTimeIPAddress { get; set; } = "127.0.0.1";
        public string RunTimeIPAddress { get; set; } = "127.0.0.1";
        public bool UseRunTimeIPAddress { get; set; }
        public string LastError { get; set; }
        public IConfiguration Configuration => this;

        public IEnumerable<ILabVIEWVariable> GetVariablesAtIP(string ip)
        {
            Gate.Wait();
            Log.Add("fetch " + ip);
            if (!Programs.TryGetValue(ip, out TestVariable[] vars))
            {
                throw new InvalidOperationException("No LabVIEW program at " + ip);
            }
            return vars;
        }

        public void SetConfiguredVariables(IEnumerable<ILabVIEWVariable> variables)
        {
            Configured = variables.ToList();
        }

        public void SetModified()
        {
            Log.Add("modified");
        }

        public void ShowHelp(int helpId)
        {
            Log.Add("help " + helpId);
        }

        /// <summary>
        /// Opens the dialog as the host does, through the component and its own window's handle,
        /// runs the steps once the dialog is shown, then closes it if the steps left it open.
        /// </summary>
        public void Run(Action<LabVIEWDialog> steps, bool withApplication = true)
        {
            ExceptionDispatchInfo failure = null;
            Gate.Reset();
            using (Window = new Form())
            using (var component = new LabVIEWConfiguratorComponent(withApplication ? this : null))
            using (var timer = new System.Windows.Forms.Timer { Interval = 20 })
            {
                Window.Show();
                timer.Tick += (sender, e) =>
                {
                    LabVIEWDialog dialog = Application.OpenForms.OfType<LabVIEWDialog>().FirstOrDefault(d => d.Visible);
                    if (dialog == null)
                    {
                        return;
                    }
                    timer.Stop();
                    try
                    {
                        steps(dialog);
                    }
                    catch (Exception ex)
                    {
                        failure = ExceptionDispatchInfo.Capture(ex);
                    }
                    Answer(dialog);
                    dialog.Close();
                };
                timer.Start();
                component.ShowWindow(Window.Handle, this);
            }
            failure?.Throw();
        }

        /// <summary>Lets the pending fetch answer and waits until the dialog has listed what it got.</summary>
        public void Answer(LabVIEWDialog dialog)
        {
            Gate.Set();
            WaitFor(() => Get<Button>(dialog, "mBtnOk").Enabled);
        }

        public static T Get<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Delivers a key press to the control the way the message loop does.</summary>
        public static void PressKey(Control target, Keys key)
        {
            Message m = Message.Create(target.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            if (!target.PreProcessMessage(ref m))
            {
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { m });
            }
        }

        /// <summary>Lets the dialog work until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }
    }
}
