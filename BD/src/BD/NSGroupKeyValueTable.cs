/*
 * Appends a numeric Grupo column, also flagged as primary key, to the code, name, value and
 * description layout.
 */
using System.Data;

namespace BD {
    public abstract class NSGroupKeyValueTable : NSKeyValueTable {
        public abstract override DbGroup DatabaseGroup { get; }

        protected NSGroupKeyValueTable(string tableName) : base(tableName) {
        }

        /*
         * La tabla GroupKeyValue agrega un campo de Grupo para poder tener un grupo de pares llave valor
         */
        protected override void AddCustomColumns(double version = 1) {
            // This is called from the base constructor, so Grupo is added after Descripcion.
            AddColumn(new NSDBColumn {
                Name = "Grupo", DataType = DbType.BigInt, Length = 32, CurrentVersion = version, IsPrimaryKey = true,
                IsNotNull = true, Order = 1
            });
        }
    }
}
