/*
 * Passes the software type and table name straight through, keeping the Nombre and Valor layout
 * without custom columns.
 */
namespace BD {
    /*
    * Las tablas Key Value tiene estructura de Llave versus Valor
    */
    public abstract class KeyValueTable : BaseKeyValueTable {
        public abstract override DbGroup DatabaseGroup { get; }

        protected KeyValueTable(Shared.Common.SoftwareType software, string tableName) :
                base(software, tableName) {
        }
    }
}
