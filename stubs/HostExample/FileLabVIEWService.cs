// Host example: a plain stand-in for the LabVIEW programs on the network. Their variables come
// from a data file, a line per variable: address;LabVIEW name;NS::Var;data type (0 to 21);ticked.
using System.Collections.Generic;
using System.Linq;
using Vector.CANoe.LabVIEWConfigurator;

namespace HostExample
{
    public class FileLabVIEWService : ILabVIEWService
    {
        private readonly List<string[]> mLines;
        private List<ILabVIEWVariable> mConfigured = new List<ILabVIEWVariable>();

        public FileLabVIEWService(IEnumerable<string> lines)
        {
            mLines = lines.Where(l => l.Trim().Length > 0).Select(l => l.Split(';').Select(f => f.Trim()).ToArray()).ToList();
            DesignTimeIPAddress = RunTimeIPAddress = mLines[0][0];
        }

        public string DesignTimeIPAddress { get; set; }
        public string RunTimeIPAddress { get; set; }
        public bool UseRunTimeIPAddress { get; set; }
        public string LastError { get; private set; }

        /// <summary>The variables handed back last.</summary>
        public IEnumerable<ILabVIEWVariable> ConfiguredVariables => mConfigured;

        /// <summary>A variable handed back earlier keeps the name and tick it was given.</summary>
        public IEnumerable<ILabVIEWVariable> GetVariablesAtIP(string ip)
        {
            var found = new List<ILabVIEWVariable>();
            foreach (string[] f in mLines.Where(f => f[0] == ip))
            {
                ILabVIEWVariable configured = mConfigured.FirstOrDefault(c => c.LabVIEWName == f[1]);
                found.Add(new HostVariable
                {
                    LabVIEWName = f[1],
                    SysvarName = configured?.SysvarName ?? f[2],
                    Datatype = int.Parse(f[3]),
                    IsUsed = configured?.IsUsed ?? bool.Parse(f[4])
                });
            }
            LastError = found.Count == 0 ? "No LabVIEW program answers at " + ip + "." : null;
            return found;
        }

        public void SetConfiguredVariables(IEnumerable<ILabVIEWVariable> variables)
        {
            mConfigured = variables.ToList();
        }
    }

    public class HostVariable : ILabVIEWVariable
    {
        public string LabVIEWName { get; set; }
        public string SysvarName { get; set; }
        public int Datatype { get; set; }
        public bool IsUsed { get; set; }
    }
}
