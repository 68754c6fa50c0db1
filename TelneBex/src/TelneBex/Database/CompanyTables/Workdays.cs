/*
 * Describes the HORARIOS schedule table for the company database group. The constructor sets the
 * table name and an empty column list, then registers columns in version order: the version-1.0
 * set first, then one column each for versions 1.15, 1.17, 1.26 and 1.31. That gives 37 columns,
 * with Codigo as the only one flagged as primary key.
 */
using System.Collections.Generic;
using BD;
namespace TelneBex.Database.CompanyTables
{
    public class Workdays : DbTable
    {
        public Workdays()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "HORARIOS";
            this.AddDefaultColumns();
            // Each later group adds a single column that carries its own Version and a
            // DefaultValue of 0. This keeps the column order growing by version after the base
            // set.
            this.AddColumns1_15();
            this.AddColumns1_17();
            this.AddColumns1_26();
            this.AddColumns1_31();
        }

        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.FieldTypeText, Length = 4, Version = 1.0, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "Descripcion", DataType = DbType.FieldTypeText, Length = 50, Version = 1.0 });
            // Runs for i = 1 and i = 2 only, producing two entry/exit sections with numeric
            // suffixes. For example, i = 1 gives InicioEntrada1 through ObligatorioHasta1, and i =
            // 2 gives InicioEntrada2 through ObligatorioHasta2.
            for (int i = 1; i < 3; i++)
            {
                // The boundary values of each section are four-character text fields, not date or
                // time types.
                base.AddColumn(new DBColumn { Name = "InicioEntrada" + i.ToString(), DataType = DbType.FieldTypeText, Length = 4, Version = 1.0 });
                base.AddColumn(new DBColumn { Name = "FinEntrada" + i.ToString(), DataType = DbType.FieldTypeText, Length = 4, Version = 1.0 });
                base.AddColumn(new DBColumn { Name = "EntradaTeorica" + i.ToString(), DataType = DbType.FieldTypeText, Length = 4, Version = 1.0 });
                base.AddColumn(new DBColumn { Name = "ObligatorioDesde" + i.ToString(), DataType = DbType.FieldTypeText, Length = 4, Version = 1.0 });
                base.AddColumn(new DBColumn { Name = "InicioSalida" + i.ToString(), DataType = DbType.FieldTypeText, Length = 4, Version = 1.0 });
                base.AddColumn(new DBColumn { Name = "FinSalida" + i.ToString(), DataType = DbType.FieldTypeText, Length = 4, Version = 1.0 });
                base.AddColumn(new DBColumn { Name = "SalidaTeorica" + i.ToString(), DataType = DbType.FieldTypeText, Length = 4, Version = 1.0 });
                base.AddColumn(new DBColumn { Name = "ObligatorioHasta" + i.ToString(), DataType = DbType.FieldTypeText, Length = 4, Version = 1.0 });
                // The section total is not suffixed by number. i = 1 yields TotalPrimera and i = 2
                // yields TotalSegunda, both of type FieldTypeDag, length 4.
                base.AddColumn(new DBColumn { Name = i == 1 ? "TotalPrimera" : "TotalSegunda" , DataType = DbType.FieldTypeDag, Length = 4, Version = 1.0 });
            }
            // After the loop come 13 single columns, giving 33 version-1.0 columns in total: 2
            // before the loop, 18 from it and these 13.
            base.AddColumn(new DBColumn { Name = "ObligatorioIdIncidencia", DataType = DbType.FieldTypeText, Length = 4, Version = 1.0 });
            base.AddColumn(new DBColumn { Name = "TipoHorario", DataType = DbType.FieldTypeBoolean, Length = 1, Version = 1.0 });
            base.AddColumn(new DBColumn { Name = "Desde", DataType = DbType.FieldTypeText, Length = 4, Version = 1.0 });
            base.AddColumn(new DBColumn { Name = "Hasta", DataType = DbType.FieldTypeText, Length = 4, Version = 1.0 });
            base.AddColumn(new DBColumn { Name = "ControlVariante", DataType = DbType.FieldTypeBoolean, Length = 1, Version = 1.0 });
            base.AddColumn(new DBColumn { Name = "JustificarIncidencias", DataType = DbType.FieldTypeBoolean, Length = 1, Version = 1.0 });
            base.AddColumn(new DBColumn { Name = "JustificarIncidenciaEntrada", DataType = DbType.FieldTypeBoolean, Length = 1, Version = 1.0 });
            base.AddColumn(new DBColumn { Name = "JustificarRetrasoCalendario", DataType = DbType.FieldTypeBoolean, Length = 1, Version = 1.0 });
            base.AddColumn(new DBColumn { Name = "JustificarFueraHorario", DataType = DbType.FieldTypeBoolean, Length = 1, Version = 1.0 });
            base.AddColumn(new DBColumn { Name = "ModoInicioIncidenciaFuera", DataType = DbType.FieldTypeBoolean, Length = 1, Version = 1.0 });
            base.AddColumn(new DBColumn { Name = "ModoFinIncidenciaFuera", DataType = DbType.FieldTypeBoolean, Length = 1, Version = 1.0 });
            // TiempoFinIncidenciaFuera shares the FieldTypeDag type with the section totals. The
            // neighbouring Modo and Justificar settings are one-character booleans.
            base.AddColumn(new DBColumn { Name = "TiempoFinIncidenciaFuera", DataType = DbType.FieldTypeDag, Length = 4, Version = 1.0 });
            base.AddColumn(new DBColumn { Name = "IdInterrupcion", DataType = DbType.FieldTypeText, Length = 2, Version = 1.0 });
        }

        private void AddColumns1_15()
        {
            // Unlike the version-1.0 columns, the versioned additions state DefaultValue = 0
            // explicitly.
            base.AddColumn(new DBColumn { Name = "ForzarMinimoFestivo", DataType = DbType.FieldTypeBoolean, DefaultValue = 0, Length = 1, Version = 1.15 });
        }

        private void AddColumns1_17()
        {
            base.AddColumn(new DBColumn { Name = "JustificarSoloSesion", DataType = DbType.FieldTypeBoolean, DefaultValue = 0, Length = 1, Version = 1.17 });
        }

        private void AddColumns1_26()
        {
            base.AddColumn(new DBColumn { Name = "HorarioExtendido", DataType = DbType.FieldTypeBoolean, DefaultValue = 0, Length = 1, Version = 1.26});
        }

        private void AddColumns1_31()
        {
            base.AddColumn(new DBColumn { Name = "JustificarTiempoSession", DataType = DbType.FieldTypeBoolean, DefaultValue = 0, Length = 1, Version = 1.31 });
        }

        /// <summary>
        /// Reports the company group, the same as the other schedule tables.
        /// </summary>
        public override BD.DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.GroupCompany;
            }
        }
    }
}
