// Stand-in for the host application's API (Vector.CANalyzer): the interfaces that the
// configurator is handed, with only the members it calls. The host example implements them.
namespace Vector.CANalyzer
{
    /// <summary>A plug-in component that the host creates.</summary>
    public interface IComponent
    {
    }

    /// <summary>The host's open configuration.</summary>
    public interface IConfiguration
    {
        /// <summary>Marks the configuration as changed, so the host asks to save it.</summary>
        void SetModified();
    }

    /// <summary>The host application.</summary>
    public interface IApplication
    {
        IConfiguration Configuration { get; }

        /// <summary>Shows the topic with the given context id of the host's help.</summary>
        void ShowHelp(int helpId);
    }
}
