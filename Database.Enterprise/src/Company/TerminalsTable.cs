/*
 * Declares the schema of the TERMINALES table as column groups added in version order. The last
 * three groups are added only when DatabaseCommon enables 1.812, 1.813 or 1.818 for the software
 * type. Replacement columns point back to the definitions they supersede through SubtitutedField.
 * For example, IP is widened at 1.54, and the text Utc becomes the TIME column UTC at 1.805. Two
 * columns carry update hooks that run against the company's own TERMINALES{companyId} table inside
 * the caller's transaction. Modelo's hook rewrites every stored model code through
 * ChangeDeviceModel, and Sincronizado's hook resets the flag on every row.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.Exceptions;
using BD;
using DB.Clases;
using ExtensionMethods;
using CommonData.Devices;
using static CommonData.ConditionalBehaviours;

namespace Database.Enterprise.Company
{
    public class TerminalsTable : DbTable
    {
        public TerminalsTable(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            m_tableName = "TERMINALES";
            AddDefaultColumns();
            AddColumns1_53();
            AddColumns1_59();
            AddColumns1_774();
            AddColumns1_781();
            AddColumns1_782();
            AddColumns1_783();
            AddColumns1_800();
            AddColumns1_805();
            // Unlike the groups above, these three depend on the software type, so two
            // installations can have different column sets at the same version.
            if (DatabaseCommon.Use1812(m_software)) AddColumns1_812();
            if (DatabaseCommon.Use1813(m_software)) AddColumns1_813();
            if (DatabaseCommon.Use1818(m_software)) AddColumns1_818();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.TEXT, Length = 3,      CurrentVersion = 1.000, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "Descripcion", DataType = DbType.TEXT, Length = 30, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "Tipo", DataType = DbType.NUMERIC, Length = 1,     CurrentVersion = 1.000 });
            // ChangeDeviceModels runs before the Modelo column is updated and remaps the model
            // code stored in each existing row.
            AddColumn(new DBColumn { Name = "Modelo", DataType = DbType.NUMERIC, Length = 1,    CurrentVersion = 1.000, BeforeUpdateMethod = ChangeDeviceModels });
            AddColumn(new DBColumn { Name = "IP", DataType = DbType.TEXT, Length = 30,         CurrentVersion = 1.000, IsObsolete = true, ObsoletedInVersion = 1.54 });
            AddColumn(new DBColumn { Name = "Puerto", DataType = DbType.TEXT, Length = 30,     CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "Ethernet", DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "Workcode", DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "TiempoReal", DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "ModoEntradaSalida", DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000 });
        }

        private void AddColumns1_53()
        {
            // The name "IP" appears twice in the list: the 1.000 definition (length 30, obsolete
            // at 1.54) and this 1.54 definition (length 80), which names the old one as
            // substituted.
            AddColumn(new DBColumn { Name = "IP", DataType = DbType.TEXT, Length = 80,         CurrentVersion = 1.54, SubtitutedField = "IP", SubtitutedTable = m_tableName });
        }

        private void AddColumns1_59()
        {
            AddColumn(new DBColumn { Name = "NumeroSerie", DataType = DbType.TEXT, Length = 50, CurrentVersion = 1.59 });
            // Utc stays defined as text until 1.805, when AddColumns1_805 supersedes it with the
            // TIME column UTC.
            AddColumn(new DBColumn { Name = "Utc", DataType = DbType.TEXT, Length = 3, DefaultValue = "0", CurrentVersion = 1.59, IsObsolete = true, ObsoletedInVersion = 1.805 });
            AddColumn(new DBColumn  { Name = "AttLogStamp",  DataType = DbType.TEXT, Length = 20, DefaultValue = "0", CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "OpLogStamp",   DataType = DbType.TEXT, Length = 20, DefaultValue = "0", CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "UserInfoStamp", DataType = DbType.TEXT, Length = 20, DefaultValue = "0", CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "AttPhotoStamp", DataType = DbType.TEXT, Length = 20, DefaultValue = "0", CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "ApplyDST",     DataType = DbType.BOOLEAN, Length = 1, DefaultValue = 0, CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "AFDMonth",     DataType = DbType.TEXT, Length = 10, DefaultValue = "1", CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "AFDWeek",      DataType = DbType.TEXT, Length = 1,  DefaultValue = "1", CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "AFDDay",       DataType = DbType.TEXT, Length = 9,  DefaultValue = "1", CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "AFDHour",      DataType = DbType.TEXT, Length = 5,  DefaultValue = "0300", CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "ABDMonth",     DataType = DbType.TEXT, Length = 10, DefaultValue = "1", CurrentVersion = 1.590});
            AddColumn(new DBColumn  { Name = "ABDWeek",      DataType = DbType.TEXT, Length = 1,  DefaultValue = "1", CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "ABDDay",       DataType = DbType.TEXT, Length = 9,  DefaultValue = "1", CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "ABDHour",      DataType = DbType.TEXT, Length = 5,  DefaultValue = "0300", CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "EnablePush",   DataType = DbType.BOOLEAN, Length = 1, DefaultValue = 0, CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "PushVersion",  DataType = DbType.INTEGER, Length = 6, DefaultValue = "0", CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "IdTerminal",   DataType = DbType.BOOLEAN, Length = 2, DefaultValue = 0, CurrentVersion = 1.590 });
            AddColumn(new DBColumn  { Name = "UpdateUsers",  DataType = DbType.BOOLEAN, Length = 1, DefaultValue = 0, CurrentVersion = 1.590 });
        }

        private void AddColumns1_774() 
            => AddColumn(new DBColumn { Name = "Protocolo", DataType = DbType.NUMERIC, Length = 1, DefaultValue = 1, CurrentVersion = 1.774 });

        private void AddColumns1_781()
        {
            // When the column is added, InsertSynchronizedValues fills it for rows that already
            // exist.
            AddColumn(new DBColumn
            {
                Name = "Sincronizado",
                DataType = DbType.BOOLEAN,
                Length = 1,
                DefaultValue = 0,
                CurrentVersion = 1.781,
                AfterUpdateMethod = InsertSynchronizedValues
            });
        }

        /// <summary>
        /// Sets Sincronizado to 0 on every row of the company's table and returns the success flag
        /// of TransactionalNonQuery. The version argument is not used.
        /// </summary>
        private bool InsertSynchronizedValues(double version, string companyId, IDB transaction) =>
            transaction.TransactionalNonQuery($"UPDATE TERMINALES{companyId} SET Sincronizado=0");

        /// <summary>
        /// Reads NumeroSerie and Modelo from every row, converts each model through
        /// ChangeDeviceModel, and saves the result back to the row with that serial number. The
        /// loop stops at the first failed save, and that false is returned. With no rows, the
        /// method returns true.
        /// </summary>
        private bool ChangeDeviceModels(double version, string companyid, IDB transaction)
        {
            var result = true;
            transaction.Query($"SELECT NumeroSerie,Modelo FROM TERMINALES{companyid}");
            while (result && transaction.Read())
            {
                var number = transaction.GetString("NumeroSerie");
                var type = transaction.GetInt("Modelo");
                // Only the out value is used; the method's return value is ignored here.
                ChangeDeviceModel(version, type.ToString(), out var val);
                // Single quotes in the serial number are doubled so they stay literal inside the
                // WHERE text. A null serial is matched as the empty string.
                result = transaction.TransactionSave("TERMINALES" + companyid, new[] { "Modelo" }, new[] { val.ToString() }, "NumeroSerie='" + (number ?? string.Empty).Replace("'", "''") + "'", false);
            }
            return result;
        }

        /// <summary>
        /// If CurrentVersion is below the given version, the code is remapped. An empty value
        /// becomes ZKT4500's hash code. Any other value is parsed, incremented and parsed as a
        /// DeviceModel; for example, a stored "2" yields the member for 3. Otherwise the original
        /// string is passed through unchanged. The method returns false on every path.
        /// </summary>
        private bool ChangeDeviceModel(double version, string value, out object val)
        {
            if (CurrentVersion < version)
            {
                if (string.IsNullOrEmpty(value))
                {
                    val = DeviceModel.ZKT4500.GetHashCode();
                }
                else
                {
                    var no = value.ToInt();
                    val = EnumExtensions.ParseEnum<DeviceModel>(no+1).GetHashCode();
                }
            }
            else
            {
                val = value;
            }
            return false;
        }

        private void AddColumns1_782()
        {
            // Both columns come with defaults, so rows that have never connected still hold a
            // value of the declared length.
            AddColumn(new DBColumn { Name = "FechaUltimaConexion", DataType = DbType.TEXT, Length = 8,         CurrentVersion = 1.782, DefaultValue = "00010101" });
            AddColumn(new DBColumn { Name = "HoraUltimaConexion", DataType = DbType.TEXT, Length = 5,          CurrentVersion = 1.782, DefaultValue = "0000" });
        }

        private void AddColumns1_783()
        {
            AddColumn(new DBColumn { Name = "Nombre", DataType = DbType.TEXT, Length = 50, CurrentVersion = 1.783 });
        }

        private void AddColumns1_800()
        {
            AddColumn(new DBColumn { Name = "NumEmpleados", DataType = DbType.INTEGER,     CurrentVersion = 1.8, DefaultValue = 0 });
            AddColumn(new DBColumn { Name = "NumHuellas", DataType = DbType.INTEGER,       CurrentVersion = 1.8, DefaultValue = 0 });
            AddColumn(new DBColumn { Name = "NumCaras", DataType = DbType.INTEGER,        CurrentVersion = 1.8, DefaultValue = 0 });
        }

        private void AddColumns1_805()
        {
            // This is the successor of Utc: the type changes from a 3-character TEXT to TIME, with
            // 0 as the default.
            AddColumn(new DBColumn
            {
                Name = "UTC",
                DataType = DbType.TIME,
                DefaultValue = 0,
                CurrentVersion = 1.805,
                SubtitutedField = "Utc",
                SubtitutedTable = m_tableName
            });
        }

        private void AddColumns1_812()
        {
            // The column is NOT NULL, and the default "all" exactly fills its 3-character length,
            // giving rows that do not set the group a value.
            AddColumn(new DBColumn
            {
                Name = "IdGrupo",
                DataType = DbType.TEXT,
                Length = 3,
                CurrentVersion = 1.812,
                IsNotNull = true,
                DefaultValue = "all"
            });
        }

        private void AddColumns1_813()
        {
            AddColumn(new DBColumn
            {
                Name = "DesplazamientoDST",  
                DataType = DbType.TIME,
                DefaultValue = 0, 
                CurrentVersion = 1.813
            });
        }
        private void AddColumns1_818()
        {
            // This definition has the same name, type and default as the one in AddColumns1_813,
            // tagged 1.818. Which of the two is added depends on Use1813 and Use1818 for the
            // software.
            AddColumn(new DBColumn
            {
                Name = "DesplazamientoDST",
                DataType = DbType.TIME,
                DefaultValue = 0,
                CurrentVersion = 1.818,
            });
        }

        /// <summary>
        /// TerminalsTimeSlotsTable reports this same group.
        /// </summary>
        public override DbGroup DatabaseGroup => DbGroup.TerminalsTable;
    }
}
