/*
 * Declares the layout of the EMPLEADOS table, keyed by Codigo. The constructor names the table and
 * registers the Version 1 columns and a set of columns already flagged obsolete. It then applies
 * versioned additions and replacements from 1.27 through 1.784. A replacement reuses an existing
 * column name with a higher Version plus SubtitutedField and SubtitutedTable. Several replacements
 * attach an AfterUpdateMethod that rewrites stored codes in the company table: Codigo,
 * IdResponsable, IdPerfil and IdCalendario through server-specific UPDATE statements, and
 * IdUbicacion and IdCentro through LPADColumn. DatabaseGroup returns ENTERPRISE.
 */
using System;
using System.Collections.Generic;
using NorreTra.Extensions;
using BD;

namespace TelneBex.Database.CompanyTables
{
    public class EmployeeTable : DbTable
    {
        /// <summary>
        /// Table's constructor
        /// </summary>
        public EmployeeTable()
        {
            m_columns = new List<DBColumn>();
            // m_tableName is set here, before the versioned methods, because AddColumn1_38,
            // UpdateColum1_47, AddColumn1_502 and AddColumns1_641 copy it into SubtitutedTable
            // when they run.
            m_tableName = "EMPLEADOS";

            // The Version 1 columns come first. AddObsoleteColumns and each versioned method
            // follow, all through base.AddColumn, so this call order is the order in which
            // AddColumn receives the entries.
            AddDefaultColumns();
            // Obsolete columns don't modify this method
            AddObsoleteColumns();

            // Update unusual columns
            AddColumn1_27();
            // The calls are not in strict version order, since 1.502 is registered before 1.47.
            // The 1.38 Nombre replacement does come after the obsolete Nombre entry from
            // AddObsoleteColumns.
            AddColumn1_38();
            AddColumn1_502();
            UpdateColum1_47();
            AddColumns1_641();
            AddColumn1_65();
            AddColumn1_661();
            Addcolumns1_784();
        }

        /// <summary>
        /// Adds the default columns
        /// </summary>
        private void AddDefaultColumns()
        {
            // Codigo is the only primary-key column. At Version 1 it is a fixed CHAR(9), while its
            // 1.641 replacement uses CodeLengths.EmployeeId.
            base.AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.CHAR, Length = 9, Version = 1, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.641 });

            // Card
            base.AddColumn(new DBColumn { Name = "Tarjeta", DataType = DbType.CHAR, Length = 10, Version = 1 });

            // Surname 
            base.AddColumn(new DBColumn { Name = "Apellidos", DataType = DbType.CHAR, Length = 60, Version = 1 });

            // Address
            base.AddColumn(new DBColumn { Name = "Direccion", DataType = DbType.CHAR, Length = 50, Version = 1 });

            // Town
            base.AddColumn(new DBColumn { Name = "Poblacion", DataType = DbType.CHAR, Length = 60, Version = 1 });

            // Provincia
            base.AddColumn(new DBColumn { Name = "Provincia", DataType = DbType.CHAR, Length = 60, Version = 1 });

            // ZIP
            base.AddColumn(new DBColumn { Name = "CP", DataType = DbType.CHAR, Length = 9, Version = 1, IsObsolete = true, ObsoletedInVersion = 1.661 });

            // Phone number
            base.AddColumn(new DBColumn { Name = "Telefono", DataType = DbType.CHAR, Length = 15, Version = 1 });

            // Mobile phone number
            base.AddColumn(new DBColumn { Name = "Movil", DataType = DbType.CHAR, Length = 15, Version = 1 });

            // NIF
            base.AddColumn(new DBColumn { Name = "NIF", DataType = DbType.CHAR, Length = 15, Version = 1 });

            // Nickname
            base.AddColumn(new DBColumn { Name = "Alias", DataType = DbType.CHAR, Length = 30, Version = 1, IsObsolete = true, ObsoletedInVersion = 1.502 });

            // Mail
            base.AddColumn(new DBColumn { Name = "Mail", DataType = DbType.CHAR, Length = 60, Version = 1 });

            // Birthday
            base.AddColumn(new DBColumn { Name = "FechaNacimiento", DataType = DbType.CHAR, Length = 8, Version = 1 });

            // Privileges
            base.AddColumn(new DBColumn { Name = "Privilegios", DataType = DbType.BYTE, Length = 0, DefaultValue = 0 });

            // Password
            base.AddColumn(new DBColumn { Name = "Password", DataType = DbType.CHAR, Length = 5, Version = 1, IsObsolete = true, ObsoletedInVersion = 1.47 });

            // Is employee active ?
            base.AddColumn(new DBColumn { Name = "Activo", DataType = DbType.BYTE, Length = 0, Version = 1, DefaultValue = 1 });

            // Profile code
            base.AddColumn(new DBColumn { Name = "IdPerfil", DataType = DbType.CHAR, Length = 9, DefaultValue = "00000", Version = 1, IsObsolete = true, ObsoletedInVersion = 1.641 });

            // Company's calendar
            base.AddColumn(new DBColumn { Name = "IdCalendario", DataType = DbType.CHAR, Length = 9, DefaultValue = "00000", Version = 1, IsObsolete = true, ObsoletedInVersion = 1.641 });

            // Work shift
            base.AddColumn(new DBColumn { Name = "IdHorario", DataType = DbType.CHAR, Length = 4, IsNotNull = true, DefaultValue = "0000", Version = 1 });

            // Person in charge
            base.AddColumn(new DBColumn { Name = "IdResponsable", DataType = DbType.CHAR, Length = 5, IsNotNull = true, DefaultValue = "None", Version = 1, IsObsolete = true, ObsoletedInVersion = 1.641 });

            // Department code
            base.AddColumn(new DBColumn { Name = "IdUbicacion", DataType = DbType.CHAR, Length = NorreTra.CodeLengths.DepartmentId, IsNotNull = true, Version = 1, IsObsolete = true, ObsoletedInVersion = 1.784 });

            // Center code
            base.AddColumn(new DBColumn { Name = "IdCentro", DataType = DbType.CHAR, Length = NorreTra.CodeLengths.CenterId, IsNotNull = true, Version = 1, IsObsolete = true, ObsoletedInVersion = 1.784 });

            // Observations
            base.AddColumn(new DBColumn { Name = "Observaciones", DataType = DbType.VARCHAR, Version = 1 });

            //----- Employee cost groups --------
            for (int i = 1; i < 6; i++)
            {
                // Runs for i = 1 to 5 and adds Coste1, Coste2, Coste3, Coste4 and Coste5, each as
                // CHAR(7).
                base.AddColumn(new DBColumn { Name = "Coste" + i.ToString(), DataType = DbType.CHAR, Length = 7, Version = 1 });
            }
            // Photo
            base.AddColumn(new DBColumn { Name = "Foto", DataType = DbType.IMAGE, Version = 1 });
        }

        /// <summary>
        /// Agrega la columna TurnoNoche a la tabla
        /// </summary>
        private void AddColumn1_27()
        {
            // TurnoNoche is a plain addition at 1.27 with default 0. It has no SubtitutedField
            // because no earlier entry uses that name.
            base.AddColumn(new DBColumn
            {
                Name = "TurnoNoche",
                DataType = DbType.BYTE,
                Length = 1,
                Version = 1.27,
                DefaultValue = 0
            });
        }

        /// <summary>
        /// Agrega una cambios al campo Nombre.
        /// </summary>
        private void AddColumn1_38()
        {
            // Replaces the Nombre entry that AddObsoleteColumns flags obsolete at 1.38. It keeps
            // CHAR(40) but allows nulls, where that entry had IsNotNull = true.
            base.AddColumn(new DBColumn
            {
                Name = "Nombre",
                DataType = DbType.CHAR,
                Length = 40,
                Version = 1.38,
                IsNotNull = false,
                SubtitutedField = "Nombre",
                SubtitutedTable = m_tableName
            });
        }

        /// <summary>
        /// Agrega cambios en la columna Password
        /// </summary>
        private void UpdateColum1_47()
        {
            // Widens Password from the 5 characters of the Version 1 entry, obsolete at 1.47, to
            // 8. No AfterUpdateMethod is attached.
            base.AddColumn(new DBColumn { Name = "Password", DataType = DbType.CHAR, Length = 8, Version = 1.47, SubtitutedField = "Password", SubtitutedTable = m_tableName });
        }

        /// <summary>
        /// Agrega cambios en las columnas Codigo, IdResponsable, IdPerfil e IdCalendario
        /// </summary>
        private void AddColumns1_641()
        {
            // The new Codigo keeps primary-key status and gains IsNotNull. UpdateEmployeeCode is
            // attached to pad the stored codes.
            base.AddColumn(new DBColumn
            {
                Name = "Codigo",
                DataType = DbType.CHAR,
                Length = NorreTra.CodeLengths.EmployeeId,
                Version = 1.641,
                IsNotNull = true,
                IsPrimaryKey = true,
                SubtitutedField = "Codigo",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeCode
            });

            // IdResponsable, IdPerfil and IdCalendario are all resized to EmployeeId, the same
            // length as Codigo; their earlier lengths were 5, 9 and 9. None of the three
            // replacements keeps the IsNotNull flag or DefaultValue of its Version 1 entry.
            base.AddColumn(new DBColumn
            {
                Name = "IdResponsable",
                DataType = DbType.CHAR,
                Length = NorreTra.CodeLengths.EmployeeId,
                Version = 1.641,
                SubtitutedField = "IdResponsable",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeInCharge
            });

            base.AddColumn(new DBColumn
            {
                Name = "IdPerfil",
                DataType = DbType.CHAR,
                Length = NorreTra.CodeLengths.EmployeeId,
                Version = 1.641,
                SubtitutedField = "IdPerfil",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeProfile
            });

            base.AddColumn(new DBColumn
            {
                Name = "IdCalendario",
                DataType = DbType.CHAR,
                Length = NorreTra.CodeLengths.EmployeeId,
                Version = 1.641,
                SubtitutedField = "IdCalendario",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeCalendar
            });
        }

        /// <summary>
        /// Agrega la columna alias an la tabla
        /// </summary>
        private void AddColumn1_502()
        {
            // Redeclares Alias with the same CHAR(30) as the entry obsoleted at 1.502. Only the
            // version and substitution fields differ.
            base.AddColumn(new DBColumn
            {
                Name = "Alias",
                DataType = DbType.CHAR,
                Length = 30,
                Version = 1.502,
                SubtitutedField = "Alias",
                SubtitutedTable = m_tableName
            });
        }

        private void AddColumn1_65()
        {
            // IdTerminal is added at 1.65 and flagged obsolete at 1.671 in the same declaration.
            // No later entry in this class replaces it.
            base.AddColumn(new DBColumn
            {
                Name = "IdTerminal",
                Length = 3,
                DataType = DbType.CHAR,
                Version = 1.65,
                ObsoletedInVersion = 1.671,
                IsObsolete = true
            });
        }

        private void AddColumn1_661()
        {
            // CP grows from 9 to 12 characters. SubtitutedTable reads TableName here rather than
            // m_tableName.
            base.AddColumn(new DBColumn
            {
                Name = "CP",
                DataType = DbType.CHAR,
                Length = 12,
                Version = 1.661,
                SubtitutedField = "CP",
                SubtitutedTable = TableName
            });
        }

        /// <summary>
        /// Pads Codigo in TableName with companyId appended. ACCESS and MSSQL return
        /// TransactionalNonQuery's result. MYSQL and server types not listed return true without a
        /// statement.
        /// </summary>
        private bool UpdateEmployeeCode(string companyId, IDB transaction)
        {
            switch (BD.IDB.CurrentServer)
            {
                case BD.ServerType.ACCESS:
                    // STR at width 9 followed by replacing spaces with '0' turns a width-9 result
                    // of '       42' into '000000042'.
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET Codigo = REPLACE(STR(Codigo, 9), SPACE(1), '0')");
                case BD.ServerType.MSSQL:
                    // LPAD fills Codigo on the left with '0' to 9 characters, so '42' becomes
                    // '000000042'.
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET Codigo = LPAD(Codigo, 9, '0')");
                case BD.ServerType.MYSQL:
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Uses the same switch for IdCalendario. A row still holding the Version 1 default '00000'
        /// becomes '000000000' under LPAD to 9.
        /// </summary>
        private bool UpdateEmployeeCalendar(string companyId, IDB transaction)
        {
            switch (BD.IDB.CurrentServer)
            {
                case BD.ServerType.ACCESS:
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdCalendario = REPLACE(STR(IdCalendario, 9), SPACE(1), '0')");
                case BD.ServerType.MSSQL:
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdCalendario = LPAD(IdCalendario, 9, '0')");
                case BD.ServerType.MYSQL:
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Uses the same switch for IdPerfil. Its Version 1 default '00000' likewise ends as nine
        /// zeros.
        /// </summary>
        private bool UpdateEmployeeProfile(string companyId, IDB transaction)
        {
            switch (BD.IDB.CurrentServer)
            {
                case BD.ServerType.ACCESS:
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdPerfil = REPLACE(STR(IdPerfil, 9), SPACE(1), '0')");
                case BD.ServerType.MSSQL:
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdPerfil = LPAD(IdPerfil, 9, '0')");
                case BD.ServerType.MYSQL:
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Unlike the other three padding methods, both statements here filter rows with a WHERE
        /// clause.
        /// </summary>
        private bool UpdateEmployeeInCharge(string companyId, IDB transaction)
        {
            switch (BD.IDB.CurrentServer)
            {
                case BD.ServerType.ACCESS:
                    // The WHERE clause skips rows holding 'None', the Version 1 default of
                    // IdResponsable, so that marker is not run through STR and zero-padding.
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdResponsable = REPLACE(STR(IdResponsable, 9), SPACE(1), '0') WHERE IdResponsable <> 'None'");
                case BD.ServerType.MSSQL:
                    // A value of '123' becomes '000000123', while rows whose value is 'None' are
                    // left out of the update.
                    return transaction.TransactionalNonQuery("UPDATE " + TableName + companyId + " SET IdResponsable = LPAD(IdResponsable, 9, '0') WHERE IdResponsable <> 'None'");
                case BD.ServerType.MYSQL:
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Adds the obsolete columns
        /// </summary>
        public void AddObsoleteColumns()
        {
            // FechaAlta and FechaBaja set only a name and ObsoletedInVersion = 1, with no type,
            // length or Version.
            base.AddColumn(new DBColumn { Name = "FechaAlta", ObsoletedInVersion = 1, IsObsolete = true });
            base.AddColumn(new DBColumn { Name = "FechaBaja", ObsoletedInVersion = 1, IsObsolete = true });
            // This is the non-null CHAR(40) Nombre that AddColumn1_38 replaces at 1.38 with a
            // nullable one.
            base.AddColumn(new DBColumn { Name = "Nombre", DataType = DbType.CHAR, Length = 40, Version = 1, IsNotNull = true, ObsoletedInVersion = 1.38, IsObsolete = true });
            // Estado is flagged obsolete at 1.45 and no entry in this class replaces it.
            base.AddColumn(new DBColumn { Name = "Estado", DataType = DbType.CHAR, Length = 2, Version = 1, DefaultValue = 2, ObsoletedInVersion = 1.45, IsObsolete = true });
        }

        /// <summary>
        /// Uses the same pair of 1.784 replacements as ClosureTable. IdUbicacion and IdCentro
        /// become nullable, take SubtitutedTable from TableName and are padded by LPADColumn after
        /// the update.
        /// </summary>
        private void Addcolumns1_784()
        {
            base.AddColumn(new DBColumn
            {
                Name = "IdUbicacion",
                DataType = DbType.CHAR,
                Length = NorreTra.CodeLengths.DepartmentId,
                Version = 1.784,
                SubtitutedField = "IdUbicacion",
                SubtitutedTable = TableName,
                IsNotNull = false,
                AfterUpdateMethod = UpdateDepartment1_784
            });

            base.AddColumn(new DBColumn
            {
                Name = "IdCentro",
                DataType = DbType.CHAR,
                Length = NorreTra.CodeLengths.CenterId,
                Version = 1.784,
                SubtitutedField = "IdCentro",
                SubtitutedTable = TableName,
                IsNotNull = false,
                AfterUpdateMethod = UpdateCentre1_784
            });
        }

        private bool UpdateDepartment1_784(string companyId, IDB transaction)
        {
            // Pads IdUbicacion through LPADColumn to DepartmentId characters, the length its 1.784
            // replacement is declared with.
            return LPADColumn("IdUbicacion", NorreTra.CodeLengths.DepartmentId, companyId, transaction);
        }

        private bool UpdateCentre1_784(string companyId, IDB transaction)
        {
            // The center is padded to CenterId's length, the length the column is declared with.
            return LPADColumn("IdCentro", NorreTra.CodeLengths.CenterId, companyId, transaction);
        }

        /// <summary>
        /// Indicates the group where the database of the current table will be created
        /// The group must be defined at the kernel assembly this allows to work with diferents model databases according to the kernel modules
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            // EMPLEADOS belongs to ENTERPRISE, while the two CIERRE tables return CLOSURES.
            get { return DbGroup.ENTERPRISE; }
        }
    }
}
