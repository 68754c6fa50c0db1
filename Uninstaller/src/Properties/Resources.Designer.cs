namespace Uninstaller.Properties {

    /// <summary>
    /// Images of the Uninstaller's pages. Resources.resx holds none yet, so noise gives null,
    /// which the error group takes as "no texture".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Uninstaller.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static global::System.Drawing.Bitmap noise {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("noise", Culture); }
        }
    }
}
