/*
 * Opens the LabVIEW configuration dialog modally for a host window and holds on to the dialog
 * between openings. The application passed to the constructor is kept in a static field, so all
 * instances share it and each new dialog receives it. Dispose releases the current dialog and
 * clears both that shared reference and the parent window.
 */
using System;
using System.Windows.Forms;
using Vector.CANalyzer;
using Vector.CANoe.LabVIEWConfigurator.Forms;

namespace Vector.CANoe.LabVIEWConfigurator
{
    public class LabVIEWConfiguratorComponent : IComponent, ILabVIEWConfigComponent, IDisposable
    {
		public LabVIEWConfiguratorComponent(IApplication application)
		{
			sApp = application;
		}

        public void ShowWindow(IntPtr hParent, ILabVIEWService service)
        {
            // Wraps the host handle so that it can act as the owner of the modal dialog.
            mParentWindow = NativeWindow.FromHandle(hParent);
            mDialog?.Dispose();
            mDialog = new LabVIEWDialog(service, sApp);
            // Modal; returns only after the dialog closes. The dialog is disposed when the next one
            // opens or when the component is.
            mDialog.ShowDialog(mParentWindow);
        }

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
        #region private stuff
        private static IApplication sApp;
        private IWin32Window mParentWindow;
        private LabVIEWDialog mDialog;
        #endregion

        #region rest of Dispose methods
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mDialog != null)
                {
                    mDialog.Dispose();
                    mDialog = null;
                }

                // The field is static, so this clears the application for every instance, and any
                // dialog opened later receives null.
                sApp = null;
                mParentWindow = null;
                
            }
        }
        #endregion
    }
}
