/*
 * Defines the FICHAJES_CONFIGURACION settings table as a list of versioned columns, with no
 * primary key, no short name, no AfterUpdateMethod callbacks and no default-row method. The
 * constructor appends the columns in eight batches in ascending version order, from 1 up to 1.779.
 * Most columns added after version 1 carry a DefaultValue, and four version-1 columns are retired
 * at 1.44. The table is placed in the KERNEL_ENTERPRISE_PUNCHES_CONFIGURATION group.
 */
using BD;

namespace TelneBex.Database.CompanyTables
{
    public class PunchesSettings : DbTable
    {
        #region Constructores

        public PunchesSettings()
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "FICHAJES_CONFIGURACION";

            // Batch versions, in call order: 1, 1.2, 1.44, 1.46, 1.59, 1.64, 1.751 and 1.779.
            AddDefaultColumns();
            AddColumns1_20();
            AddColumns1_44();
            AddColumns1_46();
            AddColumns1_59();
            AddColumns1_64();
            AddColumns1_751();
            AddColumns1_779();
        }

        private void AddDefaultColumns()
        {
            // TiempoMaximo, TiempoMinimo and TiempoMinimoIncidencia are three-character strings
            // with no default value.
            AddColumn(new DBColumn
            {
                Name = "TiempoMaximo",
                DataType = DbType.CADENA,
                Length = 3,
                Version = 1
            }
            );
            AddColumn(new DBColumn
            {
                Name = "TiempoMinimo",
                DataType = DbType.CADENA,
                Length = 3,
                Version = 1
            }
            );
            AddColumn(new DBColumn
            {
                Name = "TiempoMinimoIncidencia",
                DataType = DbType.CADENA,
                Length = 3,
                Version = 1
            }
            );
            AddColumn(new DBColumn
            {
                Name = "RedondearIncidencia",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1
            }
            );
            // RedondearManuales and the three columns after it are all retired at 1.44, the same
            // version that adds SobreescribirHuellas, AplicarPerfil and AplicarCalendario.
            AddColumn(new DBColumn
            {
                Name = "RedondearManuales",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1,
                IsObsolete = true,
                ObsoletedInVersion = 1.44
            }
            );
            AddColumn(new DBColumn
            {
                Name = "AplicarIncidenciaAutomatica",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1,
                IsObsolete = true,
                ObsoletedInVersion = 1.44
            }
            );
            AddColumn(new DBColumn
            {
                Name = "AplicarInterrupcion",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1,
                IsObsolete = true,
                ObsoletedInVersion = 1.44
            }
            );
            AddColumn(new DBColumn
            {
                Name = "MismaHora",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1,
                IsObsolete = true,
                ObsoletedInVersion = 1.44
            }
            );
            // BorrarFichajes, SobreescribirCierre and CierreAutomatico remain current, with no
            // obsolete flag.
            AddColumn(new DBColumn
            {
                Name = "BorrarFichajes",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1
            }
            );
            AddColumn(new DBColumn
            {
                Name = "SobreescribirCierre",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1
            }
            );
            AddColumn(new DBColumn
            {
                Name = "CierreAutomatico",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1
            }
            );
        }

        private void AddColumns1_20()
        {
            // Version is a double, so the 1.20 batch is written as 1.2 and still sits between 1
            // and 1.44.
            AddColumn(new DBColumn
            {
                Name = "CierreFinSesion",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1.2
            }
            );
        }

        private void AddColumns1_44()
        {
            // All three 1.44 columns are booleans with DefaultValue 0.
            AddColumn(new DBColumn
            {
                Name = "SobreescribirHuellas",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1.44,
                DefaultValue = 0
            }
            );
            AddColumn(new DBColumn
            {
                Name = "AplicarPerfil",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1.44,
                DefaultValue = 0
            }
            );
            AddColumn(new DBColumn
            {
                Name = "AplicarCalendario",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1.44,
                DefaultValue = 0
            }
            );
        }

        private void AddColumns1_46()
        {
            // One-character boolean added at 1.46 with DefaultValue 0.
            AddColumn(new DBColumn
            {
                Name = "LongitudPasswords",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1.46,
                DefaultValue = 0
            });
        }

        private void AddColumns1_59()
        {
            // The 1.59 columns come as two parallel sets, one ending in F and one in B. Each set
            // has a two-character count defaulting to "0", a one-character period code defaulting
            // to "2" and an eight-character UltimoBorradoFotos value defaulting to "00010101".
            AddColumn(new DBColumn
            {
                Name = "NumeroPeriodoBFF",
                DataType = DbType.CADENA,
                Length = 2,
                Version = 1.59,
                DefaultValue = "0"
            }
            );
            AddColumn(new DBColumn
            {
                Name = "PeriodoBFF",
                DataType = DbType.CADENA,
                Length = 1,
                Version = 1.59,
                DefaultValue = "2"
            }
            );
            AddColumn(new DBColumn
            {
                Name = "UltimoBorradoFotosF",
                DataType = DbType.CADENA,
                Length = 8,
                Version = 1.59,
                DefaultValue = "00010101"
            }
            );
            AddColumn(new DBColumn
            {
                Name = "NumeroPeriodoBFB",
                DataType = DbType.CADENA,
                Length = 2,
                Version = 1.59,
                DefaultValue = "0"
            }
            );
            AddColumn(new DBColumn
            {
                Name = "PeriodoBFB",
                DataType = DbType.CADENA,
                Length = 1,
                Version = 1.59,
                DefaultValue = "2"
            }
            );
            AddColumn(new DBColumn
            {
                Name = "UltimoBorradoFotosB",
                DataType = DbType.CADENA,
                Length = 8,
                Version = 1.59,
                DefaultValue = "00010101"
            }
            );
        }

        private void AddColumns1_64()
        {
            // Two-character string added at 1.64, defaulting to "9".
            AddColumn(new DBColumn
            {
                Name = "Defaultbiokey",
                DataType = DbType.CADENA,
                Length = 2,
                Version = 1.64,
                DefaultValue = "9"
            }
            );
        }

        private void AddColumns1_751()
        {
            // RedondearManual is a separate column from the RedondearManuales retired at 1.44, and
            // is declared with Length 2 rather than the 1 the other booleans use.
            AddColumn(new DBColumn
            {
                Name = "RedondearManual",
                DataType = DbType.BOOLEANO,
                Length = 2,
                Version = 1.751
            }
            );
        }

        private void AddColumns1_779()
        {
            // HoraCierre, a four-character string added at 1.779, is the last column and has no
            // default value.
            AddColumn(new DBColumn
            {
                Name = "HoraCierre",
                DataType = DbType.CADENA,
                Length = 4,
                Version = 1.779
            }
            );
        }

        #endregion

        #region Propiedades

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.KERNEL_ENTERPRISE_PUNCHES_CONFIGURATION; }
        }

        #endregion
    }
}
