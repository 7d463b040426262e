// Host example: a plain stand-in for the host application that loads the configurator plug-in.
// Its window opens the configurator and shows what came back; it is the host's IApplication.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Vector.CANalyzer;
using Vector.CANoe.LabVIEWConfigurator;

namespace HostExample
{
    internal static class Program
    {
        /// <summary>args[0] names the data file of the LabVIEW programs' variables.</summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new HostWindow(new FileLabVIEWService(File.ReadAllLines(args[0]))));
        }
    }

    /// <summary>The host's main window, with a log of what the configurator asked and handed back.</summary>
    public class HostWindow : Form, IApplication, IConfiguration
    {
        private readonly FileLabVIEWService mService;
        private readonly LabVIEWConfiguratorComponent mComponent;
        private readonly TextBox mLog = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };

        public HostWindow(FileLabVIEWService service)
        {
            mService = service;
            mComponent = new LabVIEWConfiguratorComponent(this);
            var open = new Button { Text = "LabVIEW variables...", Dock = DockStyle.Top, Height = 30 };
            open.Click += OnOpenClick;
            Controls.Add(mLog);
            Controls.Add(open);
            Text = "Host example";
            Size = new Size(640, 400);
        }

        public IConfiguration Configuration => this;

        public void ShowHelp(int helpId)
        {
            Log("ShowHelp(" + helpId + ")");
        }

        public void SetModified()
        {
            Log("Configuration.SetModified()");
        }

        private void OnOpenClick(object sender, EventArgs e)
        {
            mComponent.ShowWindow(Handle, mService);
            Log("Design-time address: " + mService.DesignTimeIPAddress + ", run-time address: " + mService.RunTimeIPAddress
                + ", different run-time address: " + mService.UseRunTimeIPAddress);
            foreach (ILabVIEWVariable v in mService.ConfiguredVariables)
            {
                Log("    " + v.LabVIEWName + " as " + v.SysvarName + ", data type " + v.Datatype + ", ticked: " + v.IsUsed);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            mComponent.Dispose();
            base.OnFormClosed(e);
        }

        private void Log(string line)
        {
            mLog.AppendText(line + Environment.NewLine);
        }
    }
}
