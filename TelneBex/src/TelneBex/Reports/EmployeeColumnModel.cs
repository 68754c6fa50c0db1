/*
 * Supplies the report column model for employee data. LoadColumnTypes offers a single Employee
 * column type. Asking LoadColumnsFromType for that type builds the employee field entries and
 * hands them to OnLoadColumnsFromType. Each entry carries a two-digit text code in Info.Value and
 * the Employee type. The constructor passes the company and owner ids to the base class unchanged.
 * Any other column type is rejected with an ArgumentException, so callers should only request
 * types that LoadColumnTypes listed.
 */
using System;
using System.Collections.Generic;
using TelneBex.Idioma;

namespace TelneBex.Reports
    {
    #region EmployeeColumnModel

    public class EmployeeColumnModel : GeneralColumnModel
        {

        public EmployeeColumnModel(string companyId, string ownerId)
            : base(companyId, ownerId)
            {}

        /// <summary>
        /// Builds a list with one entry, Employee, named through GetColumnTypeName. The list goes
        /// to OnAddTypeList before it is returned, so whatever that hook does to the list is what
        /// the caller receives.
        /// </summary>
        public override List<ViewColumnType> LoadColumnTypes()
            {
            ViewColumnType vcol;

            List<ViewColumnType> types = new List<ViewColumnType>();

            vcol = new ViewColumnType();
            vcol.Type = ReportColumnType.Employee;
            vcol.Name = GetColumnTypeName(ReportColumnType.Employee);
            types.Add(vcol);

            OnAddTypeList(types);

            return types;
            }

        /// <summary>
        /// The single col instance created here is reassigned field by field and passed to Add
        /// after each block. Every entry gets type Employee and Order -1. The list then goes to
        /// OnLoadColumnsFromType, and nothing is returned.
        /// </summary>
        protected void LoadEmployeeColumns()
            {
            List<ReportColumn> cols = new List<ReportColumn>();
            ReportColumn col;

            // The codes run from 01 to 18 and follow the field rather than the list position:
            // Inactive is added after codes 16 and 17 but keeps code 15.
            col = new ReportColumn();
            col.Name = Reporte.Adress;
            col.Info.Value = "01";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.Town;
            col.Info.Value = "02";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.Province;
            col.Info.Value = "03";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.ZipCode;
            col.Info.Value = "04";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.Phone;
            col.Info.Value = "05";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.DocNumber;
            col.Info.Value = "06";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.BirthDate;
            col.Info.Value = "07";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.Mail;
            col.Info.Value = "08";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = DrasaNix.Template.departmentLabel;
            col.Info.Value = "09";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = DrasaNix.Template.centerLabel;
            col.Info.Value = "10";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.Workday;
            col.Info.Value = "11";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.Calendar;
            col.Info.Value = "12";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.LastHiringDate;
            col.Info.Value = "13";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.LastDismissalDate;
            col.Info.Value = "14";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.EmployeeCharge;
            col.Info.Value = "16";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.Card;
            col.Info.Value = "17";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.Inactive;
            col.Info.Value = "15";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.ProfileId;
            col.Info.Value = "18";
            col.Info.Type = ReportColumnType.Employee;
            col.Order = -1;
            cols.Add(col);

            OnLoadColumnsFromType(cols);
            }

        /// <summary>
        /// Only Employee is handled; any other type loads nothing and throws with the localized
        /// TypeNotContemplated text.
        /// </summary>
        public override void LoadColumnsFromType(ReportColumnType type)
            {
            if (type == ReportColumnType.Employee)
                LoadEmployeeColumns();
            else
                throw new ArgumentException(Texts.TypeNotContemplated);
            }
        }
    #endregion
    }
