/*
 * Opens a window under a parent handle, given a LabVIEW service.
 */
using System;

namespace Vector.CANoe.LabVIEWConfigurator
{
    public interface ILabVIEWConfigComponent
    {
        void ShowWindow(IntPtr hParent, ILabVIEWService service);
    }
}
