/*
 * Describes the per-company departments table of a code and a description. In version 1.784 the
 * primary key Codigo is redefined with the DepartmentId length. After that update,
 * UpdateDepartmentCode left-pads the existing codes for the given company through the base class
 * helper.
 */
using System;
using System.Collections.Generic;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class Departments : DbTable
    {
        public Departments()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "UBICACIONES";

            this.AddDefaultColumns();
            this.AddColumns1_784();
        }
        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.STRING, Length = CodeLengths.DepartmentId,
                Version = 1, IsPrimaryKey = true, IsObsolete = true, ObsoletedInVersion = 1.784 });
            base.AddColumn(new DBColumn { Name = "Descripcion", DataType = DbType.STRING, Length = 50, Version = 1 });
        }
        private void AddColumns1_784()
        {
            base.AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.STRING, Length = CodeLengths.DepartmentId, Version = 1.784,
                IsPrimaryKey = true, SubtitutedField = "Codigo", SubtitutedTable = this.m_tableName,
                AfterUpdateMethod = new UpdateMethod(this.UpdateDepartmentCode) });
        }
        /// <summary>
        /// Passes the column name, its new length and the company id to LPADColumn on the same
        /// transaction, and returns that result unchanged.
        /// </summary>
        private bool UpdateDepartmentCode(string companyId, IDB transaction)
        {
            return base.LPADColumn("Codigo", CodeLengths.DepartmentId, companyId, transaction);
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.COMPANY_STRUCTURE; }
        }
    }
}
