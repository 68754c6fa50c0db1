namespace Wizard.Properties {

    /// <summary>
    /// Images of the wizard pages. Resources.resx holds none yet, so both give null, which the
    /// page and its buttons take as "no image".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Wizard.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static global::System.Drawing.Bitmap background {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("background", Culture); }
        }

        internal static global::System.Drawing.Bitmap Noise {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Noise", Culture); }
        }
    }
}
