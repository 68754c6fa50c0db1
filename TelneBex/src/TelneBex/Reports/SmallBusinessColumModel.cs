/*
 * Keeps the general column model's behavior, except that only three column types are offered for
 * selection.
 */
using System;
using System.Collections.Generic;

namespace TelneBex.Reports
{
    class SmallBusinessColumModel: GeneralColumnModel
    {
        public SmallBusinessColumModel(string companyId, string ownerId)
            : base(companyId, ownerId)
        { }
        /// <summary>
        /// Replaces the base type list instead of extending it. Only Accruals, StandardHours and
        /// TotalAttendance are offered, each named through GetColumnTypeName, and the list goes to
        /// OnAddTypeList before it is returned.
        /// </summary>
        public override List<ViewColumnType> LoadColumnTypes()
        {
            List<ViewColumnType> columnTypeList = new List<ViewColumnType>();
            ViewColumnType aux;
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.Accruals;
            aux.Name = GetColumnTypeName(ReportColumnType.Accruals);
            aux.Icon = Properties.Resources.acumuladores;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.StandardHours;
            aux.Name = GetColumnTypeName(ReportColumnType.StandardHours);
            aux.Icon = Properties.Resources.interrogacion;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.TotalAttendance;
            aux.Name = GetColumnTypeName(ReportColumnType.TotalAttendance);
            aux.Icon = Properties.Resources.horarios;
            columnTypeList.Add(aux);
            OnAddTypeList(columnTypeList);
            return columnTypeList;
        }
    }
}
