/*
 * Declares the column layout of EMPLEADOS_PASSWORDS, where every column is introduced at version
 * 1.774 and there are no later changes or upgrade methods. Each row holds one stored value per
 * employee, password slot and protocol. IdEmpleado, IdPassword and Protocolo together form the
 * primary key, and Valor carries the text.
 */
using System;
using System.Collections.Generic;
using BD;
using CommonData.CodeLenghts;
using DB;
using Shared.Common;

using Shared.Exceptions;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Clase de Gestión de la Tabla EMPLEADOS_PASSWORDS
    /// </summary>
    [TableConfiguration(SoftwareType.Xenta, "archivo")]
    public class EmployeePasswordTable : DbTable
    {
        public override DbGroup DatabaseGroup => DbGroup.EmployeeTables;

        /// <summary>
        /// Constructor de la clase. Objeto Columnas con la estructura de la tabla
        /// </summary>
        public EmployeePasswordTable(SoftwareType software) : base(software)
        {
            // m_columns is replaced with a fresh list before AddDefaultColumns adds any
            // definition.
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "EMPLEADOS_PASSWORDS";
            this.AddDefaultColumns();
        }

        /// <summary>
        /// Columnas por defecto de la tabla EMPLEADOS_PASSWORDS
        /// </summary>
        private void AddDefaultColumns()
        {
            this.AddColumn(
            new DBColumn
            {
                Name = "IdEmpleado",
                DataType = DbType.String,
                Length = CommonData.CodeLenghts.CodeLengths.EmployeeId,
                CurrentVersion = 1.774,
                IsNotNull = true,
                IsPrimaryKey = true
            });
            this.AddColumn(
            new DBColumn
            {
                Name = "IdPassword",
                DataType = DbType.Numeric,
                Length = 2,
                IsNotNull = true,
                IsPrimaryKey = true,
                CurrentVersion = 1.774
            });
            // Valor is the only column outside the key. It is NOT NULL, so every row must carry a
            // value of up to 100 characters of text.
            this.AddColumn(
            new DBColumn
            {
                Name = "Valor",
                DataType = DbType.Text,
                Length = 100,
                IsNotNull = true,
                CurrentVersion = 1.774
            });
            // Because Protocolo is part of the key, the same employee and IdPassword pair can
            // appear once for each protocol number.
            this.AddColumn(
            new DBColumn
            {
                Name = "Protocolo",
                DataType = DbType.Numeric,
                Length = 2,
                IsNotNull = true,
                IsPrimaryKey = true,
                CurrentVersion = 1.774
            });
        }

    }
}
