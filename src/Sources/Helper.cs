using System;

using System.Windows.Forms;

namespace Vector.CANoe.LabVIEWConfigurator.Sources
{
    internal static class ControlExtensions
    {
        /// <summary>
        /// Executes the Action asynchronously on the UI thread
        /// </summary>
        /// <param name="control"></param>
        /// <param name="code"></param>
        public static void UIThread(this Control control, Action code)
        {
            // Off the UI thread the action is queued and this returns before it runs; on the UI
            // thread it runs inline.
            if (control.InvokeRequired)
            {
                control.BeginInvoke(code);
                return;
            }

            code.Invoke();
        }

        /// <summary>
        /// Executes the Action synchronously on the UI thread
        /// </summary>
        /// <param name="control"></param>
        /// <param name="code"></param>
        public static void UIThreadInvoke(this Control control, Action code)
        {
            // Blocks the caller until the action has finished on the UI thread.
            if (control.InvokeRequired)
            {
                control.Invoke(code);
                return;
            }

            code.Invoke();
        }
    }

    /// <summary>
    /// Static, so the dialog size is kept only for the life of the process and shared by every
    /// dialog instance.
    /// </summary>
    public class GUIPersistance
    {
        public static System.Drawing.Size DialogSize { get; set; }
    }
}
