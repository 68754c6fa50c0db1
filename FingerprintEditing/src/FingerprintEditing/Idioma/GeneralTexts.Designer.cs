namespace FingerprintEditing.Idioma {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class GeneralTexts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GeneralTexts() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FingerprintEditing.Idioma.GeneralTexts", typeof(GeneralTexts).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Administrator {
            get {
                return ResourceManager.GetString("Administrator", resourceCulture);
            }
        }

        internal static string BiokeyFail {
            get {
                return ResourceManager.GetString("BiokeyFail", resourceCulture);
            }
        }

        internal static string BiokeySuccesful {
            get {
                return ResourceManager.GetString("BiokeySuccesful", resourceCulture);
            }
        }

        internal static string EnrollIndex {
            get {
                return ResourceManager.GetString("EnrollIndex", resourceCulture);
            }
        }

        internal static string EnrollQuality {
            get {
                return ResourceManager.GetString("EnrollQuality", resourceCulture);
            }
        }

        internal static string EnrollQualityBad {
            get {
                return ResourceManager.GetString("EnrollQualityBad", resourceCulture);
            }
        }

        internal static string EnrollQualityGood {
            get {
                return ResourceManager.GetString("EnrollQualityGood", resourceCulture);
            }
        }

        internal static string EnrollSuccesful {
            get {
                return ResourceManager.GetString("EnrollSuccesful", resourceCulture);
            }
        }

        internal static string LeftIndex {
            get {
                return ResourceManager.GetString("LeftIndex", resourceCulture);
            }
        }

        internal static string LeftLittleFinger {
            get {
                return ResourceManager.GetString("LeftLittleFinger", resourceCulture);
            }
        }

        internal static string LeftMiddleFinger {
            get {
                return ResourceManager.GetString("LeftMiddleFinger", resourceCulture);
            }
        }

        internal static string LeftRingFinger {
            get {
                return ResourceManager.GetString("LeftRingFinger", resourceCulture);
            }
        }

        internal static string LeftThumb {
            get {
                return ResourceManager.GetString("LeftThumb", resourceCulture);
            }
        }

        internal static string NoBlankField {
            get {
                return ResourceManager.GetString("NoBlankField", resourceCulture);
            }
        }

        internal static string NormalUser {
            get {
                return ResourceManager.GetString("NormalUser", resourceCulture);
            }
        }

        internal static string Recorder {
            get {
                return ResourceManager.GetString("Recorder", resourceCulture);
            }
        }

        internal static string RightIndex {
            get {
                return ResourceManager.GetString("RightIndex", resourceCulture);
            }
        }

        internal static string RightLittleFinger {
            get {
                return ResourceManager.GetString("RightLittleFinger", resourceCulture);
            }
        }

        internal static string RightMiddleFinger {
            get {
                return ResourceManager.GetString("RightMiddleFinger", resourceCulture);
            }
        }

        internal static string RightRingFinger {
            get {
                return ResourceManager.GetString("RightRingFinger", resourceCulture);
            }
        }

        internal static string RightThumb {
            get {
                return ResourceManager.GetString("RightThumb", resourceCulture);
            }
        }

        internal static string Supervisor {
            get {
                return ResourceManager.GetString("Supervisor", resourceCulture);
            }
        }
    }
}
