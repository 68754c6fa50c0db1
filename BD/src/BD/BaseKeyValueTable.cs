/*
 * Describes a table whose rows pair a text key with a text value, building its column list in the
 * constructor and letting subclasses append further columns through an overridable hook.
 */
using System.Data;

namespace BD {
    /*
    * Las tablas Key Value tiene estructura de Llave versus Valor
    */
    public abstract class BaseKeyValueTable : DbTable {
        public abstract override DbGroup DatabaseGroup { get; }

        protected BaseKeyValueTable(Shared.Common.SoftwareType software, string tableName) : base(software) {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = tableName;
            // Key columns are added before custom ones, so subclass columns always follow Nombre
            // and Valor; both calls are virtual and run before any derived constructor body.
            AddKeyValueColumns();
            AddCustomColumns();
        }

        protected virtual void AddCustomColumns(double version = 1) {
            /*
             * Se puede sobreescribir este metodo para añadir campos adicionales en alguna clase de maestros
             */
        }

        /*
        * El metodo AddKeyValueColumns agrega las columnas Nombre y Valor a la estructura de las tablas
        */
        protected virtual void AddKeyValueColumns(double version = 1) {
            AddColumn(new DBColumn {
                Name = "Nombre", DataType = DbType.Text, Length = 255, CurrentVersion = version, IsNotNull = true,
                IsPrimaryKey = true
            });
            AddColumn(new DBColumn { Name = "Valor", DataType = DbType.Text, Length = 255, CurrentVersion = version });
        }
    }
}
