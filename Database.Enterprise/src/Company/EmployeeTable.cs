/*
 * Declares the column layout of EMPLEADOS, the main employee record, as a version history. The
 * constructor adds the version-1 columns, then the columns retired early, then each later change.
 * Several names appear more than once: an earlier definition is marked obsolete at some version,
 * and a later one from that version names it in SubtitutedField. Some replacements carry an
 * AfterUpdateMethod that left-pads existing codes with zeros, either through SQL for the current
 * server or through the base LPADColumn helper. These methods take the version, the company suffix
 * and an open transaction. They return the statement's result, or true where no statement runs.
 */
using System;
using System.Collections.Generic;
using BD;
using CommonData.CodeLenghts;
using ExtensionMethods;
using Shared.Common;

using Shared.Exceptions;
using DB;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Clase de Gestión de la Tabla EMPLEADOS
    /// </summary>
    [TableConfiguration(SoftwareType.Xenta, "archivo")]
    public class EmployeeTable : DbTable
    {
        /// <summary>
        /// Constructor de la clase. Objeto Columnas con la estructura de la tabla
        /// </summary>
        public EmployeeTable(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            // The table name must be set before the version methods run, because they copy
            // m_tableName into SubtitutedTable.
            this.m_tableName = "EMPLEADOS";
            this.AddDefaultColumns();
            this.AddObsoleteColumns();
            AddColumn1_27();
            AddColumn1_38();
            AddColumn1_502();
            // The calls are not in version order: 1.502 is added before 1.47, and 1.641 before
            // 1.65. Definitions are added in this call order; nothing in this class sorts them.
            UpdateColum1_47();
            AddColumns1_641();
            AddColumn1_65();
            AddColumn1_661();
            this.Addcolumns1_784();
            this.AddColumns_1804();
        }

        /// <summary>
        /// Columnas por defecto de la tabla EMPLEADOS
        /// </summary>
        private void AddDefaultColumns()
        {
            DBColumn col;
            // Codigo starts as nine characters and is retired at 1.641 in favour of a NOT NULL key
            // column sized by the EmployeeId code length.
            col = new DBColumn { Name = "Codigo", DataType = DbType.String, Length = 9, CurrentVersion = 1, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.641 };
            this.AddColumn(col);
            col = new DBColumn { Name = "Tarjeta", DataType = DbType.String, Length = 10, CurrentVersion = 1 };
            this.AddColumn(col);
            col = new DBColumn { Name = "Apellidos", DataType = DbType.String, Length = 60, CurrentVersion = 1 };
            this.AddColumn(col);
            col = new DBColumn { Name = "Direccion", DataType = DbType.String, Length = 50, CurrentVersion = 1 };
            this.AddColumn(col);
            col = new DBColumn { Name = "Poblacion", DataType = DbType.String, Length = 60, CurrentVersion = 1 };
            this.AddColumn(col);
            col = new DBColumn { Name = "Provincia", DataType = DbType.String, Length = 60, CurrentVersion = 1 };
            this.AddColumn(col);
            // CP is widened from 9 to 12 characters at 1.661 by the definition in AddColumn1_661.
            col = new DBColumn { Name = "CP", DataType = DbType.String, Length = 9, CurrentVersion = 1, IsObsolete = true, ObsoletedInVersion = 1.661 };
            this.AddColumn(col);
            col = new DBColumn { Name = "Telefono", DataType = DbType.String, Length = 15, CurrentVersion = 1 };
            this.AddColumn(col);
            col = new DBColumn { Name = "Movil", DataType = DbType.String, Length = 15, CurrentVersion = 1 };
            this.AddColumn(col);
            col = new DBColumn { Name = "NIF", DataType = DbType.String, Length = 15, CurrentVersion = 1 };
            this.AddColumn(col);
            // Alias has three definitions: 30 characters here until 1.502, again 30 characters
            // from 1.502 until 1.804, then 40 characters from 1.804.
            col = new DBColumn { Name = "Alias", DataType = DbType.String, Length = 30, CurrentVersion = 1, IsObsolete = true, ObsoletedInVersion = 1.502 };
            this.AddColumn(col);
            col = new DBColumn { Name = "Mail", DataType = DbType.String, Length = 60, CurrentVersion = 1 };
            this.AddColumn(col);
            col = new DBColumn { Name = "FechaNacimiento", DataType = DbType.String, Length = 8, CurrentVersion = 1 };
            this.AddColumn(col);
            col = new DBColumn { Name = "Privilegios", DataType = DbType.Numeric, Length = 0, DefaultValue = 0 };
            this.AddColumn(col);
            // Password grows from 5 to 8 characters at 1.47, through the definition in
            // UpdateColum1_47.
            col = new DBColumn { Name = "Password", DataType = DbType.String, Length = 5, CurrentVersion = 1, IsObsolete = true, ObsoletedInVersion = 1.47 };
            this.AddColumn(col);
            col = new DBColumn { Name = "Activo", DataType = DbType.Numeric, Length = 0, CurrentVersion = 1, DefaultValue = 1 };
            this.AddColumn(col);
            // PadLeft only pads when the code length is above five. With ProfileId at 9, the
            // default is "000000000"; at 5 or less, it stays "00000". The same rule applies to the
            // calendar default below.
            col = new DBColumn { Name = "IdPerfil", DataType = DbType.String, Length = 9, DefaultValue = "00000".PadLeft(CommonData.CodeLenghts.CodeLengths.ProfileId, '0'), CurrentVersion = 1, IsObsolete = true, ObsoletedInVersion = 1.641 };
            this.AddColumn(col);
            col = new DBColumn { Name = "IdCalendario", DataType = DbType.String, Length = 9, DefaultValue = "00000".PadLeft(CommonData.CodeLenghts.CodeLengths.CalendarId, '0'), CurrentVersion = 1, IsObsolete = true, ObsoletedInVersion = 1.641 };
            this.AddColumn(col);
            col = new DBColumn { Name = "IdHorario", DataType = DbType.String, Length = 4, IsNotNull = true, DefaultValue = "0000", CurrentVersion = 1 };
            this.AddColumn(col);
            // The "None" default is excluded from the 1.641 padding by the WHERE clause in
            // UpdateEmployeeInCharge, so it is not rewritten as "00000None".
            col = new DBColumn { Name = "IdResponsable", DataType = DbType.String, Length = 5, IsNotNull = true, DefaultValue = "None", CurrentVersion = 1, IsObsolete = true, ObsoletedInVersion = 1.641 };
            this.AddColumn(col);
            // IdUbicacion and IdCentro are NOT NULL here. Their 1.784 replacements allow NULL and
            // pad existing values through LPADColumn.
            col = new DBColumn { Name = "IdUbicacion", DataType = DbType.String, Length = CommonData.CodeLenghts.CodeLengths.DepartmentId, IsNotNull = true, CurrentVersion = 1, IsObsolete = true, ObsoletedInVersion = 1.784 };
            this.AddColumn(col);
            col = new DBColumn { Name = "IdCentro", DataType = DbType.String, Length = CommonData.CodeLenghts.CodeLengths.CenterId, IsNotNull = true, CurrentVersion = 1, IsObsolete = true, ObsoletedInVersion = 1.784 };
            this.AddColumn(col);
            col = new DBColumn { Name = "Observaciones", DataType = DbType.Text, CurrentVersion = 1 };
            this.AddColumn(col);
            // The loop runs for i from 1 to 5, adding Coste1 through Coste5, each a
            // seven-character string.
            for (int i = 1; i < 6; i++)
            {
                col = new DBColumn { Name = "Coste" + i.ToString(), DataType = DbType.String, Length = 7, CurrentVersion = 1 };
                this.AddColumn(col);
            }                      
            // The Transform delegate decodes the stored text with Base64ToImage, writes the image
            // to val and returns false.
            col = new DBColumn { Name = "Foto", DataType = DbType.Image, CurrentVersion = 1, Transform = delegate(double version, string value, out object val)
            {
                val = value.Base64ToImage();
                return false;
            } };
            this.AddColumn(col);            
        }

        private void AddColumn1_27()
        {
            // TurnoNoche is a one-digit numeric column added at 1.27, with a default of 0.
            var col = new DBColumn { Name = "TurnoNoche", DataType = DbType.Numeric, Length = 1, CurrentVersion = 1.27, DefaultValue = 0 };
            this.AddColumn(col);
        }

        private void AddColumn1_38()
        {
            // Replaces the version-1 Nombre defined in AddObsoleteColumns, which is retired at
            // 1.38. The new definition no longer requires a value.
            var col = new DBColumn { Name = "Nombre", DataType = DbType.String, Length = 40, CurrentVersion = 1.38, IsNotNull = false, SubtitutedField = "Nombre", SubtitutedTable = this.m_tableName };
            this.AddColumn(col);
        }

        private void UpdateColum1_47()
        {
            var col = new DBColumn { Name = "Password", DataType = DbType.String, Length = 8, CurrentVersion =1.47, SubtitutedField = "Password", SubtitutedTable = this.m_tableName };
            this.AddColumn(col);
        }

        /// <summary>
        /// Version 1.641 - Columnas que sustituyen a las categóricas de la tabla EMPLEADOS
        /// </summary>
        private void AddColumns1_641()
        {
            // From 1.641, Codigo is NOT NULL, part of the key and sized by EmployeeId.
            // UpdateEmployeeCode pads the codes already stored.
            base.AddColumn(new DBColumn
            {
                Name = "Codigo",
                DataType = DbType.String,
                Length = CommonData.CodeLenghts.CodeLengths.EmployeeId,
                CurrentVersion = 1.641,
                IsNotNull = true,
                IsPrimaryKey = true,
                SubtitutedField = "Codigo",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeCode
            }
            );
            // The three reference columns below each name their own update method. That method
            // pads only its own column, so each column's rewrite stays independent.
            base.AddColumn(new DBColumn
            {
                Name = "IdResponsable",
                DataType = DbType.String,
                Length = CommonData.CodeLenghts.CodeLengths.EmployeeId,
                CurrentVersion = 1.641,
                SubtitutedField = "IdResponsable",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeInCharge
            }
            );
            base.AddColumn(new DBColumn
            {
                Name = "IdPerfil",
                DataType = DbType.String,
                Length = CommonData.CodeLenghts.CodeLengths.EmployeeId,
                CurrentVersion = 1.641,
                SubtitutedField = "IdPerfil",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeProfile
            }
            );
            base.AddColumn(new DBColumn
            {
                Name = "IdCalendario",
                DataType = DbType.String,
                Length = CommonData.CodeLenghts.CodeLengths.EmployeeId,
                CurrentVersion = 1.641,
                SubtitutedField = "IdCalendario",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeCalendar
            }
            );
        }

        /// <summary>
        /// Sustitución de la columna Alias
        /// </summary>
        private void AddColumn1_502()
        {
            base.AddColumn(new DBColumn { Name = "Alias", DataType = DbType.String, Length = 30, CurrentVersion = 1.502, SubtitutedField = "Alias", SubtitutedTable = m_tableName, ObsoletedInVersion = 1.804, IsObsolete = true });
        }
        /// <summary>
        /// Columna IdTerminal
        /// </summary>
        private void AddColumn1_65()
        {
            // IdTerminal exists only from 1.65 until 1.671 and has no replacement in this class.
            base.AddColumn(new DBColumn
            {
                Name = "IdTerminal",
                DataType = DbType.String,
                Length = 3,
                CurrentVersion = 1.65,
                ObsoletedInVersion = 1.671,
                IsObsolete = true
            });
        }
        /// <summary>
        ///  Version 1.661 - Columnas que sustituyen a las categóricas de la tabla EMPLEADOS
        /// </summary>
        private void AddColumn1_661()
        {
            base.AddColumn(new DBColumn { Name = "CP", DataType = DbType.String, Length = 12, CurrentVersion = 1.661, SubtitutedField = "CP", SubtitutedTable = this.TableName });
        }

        /// <summary>
        /// Actualización de la columna Codigo a 9 caracteres con ceros a la izquierda
        /// </summary>
        private bool UpdateEmployeeCode(double version, string companyId, IDB transaction)
        {
            bool result;
            // The same statement shape is used in the calendar, profile and person-in-charge
            // methods below; only the column, and for IdResponsable the WHERE clause, change.
            switch (IDB.CurrentServer)
            {
                case ServerType.FireBird:
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET Codigo = REPLACE(STR(Codigo, 9), SPACE(1), '0')");
                    break;

                case ServerType.MySql:
                    // LPAD pads to nine characters, so code "7" becomes "000000007". A longer
                    // value is cut to its first nine characters.
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET Codigo = LPAD(Codigo, 9, '0')");
                    break;

                // Other server types run no statement and return true.
                default:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Actualización de la columna IdCalendario a 9 caracteres con ceros a la izquierda
        /// </summary>
        private bool UpdateEmployeeCalendar(double version, string companyId, IDB transaction)
        {
            bool result;
            switch (IDB.CurrentServer)
            {
                case ServerType.FireBird:
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdCalendario = REPLACE(STR(IdCalendario, 9), SPACE(1), '0')");
                    break;

                case ServerType.MySql:
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdCalendario = LPAD(IdCalendario, 9, '0')");
                    break;

                default:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Actualización de la columna IdPerfil a 9 caracteres con ceros a la izquierda
        /// </summary>
        private bool UpdateEmployeeProfile(double version, string companyId, IDB transaction)
        {
            bool result;
            switch (IDB.CurrentServer)
            {
                case ServerType.FireBird:
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdPerfil = REPLACE(STR(IdPerfil, 9), SPACE(1), '0')");
                    break;

                case ServerType.MySql:
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdPerfil = LPAD(IdPerfil, 9, '0')");
                    break;

                default:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Actualización de la columna IdResponsable a 9 caracteres con ceros a la izquierda
        /// </summary>
        private bool UpdateEmployeeInCharge(double version, string companyId, IDB transaction)
        {
            bool result;
            switch (IDB.CurrentServer)
            {
                case ServerType.FireBird:
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdResponsable = REPLACE(STR(IdResponsable, 9), SPACE(1), '0') WHERE IdResponsable <> 'None'");
                    break;

                case ServerType.MySql:
                    // Rows still holding the "None" default are skipped, while a code such as
                    // "123" becomes "000000123".
                    result = transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdResponsable = LPAD(IdResponsable, 9, '0') WHERE IdResponsable <> 'None'");
                    break;

                default:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Columnas añadidas obsoletas
        /// </summary>
        public void AddObsoleteColumns()
        {
            // FechaAlta and FechaBaja carry only a name and are obsolete from version 1, so they
            // have no type, length or start version.
            base.AddColumn(new DBColumn { Name = "FechaAlta", ObsoletedInVersion = 1, IsObsolete = true });
            base.AddColumn(new DBColumn { Name = "FechaBaja", ObsoletedInVersion = 1, IsObsolete = true });
            base.AddColumn(new DBColumn { Name = "Nombre", DataType = DbType.String, Length = 40, CurrentVersion = 1, IsNotNull = true, ObsoletedInVersion = 1.38, IsObsolete = true });
            // Estado is retired at 1.45, and no later Estado definition exists in this class.
            base.AddColumn(new DBColumn { Name = "Estado", DataType = DbType.String, Length = 2, CurrentVersion = 1, DefaultValue = 2, ObsoletedInVersion = 1.45, IsObsolete = true });

        }

        private void Addcolumns1_784()
        {
            // From 1.784 IdUbicacion allows NULL, and UpdateDepartment1_784 pads the values
            // already stored to the department code length.
            base.AddColumn(new DBColumn {
                Name = "IdUbicacion",
                DataType = DbType.String,
                Length = CommonData.CodeLenghts.CodeLengths.DepartmentId,
                CurrentVersion = 1.784,
                SubtitutedField = "IdUbicacion",
                SubtitutedTable = base.TableName,
                IsNotNull = false,
                AfterUpdateMethod = UpdateDepartment1_784
            });
            base.AddColumn(new DBColumn {
                Name = "IdCentro",
                DataType = DbType.String,
                Length = CommonData.CodeLenghts.CodeLengths.CenterId,
                CurrentVersion = 1.784,
                SubtitutedField = "IdCentro",
                SubtitutedTable = base.TableName,
                IsNotNull = false,
                AfterUpdateMethod = UpdateCenter1_784
            });
        }

        private bool UpdateDepartment1_784(double version, string companyId, IDB transaction)
        {
            // Passes the column name, the DepartmentId length, the company suffix and the
            // transaction to the base LPADColumn helper, and returns its result.
            return base.LPADColumn("IdUbicacion", CommonData.CodeLenghts.CodeLengths.DepartmentId, companyId, transaction);
        }

        private bool UpdateCenter1_784(double version, string companyId, IDB transaction)
        {
            // Pads IdCentro to the center code length.
            return base.LPADColumn("IdCentro", CommonData.CodeLenghts.CodeLengths.CenterId, companyId, transaction);
        }

        private void AddColumns_1804()
        {
            // This is the last Alias definition, 40 characters, replacing the 30-character one
            // retired at 1.804.
            base.AddColumn(new DBColumn { Name = "Alias", DataType = DbType.String, Length = 40, CurrentVersion = 1.804, SubtitutedField = "Alias", SubtitutedTable = m_tableName });
        }

        public override DbGroup DatabaseGroup => DbGroup.EmployeeTables;
    }
}
