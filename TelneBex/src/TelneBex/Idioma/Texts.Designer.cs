namespace TelneBex.Idioma {
    using System;
    
    
    /// <summary>
    ///   Clase de recurso fuertemente tipado, para buscar cadenas traducidas, etc.
    /// </summary>
    // StronglyTypedResourceBuilder generó automáticamente esta clase
    // a través de una herramienta como ResGen o Visual Studio.
    // Para agregar o quitar un miembro, edite el archivo .ResX y vuelva a ejecutar ResGen
    // con la opción /str o recree su proyecto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Texts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Texts() {
        }
        
        /// <summary>
        ///   Devuelve la instancia de ResourceManager almacenada en caché utilizada por esta clase.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelneBex.Idioma.Texts", typeof(Texts).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Reemplaza la propiedad CurrentUICulture del subproceso actual para todas las
        ///   búsquedas de recursos mediante esta clase de recurso fuertemente tipado.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Unable to add the formula {0} through the formula service..
        /// </summary>
        public static string BadFormulaName {
            get {
                return ResourceManager.GetString("BadFormulaName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cannot sort these columns..
        /// </summary>
        public static string ColumnCannotBeSorted {
            get {
                return ResourceManager.GetString("ColumnCannotBeSorted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a This column is already added:{0}
        ///Please, specify another name for this column..
        /// </summary>
        public static string ColumnNameExists {
            get {
                return ResourceManager.GetString("ColumnNameExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a The column &quot;{0}&quot; couldn&apos;
        ///t be created. Please, review your formula specification: {1}.
        /// </summary>
        public static string ColumnNotFound {
            get {
                return ResourceManager.GetString("ColumnNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Error adding columns..
        /// </summary>
        public static string ColumnsNotAdded {
            get {
                return ResourceManager.GetString("ColumnsNotAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cannot add these values.
        ///At least, two values must not be duplicated..
        /// </summary>
        public static string DuplicatedValueExceptionMsg {
            get {
                return ResourceManager.GetString("DuplicatedValueExceptionMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Edit Column....
        /// </summary>
        public static string EditColumn {
            get {
                return ResourceManager.GetString("EditColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cannot synchronize the 3 selection boxes to save current column..
        /// </summary>
        public static string EmptyColumn {
            get {
                return ResourceManager.GetString("EmptyColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Please enter a header name for this column..
        /// </summary>
        public static string EmptyColumnName {
            get {
                return ResourceManager.GetString("EmptyColumnName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cannot find the type of this column..
        /// </summary>
        public static string EmptyColumnType {
            get {
                return ResourceManager.GetString("EmptyColumnType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cannot add list values..
        /// </summary>
        public static string EmptyValueExceptionMsg {
            get {
                return ResourceManager.GetString("EmptyValueExceptionMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cannot add this empty list to the criteria list..
        /// </summary>
        public static string EmptyValueListExceptionMsg {
            get {
                return ResourceManager.GetString("EmptyValueListExceptionMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Error.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a An error occurred adding column with header name = &quot;{0}&quot;..
        /// </summary>
        public static string ErrorAddingColumn {
            get {
                return ResourceManager.GetString("ErrorAddingColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Error getting column type for the column with id = &quot;{0}&quot;. {1}.
        /// </summary>
        public static string ErrorGettingColumnTypeName {
            get {
                return ResourceManager.GetString("ErrorGettingColumnTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cannot add this formula..
        /// </summary>
        public static string FormulaNotAdded {
            get {
                return ResourceManager.GetString("FormulaNotAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Formula not found in current database..
        /// </summary>
        public static string FormulaNotFoundInDatabase {
            get {
                return ResourceManager.GetString("FormulaNotFoundInDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Error parsing formula = &quot;{0}&quot;..
        /// </summary>
        public static string FormulaNotParsed {
            get {
                return ResourceManager.GetString("FormulaNotParsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Maximum number of columns where reached. 
        ///You cannot add more columns..
        /// </summary>
        public static string MaximumColumnNumberRaised {
            get {
                return ResourceManager.GetString("MaximumColumnNumberRaised", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a You haven&apos;t added any column yet. 
        ///Add some to preview..
        /// </summary>
        public static string NoColumnsAdded {
            get {
                return ResourceManager.GetString("NoColumnsAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a There are no columns to sort..
        /// </summary>
        public static string NoColumnsToSort {
            get {
                return ResourceManager.GetString("NoColumnsToSort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a (None).
        /// </summary>
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cannot load this model..
        /// </summary>
        public static string NotModelFound {
            get {
                return ResourceManager.GetString("NotModelFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Type not contemplated: {0}.
        /// </summary>
        public static string TypeNotContemplated {
            get {
                return ResourceManager.GetString("TypeNotContemplated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a &lt;No work day&gt;.
        /// </summary>
        public static string UnknownWorkday {
            get {
                return ResourceManager.GetString("UnknownWorkday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Warning.
        /// </summary>
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
    }
}
