/*
 * Extends the key-value layout with a numeric Grupo column that is also flagged as primary key,
 * alongside Nombre.
 */
using System.Data;

namespace BD {
    public abstract class GroupKeyValueTable : KeyValueTable {
        public abstract override DbGroup DatabaseGroup { get; }

        public abstract string GroupField { get; }

        protected GroupKeyValueTable(Shared.Common.SoftwareType software, string tableName) :
                base(software, tableName) {
        }

        /*
         * La tabla GroupKeyValue agrega un campo de Grupo para poder tener un grupo de pares llave valor
         */
        protected override void AddCustomColumns(double version = 1) {
            // This runs from the base constructor after Nombre and Valor are added; Order is set
            // to 1 here, while those columns leave it unset.
            AddColumn(new DBColumn {
                Name = "Grupo", DataType = DbType.BigInt, Length = 32, CurrentVersion = version, IsPrimaryKey = true,
                IsNotNull = true, Order = 1
            });
        }
    }
}
