/*
 * Holds the design-time and run-time IP addresses and which one to use. Lists the variables at an
 * IP and takes the configured set back.
 */
using System.Collections.Generic;

namespace Vector.CANoe.LabVIEWConfigurator
{
    public interface ILabVIEWService
    {
        string DesignTimeIPAddress { get; set; }

        string RunTimeIPAddress { get; set; }

        bool UseRunTimeIPAddress { get; set; }

        string LastError { get; }

        IEnumerable<ILabVIEWVariable> GetVariablesAtIP(string ip);

        void SetConfiguredVariables(IEnumerable<ILabVIEWVariable> variables);
    }
}
