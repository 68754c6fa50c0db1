/*
 * Describes the HORARIOS table as versioned column definitions. The constructor runs the Add
 * methods in ascending version order (1, 1.15, 1.17, 1.26, 1.31 and 1.802), so the column list
 * grows in the order the versions were introduced. A later version would need its own method
 * called at the end of the constructor. Versions are doubles, so 1.802 is greater than 1.31 as a
 * number.
 */
using System.Collections.Generic;

using BD;

namespace Database.Enterprise.Company
{
    public class Workdays : DbTable
    {
        public Workdays()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "HORARIOS";
            AddDefaultColumns();
            AddColumns1_15();
            AddColumns1_17();
            AddColumns1_26();
            AddColumns1_31();
            AddColumns1_802();
        }

        private void AddDefaultColumns()
        {
            // The version 1 layout is a four-character key, a description, two blocks of entry and
            // exit columns, then flags and options shared by both blocks.
            DBColumn col;
            col = new DBColumn { Name = "Codigo", DataType = DbType.String, Length = 4, Version = 1, IsPrimaryKey = true };
            AddColumn(col);
            col = new DBColumn{Name = "Descripcion", DataType=DbType.String, Length=50, Version=1};
            AddColumn(col);
            // The loop runs twice, for i = 1 and 2. Each pass adds a block of nine columns: first
            // InicioEntrada1 to ObligatorioHasta1 plus TotalPrimera, then InicioEntrada2 to
            // ObligatorioHasta2 plus TotalSegunda.
            for (int i = 1; i < 3; i++)
            {
                // Every entry and exit column in a block is a four-character string, while the
                // block total below is an Int.
                col = new DBColumn{Name = "InicioEntrada" + i, DataType=DbType.String, Length=4, Version=1};
                AddColumn(col);
                col = new DBColumn{Name = "FinEntrada" + i, DataType=DbType.String, Length=4, Version=1};
                AddColumn(col);
                col = new DBColumn{Name = "EntradaTeorica" + i, DataType=DbType.String, Length=4, Version=1};
                AddColumn(col);
                col = new DBColumn{Name = "ObligatorioDesde" + i, DataType=DbType.String, Length=4, Version=1};
                AddColumn(col);
                col = new DBColumn{Name = "InicioSalida" + i, DataType=DbType.String, Length=4, Version=1};
                AddColumn(col);
                col = new DBColumn{Name = "FinSalida" + i, DataType=DbType.String, Length=4, Version=1};
                AddColumn(col);
                col = new DBColumn{Name = "SalidaTeorica" + i, DataType=DbType.String, Length=4, Version=1};
                AddColumn(col);
                col = new DBColumn{Name = "ObligatorioHasta" + i, DataType=DbType.String, Length=4, Version=1};
                AddColumn(col);
                // The total column has no index suffix. Any i other than 1 gives TotalSegunda, so
                // a third pass would repeat that name.
                col = new DBColumn{Name = i == 1 ? "TotalPrimera" : "TotalSegunda", DataType=DbType.Int, Length=4, Version=1};
                AddColumn(col);
            }
            col = new DBColumn{Name = "ObligatorioIdIncidencia", DataType=DbType.String, Length=4, Version=1};
            AddColumn(col);
            // Single-character settings such as TipoHorario and the Justificar columns are stored
            // as Char of length 1.
            col = new DBColumn{Name = "TipoHorario", DataType=DbType.Char, Length=1, Version=1};
            AddColumn(col);
            col = new DBColumn{Name = "Desde", DataType = DbType.String, Length = 4, Version=1};
            AddColumn(col);
            col = new DBColumn{Name = "Hasta", DataType=DbType.String, Length = 4, Version=1 };
            AddColumn(col);
            col = new DBColumn { Name = "ControlVariante", DataType = DbType.Char, Length = 1, Version = 1 };
            AddColumn(col);
            col = new DBColumn{Name = "JustificarIncidencias", DataType=DbType.Char, Length=1, Version=1 };
            AddColumn(col);
            col = new DBColumn { Name = "JustificarIncidenciaEntrada", DataType = DbType.Char, Length = 1, Version = 1 };
            AddColumn(col);
            col = new DBColumn { Name = "JustificarRetrasoCalendario", DataType = DbType.Char, Length = 1, Version = 1 };
            AddColumn(col);
            col = new DBColumn { Name = "JustificarFueraHorario", DataType = DbType.Char, Length = 1, Version = 1 };
            AddColumn(col);
            col = new DBColumn { Name = "ModoInicioIncidenciaFuera", DataType = DbType.Char, Length = 1, Version = 1 };
            AddColumn(col);
            col = new DBColumn { Name = "ModoFinIncidenciaFuera", DataType = DbType.Char, Length = 1, Version = 1 };
            AddColumn(col);
            col = new DBColumn { Name = "TiempoFinIncidenciaFuera", DataType = DbType.Int, Length = 4, Version = 1 };
            AddColumn(col);
            col = new DBColumn { Name = "IdInterrupcion", DataType = DbType.String, Length = 2, Version = 1 };
            AddColumn(col);
        }

        private void AddColumns1_15()
        {
            DBColumn col;
            // Columns added after version 1 carry DefaultValue 0, while the version 1 flags set no
            // default.
            col = new DBColumn{Name = "ForzarMinimoFestivo", DataType=DbType.Char, DefaultValue = 0, Length=1, Version=1.15};
            AddColumn(col);
        }
        private void AddColumns1_17()
        {
            DBColumn col;
            col = new DBColumn { Name = "JustificarSoloSesion", DataType = DbType.Char, DefaultValue = 0, Length = 1, Version = 1.17};
            AddColumn(col);
        }
        private void AddColumns1_26()
        {
            DBColumn col;
            col = new DBColumn{Name = "HorarioExtendido", DataType=DbType.Char, DefaultValue=0, Length=1, Version=1.26};
            AddColumn(col);
        }
        private void AddColumns1_31()
        {
            DBColumn col;
            col = new DBColumn{Name="JustificarTiempoSession", DataType=DbType.Char, DefaultValue = 0, Length=1, Version=1.31};
            AddColumn (col);
        }
        private void AddColumns1_802()
        {
            // The 1.802 columns are the only ones here marked IsNotNull, and they default to 1
            // rather than 0.
            AddColumn(new DBColumn { Name = "JustificarIncidenciasValor", DataType = DbType.Char, Length = 1, Version = 1.802, IsNotNull = true, DefaultValue = 1 });
            AddColumn(new DBColumn { Name = "JustificarIncidenciaEntradaValor", DataType = DbType.Char, Length = 1, Version = 1.802, IsNotNull = true, DefaultValue = 1 });
        }

        /// <summary>
        /// Places this table in the Workdays group, whereas Centres belongs to Company.
        /// </summary>
        public override DbGroup DatabaseGroup {
			get {return DbGroup.Workdays;}
		}
    }
}
