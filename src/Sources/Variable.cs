/*
 * Holds one mapping from a LabVIEW variable to a system variable, splitting a full system variable
 * name at its last colon into a namespace and a name. The four-argument constructor does this
 * split; the copy constructor copies the parts that are already split.
 */
namespace Vector.CANoe.LabVIEWConfigurator.Sources
{
    public class Variable : ILabVIEWVariable
    {
        public bool IsUsed { get; set; }
        public string LabVIEWName { get; set; }
        public string SysvarName { get; set; }
        public string Namespace { get; set; }
        public int Datatype { get; set; }

        public Variable(string labVIEWName, string sysvarName, int datatype, bool isUsed)
        {
            LabVIEWName = labVIEWName;
            Namespace = GetNamespaceFromFullVariableName(sysvarName);
            SysvarName = GetNameFromFullVariableName(sysvarName);
            Datatype = datatype;
            IsUsed = isUsed;
        }

        /// <summary>
        /// Copies the parts as stored, so SysvarName stays without its namespace until a caller
        /// joins the two again.
        /// </summary>
        public Variable(Variable v)
        {
            LabVIEWName = v.LabVIEWName;
            Namespace = v.Namespace;
            SysvarName = v.SysvarName;
            Datatype = v.Datatype;
            IsUsed = v.IsUsed;
        }

        private string GetNamespaceFromFullVariableName(string name)
        {
            int index = name.LastIndexOf(':');
            if (index < 0)
            {
                return string.Empty;
            }

            // Cuts one character before that colon to drop the whole "::", e.g. "NS::Var" gives
            // "NS". A name without a colon has no namespace.
            return name.Substring(0, index - 1);
        }

        /// <summary>
        /// Everything after the last colon is the name, so "A::B::C" gives "C", while the namespace
        /// part gives "A::B".
        /// </summary>
        private string GetNameFromFullVariableName(string name)
        {
            int index = name.LastIndexOf(':');
            if (index < 0)
            {
                return name;
            }

            return name.Substring(index + 1);
        }
    }
}
