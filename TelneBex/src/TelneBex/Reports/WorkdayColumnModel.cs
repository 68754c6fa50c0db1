/*
 * Defines the fixed catalogue of workday timing columns, as a column model built on
 * GeneralColumnModel. LoadColumnTypes offers one type, Workday. It hands that list to
 * OnAddTypeList and then returns it. LoadColumnsFromType sends the Workday type to
 * LoadWorkdayColumns, which builds every column with its code and passes the list to
 * OnLoadColumnsFromType instead of returning it. The class keeps no fields of its own, so the
 * company and owner ids and the notification hooks all live in the base class.
 */
using System;
using System.Collections.Generic;
using TelneBex.Idioma;
using Utils;
using IL = Library.ExtensionMethods;
using Miscelanea = ZallaTec.Idioma.Miscelanea;

namespace TelneBex.Reports
    {
    #region WorkdayColumnModel

    /// <summary>
    /// Column model for the fixed set of workday timing columns.
    /// </summary>
    public class WorkdayColumnModel : GeneralColumnModel
        {

        /// <summary>
        /// Only forwards the company and owner ids to the base constructor; nothing else is set up
        /// here.
        /// </summary>
        public WorkdayColumnModel(string companyId, string ownerId)
            : base(companyId, ownerId)
            {}

        /// <summary>
        /// Offers a single column type, Workday.
        /// </summary>
        public override List<ViewColumnType> LoadColumnTypes()
            {
            ViewColumnType vcol;

            List<ViewColumnType> types = new List<ViewColumnType>();

            vcol = new ViewColumnType();
            vcol.Type = ReportColumnType.Workday;
            // The caption comes from the base class's GetColumnTypeName, so it matches whatever
            // name the base gives the Workday type elsewhere.
            vcol.Name = GetColumnTypeName(ReportColumnType.Workday);
            types.Add(vcol);

            // Listeners get the same list object that is then returned, so anything they add or
            // change in it is also what the caller receives.
            OnAddTypeList(types);

            return types;
            }

        /// <summary>
        /// The codes in Value identify each workday field and are not sequential in list order. The
        /// session 1 total is 07, listed after the session 2 columns, and code 22 never appears.
        /// </summary>
        protected void LoadWorkdayColumns()
            {
            // This list is local and never returned; it reaches the rest of the program only
            // through the OnLoadColumnsFromType call at the end of the method.
            List<ReportColumn> cols = new List<ReportColumn>();
            ReportColumn col;

            // Only this one ReportColumn instance is created; every Add below inserts the same
            // reference, so whatever is set last shows through every entry unless ReportColumn is
            // a value type.
            col = new ReportColumn();
            col.Name = Reporte.WorkdayBegining;
            // Codes are two-digit strings with a leading zero, so "01" and "1" are different
            // values; a new column needs the same padded form.
            col.Info.Value = "01";
            col.Info.Type = ReportColumnType.Workday;
            // Every entry in this method uses Order -1; the method itself gives no column a
            // position.
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.WorkdayEnding;
            col.Info.Value = "02";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);

            // Session-numbered captions are the localized label followed by a space and the
            // session number, for example "<EarlyEntry> 1".
            col.Name = Reporte.EarlyEntry + " " + 1;
            // Session 1's early and late entry and exit columns take codes 03 to 06, and session
            // 2's matching columns take 08 to 11.
            col.Info.Value = "03";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.LateEntry + " " + 1;
            col.Info.Value = "04";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.EarlyExit + " " + 1;
            col.Info.Value = "05";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.LateExit + " " + 1;
            col.Info.Value = "06";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.EarlyEntry + " " + 2;
            col.Info.Value = "08";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.LateEntry + " " + 2;
            col.Info.Value = "09";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.EarlyExit + " " + 2;
            col.Info.Value = "10";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.LateExit + " " + 2;
            col.Info.Value = "11";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);

            // Counted with its total, each session owns a contiguous run of five codes: 03 to 07
            // for session 1 and 08 to 12 for session 2. Only the listing order mixes them, so a
            // consumer must match columns by Value, not by index.
            col.Name = Reporte.SessionTotalTime + " " + 1;
            col.Info.Value = "07";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);

            col.Name = Reporte.SessionTotalTime + " " + 2;
            col.Info.Value = "12";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);

            // From here down to NormalExit2, the codes rise by one with each column, from 13 to
            // 21.
            col.Name = Reporte.DayTotalTime;
            col.Info.Value = "13";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Reporte.VariantControl;
            col.Info.Value = "14";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Reporte.Shift + " " + 1;
            col.Info.Value = "15";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Reporte.Shift + " " + 2;
            col.Info.Value = "16";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Reporte.Shift + " " + 3;
            col.Info.Value = "17";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            // These four captions carry their session number in the resource name itself, so they
            // do not follow the label-plus-space-plus-number pattern used above.
            col.Name = Reporte.NormalEntry1;
            col.Info.Value = "18";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Reporte.NormalExit1;
            col.Info.Value = "19";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Reporte.NormalEntry2;
            col.Info.Value = "20";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Reporte.NormalExit2;
            col.Info.Value = "21";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            // Break takes 23, which leaves 21, for NormalExit2, as the last code before the gap.
            col.Name = Reporte.Break;
            col.Info.Value = "23";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            // The nine variant columns take the consecutive codes 24 to 32.
            col.Name = Miscelanea.Variant + " " + 1;
            col.Info.Value = "24";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Miscelanea.Variant + " " + 2;
            col.Info.Value = "25";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Miscelanea.Variant + " " + 3;
            col.Info.Value = "26";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Miscelanea.Variant + " " + 4;
            col.Info.Value = "27";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Miscelanea.Variant + " " + 5;
            col.Info.Value = "28";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Miscelanea.Variant + " " + 6;
            col.Info.Value = "29";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Miscelanea.Variant + " " + 7;
            col.Info.Value = "30";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Miscelanea.Variant + " " + 8;
            col.Info.Value = "31";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);
            
            col.Name = Miscelanea.Variant + " " + 9;
            col.Info.Value = "32";
            col.Info.Type = ReportColumnType.Workday;
            col.Order = -1;
            cols.Add(col);


            // Thirty-one entries reach the handler, with codes 01 to 32 except 22.
            OnLoadColumnsFromType(cols);
            }
        
        /// <summary>
        /// Only the Workday type is supported; any other type throws.
        /// </summary>
        public override void LoadColumnsFromType(ReportColumnType type)
            {
            // Nothing is built before this check, so an unsupported type raises the exception
            // without any column list having been passed to listeners.
            if (type == ReportColumnType.Workday)
                LoadWorkdayColumns();
            else
                throw new ArgumentException(Texts.TypeNotContemplated);
            }
        }
    #endregion
    }
