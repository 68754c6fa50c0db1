namespace FingerprintEditing.Idioma {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BiokeyTexts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BiokeyTexts() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FingerprintEditing.Idioma.BiokeyTexts", typeof(BiokeyTexts).Assembly);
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
        
        internal static string EnrollFail {
            get {
                return ResourceManager.GetString("EnrollFail", resourceCulture);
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
    }
}
