/*
 * A LabVIEW variable with its system variable name, datatype and used flag.
 */
namespace Vector.CANoe.LabVIEWConfigurator
{
    public interface ILabVIEWVariable
    {
        string LabVIEWName { get; set; }

        string SysvarName { get; set; }

        int Datatype { get; set; }

        bool IsUsed { get; set; }
    }
}
