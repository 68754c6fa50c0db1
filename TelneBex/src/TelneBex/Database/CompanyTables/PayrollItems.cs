/*
 * Describes the per-company payroll item table: a two-character key code, a description, three
 * pairs of a flag with a short time value, and a weight flag. Every column is at version 1, so no
 * later version and no after-update step is registered.
 */
using System;
using System.Collections.Generic;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class PayrollItems : DbTable
    {
        public PayrollItems()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "COSTES_CONCEPTOS";

            this.AddDefaultColumns();
        }
        private void AddDefaultColumns()
        {
            // This key keeps the two-character length that IdCosteConcepto also has in the payroll
            // lines table.
            base.AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.STRING, Length = 2, Version = 1, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "Descripcion", DataType = DbType.STRING, Length = 30, Version = 1 });
            base.AddColumn(new DBColumn { Name = "TiempoReal", DataType = DbType.BOOL, Length = 1, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Tiempo", DataType = DbType.SHORT, Length = 4, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Accion", DataType = DbType.BOOL, Length = 1, Version = 1 });
            base.AddColumn(new DBColumn { Name = "TiempoAccion", DataType = DbType.SHORT, Length = 4, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Minimo", DataType = DbType.BOOL, Length = 1, Version = 1 });
            base.AddColumn(new DBColumn { Name = "TiempoMinimo", DataType = DbType.SHORT, Length = 4, Version = 1 });
            base.AddColumn(new DBColumn { Name = "Peso", DataType = DbType.BOOL, Length = 4, Version = 1 });
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.PAYROLL; }
        }
    }
}
