using System.Text.RegularExpressions;

namespace Vector.CANoe.LabVIEWConfigurator.Sources
{
    public static class Utils
    {
        /// <summary>
        /// A system variable name is an identifier: a letter or underscore first, then letters,
        /// digits or underscores.
        /// </summary>
        public static bool CheckIsValidSysvarName(string name)
        {
            return Regex.IsMatch(name, "^[A-Za-z_][A-Za-z0-9_]*$");
        }
    }
}
