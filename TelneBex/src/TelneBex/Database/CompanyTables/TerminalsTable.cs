using System;
using System.Collections.Generic;

using BD;

namespace TelneBex.Database.CompanyTables
{
    /// <summary>
    /// Schema of TERMINALES. The constructor adds columns in version order; each method holds the
    /// columns introduced by one schema version, so the versioned upgrade can tell which columns an
    /// existing database still lacks.
    /// </summary>
    public class TerminalsTable : BD.DbTable
    {
        public TerminalsTable()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "TERMINALES";

            this.AddDefaultColumns();
            // Must run after AddDefaultColumns, because the new IP column it adds replaces the
            // obsolete IP column defined there.
            this.AddColumns1_53();
            this.AddColumns1_59();
            this.AddColumns1_774();
            this.AddColumns1_781();
            this.AddColumns1_782();
            this.AddColumns1_783();
        }

        private void AddDefaultColumns()
        {
            this.AddColumn(new DBColumn
            {
                Name = "Codigo",
                DataType = DbType.Char,
                Length = 3,
                Version = TerminalsVersions.TABLA_INICIAL,
                IsPrimaryKey = true
            });

            this.AddColumn(new DBColumn
            {
                Name = "Descripcion",
                DataType = DbType.Char,
                Length = 30,
                Version = TerminalsVersions.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn()
            {
                Name = "Tipo",
                DataType = DbType.Numeric,
                Length = 1,
                Version = TerminalsVersions.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn()
            {
                Name = "Modelo",
                DataType = DbType.Numeric,
                Length = 1,
                Version = TerminalsVersions.TABLA_INICIAL
            });

            // Obsolete from version 1.54 on; the 80-character IP column added in AddColumns1_53
            // takes its place.
            this.AddColumn(new DBColumn
            {
                Name = "IP",
                DataType = DbType.Char,
                Length = 30,
                Version = TerminalsVersions.TABLA_INICIAL,
                IsObsolete = true,
                ObsoletedInVersion = 1.54
            });

            this.AddColumn(new DBColumn
            {
                Name = "Puerto",
                DataType = DbType.Char,
                Length = 30,
                Version = TerminalsVersions.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn
            {
                Name = "Ethernet",
                DataType = DbType.Numeric,
                Length = 1,
                Version = TerminalsVersions.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn
            {
                Name = "Workcode",
                DataType = DbType.Numeric,
                Length = 1,
                Version = TerminalsVersions.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn()
            {
                Name = "TiempoReal",
                DataType = DbType.Numeric,
                Length = 1,
                Version = TerminalsVersions.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn()
            {
                Name = "ModoEntradaSalida",
                DataType = DbType.Numeric,
                Length = 1,
                Version = TerminalsVersions.TABLA_INICIAL
            });
        }

        private void AddColumns1_53()
        {
            // Redeclares IP with length 80 at version 1.54. SubtitutedField and SubtitutedTable
            // point at the old IP column of this same table, tying the replacement to the column
            // it substitutes.
            this.AddColumn(new DBColumn
            {
                Name = "IP",
                DataType = DbType.Char,
                Length = 80,
                Version = 1.54,
                SubtitutedField = "IP",
                SubtitutedTable = this.m_tableName
            });
        }

        private void AddColumns1_59()
        {
            // Every column in this method is tagged MODIFICACION_1_59, so all of them are added
            // together when a database is upgraded to that version.
            this.AddColumn(new DBColumn(){
                Name = "NumeroSerie",
                DataType = DbType.Char,
                Length = 50,
                Version = TerminalsVersions.MODIFICACION_1_59
            });

            // The stamp and Utc columns default to "0" as text because they are Char columns; the
            // integer columns below use the numeric 0 instead.
            this.AddColumn(new DBColumn
            {
                Name = "Utc",
                DataType = DbType.Char,
                Length = 3,
                Version = TerminalsVersions.MODIFICACION_1_59,
                DefaultValue = "0"
            });

             this.AddColumn(new DBColumn
             {
                Name = "AttLogStamp",
                 DataType = DbType.Char,
                 Length = 20,
                 Version = TerminalsVersions.MODIFICACION_1_59,
                 DefaultValue = "0"
             });

            this.AddColumn(new DBColumn
            {
                Name = "OpLogStamp",
                DataType = DbType.Char,
                Length = 20,
                Version = TerminalsVersions.MODIFICACION_1_59,
                DefaultValue = "0"
            });

            this.AddColumn(new DBColumn
            {
                Name = "UserInfoStamp",
                DataType = DbType.Char,
                Length = 20,
                Version = TerminalsVersions.MODIFICACION_1_59,
                DefaultValue = "0"
            });

             this.AddColumn(new DBColumn
             {
                 Name = "AttPhotoStamp",
                 DataType = DbType.Char,
                 Length = 20,
                 Version = TerminalsVersions.MODIFICACION_1_59,
                 DefaultValue = "0"
             });

            // ApplyDST que contiene la aplicación del horario de verano mediante el uso del terminal
             this.AddColumn(new DBColumn
             {
                 Name = "ApplyDST",
                 DataType = DbType.Integer,
                 Length = 1,
                 Version = TerminalsVersions.MODIFICACION_1_59,
                 DefaultValue = 0
             });

            // AFDMonth - es el mes de inicio del horario de verano en formato cadena según los terminales ZK
            this.AddColumn(new DBColumn
            {
                Name = "AFDMonth",
                DataType = DbType.Char,
                Length = 10,
                Version = TerminalsVersions.MODIFICACION_1_59,
                DefaultValue = "1"
            });

            // AFDWeek - es la semana del mes en formato cadena según los terminales ZK
            this.AddColumn(new DBColumn
            {
                Name = "AFDWeek",
                DataType = DbType.Char,
                Length = 1,
                Version = TerminalsVersions.MODIFICACION_1_59,
                DefaultValue = "1"
            });

            // AFDDay - es el día de la semana en formato cadena según los terminales ZK
            this.AddColumn(new DBColumn
            {
                Name = "AFDDay",
                DataType = DbType.Char,
                Length = 9,
                Version = TerminalsVersions.MODIFICACION_1_59,
                DefaultValue = "1"
            });

            // AFDHour - es la hora de cambio al horario de verano en formato cadena según los terminales ZK
            this.AddColumn(new DBColumn
            {
                Name = "AFDHour",
                DataType = DbType.Char,
                Length = 5,
                Version = TerminalsVersions.MODIFICACION_1_59,
                DefaultValue = "0300"
            });

            // ABDMonth - es el mes de inicio del horario de invierno en formato cadena según los terminales ZK
            this.AddColumn(new DBColumn
            {
                Name = "ABDMonth",
                DataType = DbType.Char,
                Length = 10,
                Version = TerminalsVersions.MODIFICACION_1_59,
                DefaultValue = "1"
            });

            // ABDWeek - es la semana del mes en formato cadena según los terminales ZK
            this.AddColumn(new DBColumn
            {
                Name = "ABDWeek",
                DataType = DbType.Char,
                Length = 1,
                Version = TerminalsVersions.MODIFICACION_1_59,
                DefaultValue = "1"
            });

            // ABDDay - es el día de la semana en formato cadena según los terminales ZK
            this.AddColumn(new DBColumn
            {
                Name = "ABDDay",
                DataType = DbType.Char,
                Length = 9,
                Version = TerminalsVersions.MODIFICACION_1_59,
                DefaultValue = "1"
            });

            // ABDHour - es la hora de cambio al horario de invierno en formato cadena según los terminales ZK
            this.AddColumn(new DBColumn
            {
                Name = "ABDHour",
                DataType = DbType.Char,
                Length = 5,
                Version = TerminalsVersions.MODIFICACION_1_59,
                DefaultValue = "0300"
            });

            // EnablePush - guarda si el terminal trabaja o no en modo Push
            this.AddColumn(new DBColumn
            {
                Name = "EnablePush",
                DataType = DbType.Integer,
                Length = 1,
                DefaultValue = 0,
                Version = TerminalsVersions.MODIFICACION_1_59
            });

            // PushVersion - guarda la version del protocolo Push con el que se envían los datos del terminal al servidor   
            this.AddColumn(new DBColumn{
                Name= "PushVersion",
                DataType = DbType.Decimal,
                Length = 6,
                Version = TerminalsVersions.MODIFICACION_1_59,
                DefaultValue = "0"
            });

            // IdTerminal - guarda el número de terminal asignado en el dispositivo
            this.AddColumn(new DBColumn
            {
                Name = "IdTerminal",
                DataType = DbType.Integer,
                Length = 2,
                Version = TerminalsVersions.MODIFICACION_1_59,
                DefaultValue = 0
            });

            // UpdateUsers - indica si el terminal esta sincronizado con el servidor
            this.AddColumn(new DBColumn
            {
                Name = "UpdateUsers",
                DataType = DbType.Integer,
                Length = 1,
                Version = TerminalsVersions.MODIFICACION_1_59,
                DefaultValue = 0
            });
        }

        /// <summary>
        /// Protocolo defaults to 1, so terminals that already exist when the column is added
        /// receive protocol 1.
        /// </summary>
        private void AddColumns1_774()
        {
            // Protocolo - guarda el protocolo con el que se comunica el terminal
            this.AddColumn(new DBColumn
            {
                Name = "Protocolo",
                DataType = DbType.Numeric,
                Length = 1,
                Version = TerminalsVersions.MODIFICACION_1_774,
                DefaultValue = 1
            });
        }

        private void AddColumns1_781()
        {
            // After the column is added, AfterUpdateMethod runs InsertSynchronizedValues so that
            // rows already in the table are explicitly set to 0.
            this.AddColumn(new DBColumn
            {
                // Sincronizado - guarda si el terminal esta sincronizado con los datos del servidor central
                Name = "Sincronizado",
                DataType = DbType.Integer,
                Length = 1,
                DefaultValue = 0,
                Version = TerminalsVersions.MODIFICACION_1_781,
                AfterUpdateMethod = this.InsertSynchronizedValues
            });
        }

        /// <summary>
        /// The table name is TERMINALES followed by the company id, because each company keeps its
        /// own copy of the table; for company "001" the statement updates TERMINALES001. Returns
        /// the result of the transactional statement.
        /// </summary>
        private bool InsertSynchronizedValues(string companyId, IDB transaction)
        {
            return transaction.TransactionalNonQuery(string.Format("UPDATE TERMINALES{0} SET Sincronizado=0", companyId));
        }

        private void AddColumns1_782()
        {
            // Default "00010101" is the date 0001-01-01 written as yyyyMMdd in the eight-character
            // column.
            this.AddColumn(new DBColumn
            {
                // FechaUltimaConexion - Guarda la fecha de última vez que se han insertado datos en el terminal desde el servidor central
                Name = "FechaUltimaConexion",
                DataType = DbType.Char,
                Length = 8,
                Version = TerminalsVersions.MODIFICACION_1_782,
                DefaultValue = "00010101"
            });

            // Default "0000" marks midnight written as HHmm.
            this.AddColumn(new DBColumn
            {
                // HoraUltimaConexion -  Guarda la hora de última vez que se han insertado datos en el terminal desde el servidor central
                Name = "HoraUltimaConexion",
                DataType = DbType.Char,
                Length = 5,
                Version = TerminalsVersions.MODIFICACION_1_782,
                DefaultValue = "0000"
            });
        }
                
        private void AddColumns1_783()
        {
            this.AddColumn(new DBColumn
            {
                Name = "Nombre",
                DataType = DbType.Char,
                Length = 50,
                Version = TerminalsVersions.MODIFICACION_1_783,
            });
        }

        public override BD.DbGroup DatabaseGroup
        {
            get { return DbGroup.Terminals; }
        }
    }
}
