/*
 * Extends the general column model with a worked-days column type, offered alongside the base
 * types. LoadColumnTypes, GetColumnsByType, GetAllColumnTypeList and LoadColumnsFromType each
 * handle WorkedDays themselves through LoadWorkedDaysColumn and hand every other type to the base
 * implementation.
 */
using System;
using System.Collections.Generic;
using TelneBex.Idioma;

namespace TelneBex.Reports.Report_management.Report_column.Implementations
{
    class IxdeTraColumnModel : GeneralColumnModel
    {
        public IxdeTraColumnModel(string companyId, string owner)
            : base(companyId, owner)
        {
        }

        public override List<ViewColumnType> LoadColumnTypes()
        {
            // Starts from the base type list and appends WorkedDays with the acumuladores icon,
            // then calls OnAddTypeList with the extended list.
            List<ViewColumnType> columnTypeList = base.LoadColumnTypes();
            ViewColumnType type;
            type = new ViewColumnType();
            type.Icon = TelneBex.Properties.Resources.acumuladores;
            type.Type = ReportColumnType.WorkedDays;
            type.Name = GetColumnTypeName(ReportColumnType.WorkedDays);
            columnTypeList.Add(type);
            OnAddTypeList(columnTypeList);
            return columnTypeList;
        }

        public override List<ReportColumn> GetColumnsByType(ReportColumnType type)
        {
            switch (type)
            {
                case ReportColumnType.WorkedDays:
                    return LoadWorkedDaysColumn();
                default:
                    return base.GetColumnsByType(type);
            }
        }

        protected override List<ReportColumn> GetAllColumnTypeList()
        {
            List<ReportColumn> columns = base.GetAllColumnTypeList();
            columns.AddRange(this.LoadWorkedDaysColumn());
            return columns;
        }

        /// <summary>
        /// Fills one column with the total worked-days name and the WKDDAYS value and adds it. It
        /// then sets the average name and the AVGDAYS value on the same variable and adds it again.
        /// Both entries carry the WorkedDays type and Order -1.
        /// </summary>
        private List<ReportColumn> LoadWorkedDaysColumn()
        {
            List<ReportColumn> columnList = new List<ReportColumn>();
            ReportColumn column = new ReportColumn();
            column.Name = "Total días trabajados";
            column.Info.Value = "WKDDAYS";
            column.Info.Type = ReportColumnType.WorkedDays;
            column.Order = -1;
            columnList.Add(column);
            column.Name = "Media días trabajados";
            column.Info.Value = "AVGDAYS";
            column.Info.Type = ReportColumnType.WorkedDays;
            column.Order = -1;
            columnList.Add(column);
            return columnList;
        }

        /// <summary>
        /// WorkedDays columns go straight to OnLoadColumnsFromType; every other type, including
        /// unknown ones, is resolved by the base.
        /// </summary>
        public override void LoadColumnsFromType(ReportColumnType type)
        {
            switch (type)
            {
                case ReportColumnType.WorkedDays:
                    OnLoadColumnsFromType(LoadWorkedDaysColumn());
                    break;
                default:
                    base.LoadColumnsFromType(type);
                    break;
            }
        }
    }
}
