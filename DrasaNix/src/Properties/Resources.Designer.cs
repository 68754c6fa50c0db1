namespace DrasaNix.Properties {

    /// <summary>
    /// Images of the DrasaNix controls. Resources.resx holds none yet, so each gives null, which
    /// the controls take as "no image".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("DrasaNix.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static global::System.Drawing.Bitmap icono_up {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icono_up", Culture); }
        }

        internal static global::System.Drawing.Bitmap icono_down {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icono_down", Culture); }
        }

        internal static global::System.Drawing.Bitmap picCurso {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("picCurso", Culture); }
        }
    }
}
