namespace Uninstaller.Resources {

    /// <summary>
    /// The Uninstaller's texts (Texts.resx beside this file).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Texts {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Texts() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Uninstaller.Resources.Texts", typeof(Texts).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>Looks up a localized string similar to Deleting the folder {0}.</summary>
        internal static string action_delete_dir {
            get { return ResourceManager.GetString("action_delete_dir", Culture); }
        }

        /// <summary>Looks up a localized string similar to Deleting {0}.</summary>
        internal static string action_delete_file {
            get { return ResourceManager.GetString("action_delete_file", Culture); }
        }

        /// <summary>Looks up a localized string similar to Deleting the uninstall entry.</summary>
        internal static string action_delete_registry {
            get { return ResourceManager.GetString("action_delete_registry", Culture); }
        }

        /// <summary>Looks up a localized string similar to The licence code is not valid.</summary>
        internal static string licence_error_0 {
            get { return ResourceManager.GetString("licence_error_0", Culture); }
        }

        /// <summary>Looks up a localized string similar to This licence code has been withdrawn or has no installations left.</summary>
        internal static string licence_error_2 {
            get { return ResourceManager.GetString("licence_error_2", Culture); }
        }

        /// <summary>Looks up a localized string similar to {0} Uninstall.</summary>
        internal static string title {
            get { return ResourceManager.GetString("title", Culture); }
        }
    }
}
