namespace Vector.CANoe.LabVIEWConfigurator.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class GeneralStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal GeneralStrings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Vector.CANoe.LabVIEWConfigurator.Resources.GeneralStrings", typeof(GeneralStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>Error text of the service, as {0}.</summary>
        internal static string DriverError
        {
            get
            {
                return ResourceManager.GetString("DriverError", resourceCulture);
            }
        }

        internal static string InvalidSysvarName
        {
            get
            {
                return ResourceManager.GetString("InvalidSysvarName", resourceCulture);
            }
        }

        internal static string MsgBoxTitle
        {
            get
            {
                return ResourceManager.GetString("MsgBoxTitle", resourceCulture);
            }
        }

        internal static string SysvarNameInUse
        {
            get
            {
                return ResourceManager.GetString("SysvarNameInUse", resourceCulture);
            }
        }
    }
}
