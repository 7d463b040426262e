using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Vector.CANalyzer;
using Vector.CANoe.LabVIEWConfigurator.Sources;
using Vector.CANoe.LabVIEWConfigurator.Resources;

namespace Vector.CANoe.LabVIEWConfigurator.Forms
{
    public partial class LabVIEWDialog : Form
    {
        // context-id for this window, cf. help!
		private const int HelpID = 244;

        private bool mIsWaitMode = false;
        private IApplication mApp;


        private readonly ILabVIEWService mLabVIEWService;


        /// <summary>Constructor.</summary>
        /// <param name="labVIEWService">the service providing the variables</param>
        /// <param name="app">the CANoe application</param>
        public LabVIEWDialog(ILabVIEWService labVIEWService, IApplication app)
		{
			InitializeComponent();
            mLabVIEWService = labVIEWService;
			mApp = app;

            // read size from persistance and restore window bounds (just size, location is not remembered)
            if (GUIPersistance.DialogSize.Height > 0)
                if (GUIPersistance.DialogSize.Width > 0)
                    this.Size = GUIPersistance.DialogSize;
        }

        private void OnLoad(object sender, EventArgs e)
        {


            mIpAddress.Text = mLabVIEWService.DesignTimeIPAddress;
            mAltIP.Text = mLabVIEWService.RunTimeIPAddress;
            mChkDifferentRTAddress.Checked = mLabVIEWService.UseRunTimeIPAddress;
            // Called directly because setting Checked to its current value raises no
            // CheckedChanged, which would leave mAltIP enabled wrongly.
            OnChkDifferentRTAddressCheckedChanged(this, null);
            UpdateLabVIEWVariables();
        }

        // called before DialogResult is set
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while a load is pending, so the background result never reaches a
            // disposed form; the size is still saved each time.
            if (mIsWaitMode) {
                // we are waiting, unable to close
                e.Cancel = true;
            }
            GUIPersistance.DialogSize = this.Size;
        }


        /// <summary>
        /// Commits before closing; Cancel commits nothing, and Apply commits while staying open.
        /// </summary>
        private void OnBtnOkClick(object sender, EventArgs e)
        {
            CommitChanges();
            Close();
        }

        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void OnBtnRefreshClick(object sender, EventArgs e)
        {
            UpdateLabVIEWVariables();
        }

        #region more private stuff
        /// <summary>If data was changed, apply it to the model, notify CANoe etc.</summary>
        private void CommitChanges()
        {
            mLabVIEWService.DesignTimeIPAddress = mIpAddress.Text;
            // With the checkbox cleared the run-time address is written as the design-time one, so
            // the service always receives both.
            mLabVIEWService.RunTimeIPAddress = mChkDifferentRTAddress.Checked ? mAltIP.Text : mIpAddress.Text;
            mLabVIEWService.UseRunTimeIPAddress = mChkDifferentRTAddress.Checked;

            var vars = new List<Variable>();
            foreach (Variable v in mVariablesList.Variables)
            {
                var newV = new Variable(v);
                // The list holds namespace and short name apart; they are joined again with "::"
                // before saving, e.g. "NS" and "Var" give "NS::Var".
                newV.SysvarName = v.Namespace + "::" + v.SysvarName;
                vars.Add(newV);
            }

            mLabVIEWService.SetConfiguredVariables(vars);

            // mApp may be null; only then is the configuration not marked as modified.
            if (mApp != null)
            {
                // to simulate the CANoe behavior of 'mark config as dirty'
                mApp.Configuration.SetModified();
            }
        }

        /// <summary>
        /// Puts the form in wait mode before it starts the load, so OK, Apply, Refresh and closing
        /// stay blocked until the background call posts its result back.
        /// </summary>
        private void UpdateLabVIEWVariables()
        {
            SetFormWaiting(true);
            Action<string> action = UpdateLabVIEWVariablesAsync;
            action.BeginInvoke(mIpAddress.Text, null, null);
        }

        /// <summary>
        /// Runs on a thread-pool thread via BeginInvoke with the address read on the UI thread;
        /// every control update must go through UIThread.
        /// </summary>
        private void UpdateLabVIEWVariablesAsync(string ipAddress)
        {
            List<Variable> curVars = null;
            string error = null;
            try
            {
                curVars = mLabVIEWService.GetVariablesAtIP(ipAddress).Select(
                    v => new Variable(v.LabVIEWName, v.SysvarName, v.Datatype, v.IsUsed))
                    .ToList();
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }

            // Everything below touches controls and so is marshalled to the UI thread; wait mode
            // ends only here, after the list has been replaced, or kept when the load failed.
            this.UIThread(() =>
            {
                if (curVars != null)
                    mVariablesList.Variables = curVars;

                SetFormWaiting(false);

                // LastError is read after the load; a non-empty value, or the failed load's
                // message, is shown, but the returned variables are still put into the list.
                var message = error ?? mLabVIEWService.LastError;
                if (!String.IsNullOrEmpty(message))
                {
                    MessageBox.Show(
                        string.Format(GeneralStrings.DriverError, message),
                        GeneralStrings.MsgBoxTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            });
        }

        private void SetFormWaiting(bool waiting)
        {
            this.Cursor = waiting ? Cursors.WaitCursor : Cursors.Default;

            mIsWaitMode = waiting;
            mBtnOk.Enabled = !waiting;
            mBtnCancel.Enabled = !waiting;
            mBtnApply.Enabled = !waiting;
            mBtnRefresh.Enabled = !waiting;
            mIpAddress.Enabled = !waiting;
            mVariablesList.SetControlsEnabled(!waiting);
        }
        #endregion

        /// <summary>
        /// mApp may be null, as in CommitChanges; then no help is shown.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // context-id onto the Dialog should be found in the (HTML-)helpfile supplied with the tool.
            if (e.KeyCode == Keys.F1)
                mApp?.ShowHelp(HelpID);
        }

        private void OnBtnHelpClick(object sender, EventArgs e)
        {
            // context-id onto the Dialog should be found in the (HTML-)helpfile supplied with the tool.
            mApp?.ShowHelp(HelpID);
        }

        private void OnBtnApplyClick(object sender, EventArgs e)
        {
            CommitChanges();
        }

        private void OnChkDifferentRTAddressCheckedChanged(object sender, EventArgs e)
        {
            mAltIP.Enabled = mChkDifferentRTAddress.Checked;
        }
    }
}
