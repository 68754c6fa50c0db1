/*
 * Describes a key-value table with a short code, a name, a value and a description, built from
 * NSDBColumn entries; subclasses add columns by overriding the custom-column hook.
 */
using System.Data;

namespace BD {
    /*
    * Las tablas Key Value tiene estructura de Llave versus Valor
    */
    public abstract class NSBaseKeyValueTable : NSDbTable {
        public abstract override DbGroup DatabaseGroup { get; }

        protected NSBaseKeyValueTable(string tableName) : base() {
            // Whatever list the base constructor left is replaced here, so only the columns added
            // below belong to the table.
            m_columns = new System.Collections.Generic.List<NSDBColumn>();
            m_tableName = tableName;
            AddKeyValueColumns();
            AddCustomColumns();
        }

        protected virtual void AddCustomColumns(double version = 1) {
            /*
             * Se puede sobreescribir este metodo para añadir campos adicionales en alguna clase de maestros
             */
        }

        /*
        * El metodo AddKeyValueColumns agrega las columnas Codigo, Nombre, Valor y Descripcion a la estructura de las tablas
        */
        protected new void AddKeyValueColumns(double version = 1) {
            // Codigo and Nombre are both flagged as primary key; this method is non-virtual and
            // declared with new, so the constructor always runs this layout and subclasses can
            // only add columns through AddCustomColumns.
            AddColumn(new NSDBColumn {
                Name = "Codigo", DataType = DbType.Text, Length = 3, CurrentVersion = version, IsNotNull = true,
                IsPrimaryKey = true
            });
            AddColumn(new NSDBColumn {
                Name = "Nombre", DataType = DbType.Text, Length = 255, CurrentVersion = version, IsNotNull = true,
                IsPrimaryKey = true
            });
            AddColumn(new NSDBColumn { Name = "Valor", DataType = DbType.Text, Length = 1000, CurrentVersion = version });
            AddColumn(new NSDBColumn { Name = "Descripcion", DataType = DbType.Text, Length = 1000, CurrentVersion = version });
        }
    }
}
