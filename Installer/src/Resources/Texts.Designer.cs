namespace Installer.Resources {
    using System.Reflection;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal class Texts {

        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Texts() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Installer.Resources.Texts", typeof(Texts).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string action_delete_dir {
            get {
                return ResourceManager.GetString("action_delete_dir", resourceCulture);
            }
        }

        internal static string action_delete_file {
            get {
                return ResourceManager.GetString("action_delete_file", resourceCulture);
            }
        }

        internal static string action_delete_registry {
            get {
                return ResourceManager.GetString("action_delete_registry", resourceCulture);
            }
        }

        internal static string licence_error_0 {
            get {
                return ResourceManager.GetString("licence_error_0", resourceCulture);
            }
        }

        internal static string licence_error_2 {
            get {
                return ResourceManager.GetString("licence_error_2", resourceCulture);
            }
        }

        internal static string progress_copy_dll {
            get {
                return ResourceManager.GetString("progress_copy_dll", resourceCulture);
            }
        }

        internal static string progress_copy_file {
            get {
                return ResourceManager.GetString("progress_copy_file", resourceCulture);
            }
        }

        internal static string progress_download_updates {
            get {
                return ResourceManager.GetString("progress_download_updates", resourceCulture);
            }
        }

        internal static string progress_extract {
            get {
                return ResourceManager.GetString("progress_extract", resourceCulture);
            }
        }

        internal static string progress_register_dll {
            get {
                return ResourceManager.GetString("progress_register_dll", resourceCulture);
            }
        }

        internal static string progress_search_updates {
            get {
                return ResourceManager.GetString("progress_search_updates", resourceCulture);
            }
        }

        internal static string title {
            get {
                return ResourceManager.GetString("title", resourceCulture);
            }
        }
    }
}
