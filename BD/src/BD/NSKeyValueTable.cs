/*
 * Forwards the table name to the base layout without adding columns.
 */
namespace BD {
    /*
    * Las tablas Key Value tiene estructura de Llave versus Valor
    */
    public abstract class NSKeyValueTable : NSBaseKeyValueTable {
        public abstract override DbGroup DatabaseGroup { get; }

        protected NSKeyValueTable(string tableName) : base(tableName) {
        }
    }
}
