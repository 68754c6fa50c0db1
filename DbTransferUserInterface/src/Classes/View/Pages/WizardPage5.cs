/*
 * Wizard page that lists company code conflicts in a two-column table and names the forbidden
 * codes in a label. Every constructor runs the designer setup, then restyles the table and
 * installs a grey header renderer, overriding some designer values. Setting DataSource fills the
 * label and the table. Reading it rebuilds the conflicts from the table rows alone, so the
 * forbidden codes are not returned. The designer marks only the first column as non-editable and
 * limits the second to 3 characters, so the target code is the cell the user may change.
 */
using System.Collections.Generic;
using DrasaNix;
using Wizard;
using System.Windows.Forms;
using DbTransferUserInterface.Language;
using DBTransfer.Classes;

namespace DbTransferUserInterface.Classes.View.Pages
{
    public partial class WizardPage5 : WizardPage
    {

        #region Construction Area

        public WizardPage5()
            : base()
        {
            InitializeComponent();

            //Hace las configuraciones respectivas para la tabla
            SetStyleToTable();
            InitializeHeaderRenderer();
        }

        /// <summary>
        /// Must run after InitializeComponent: it changes the grid lines from Both to Columns and
        /// turns vertical scrolling on.
        /// </summary>
        private void SetStyleToTable()
        {
            //Resalta la fila seleccionada
            m_lvCodeConflicts.GridLines = XPTable.Models.GridLines.Columns;
            m_lvCodeConflicts.FullRowSelect = true;
            //Dibuja el borde
            m_lvCodeConflicts.BorderStyle = BorderStyle.FixedSingle;
            //Modifica el tipo de scroll
            m_lvCodeConflicts.HScroll = false;
            m_lvCodeConflicts.VScroll = true;
        }

        /// <summary>
        /// Also sets the table border to the same grey as the header.
        /// </summary>
        private void InitializeHeaderRenderer()
        {
            XPTable.Renderers.GradientHeaderRenderer render = new XPTable.Renderers.GradientHeaderRenderer();
            render.Alignment = XPTable.Models.ColumnAlignment.Left;
            render.BackColor = System.Drawing.Color.FromArgb(100, 100, 100);
            render.Bounds = new System.Drawing.Rectangle(208, 1, 22, 28);
            render.EndColor = System.Drawing.Color.FromArgb(100, 100, 100);
            render.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            render.ForeColor = System.Drawing.Color.White;
            render.LineAlignment = XPTable.Models.RowAlignment.Center;
            render.PressedColor = System.Drawing.Color.Empty;
            // Start, end and back colours are equal, so the gradient draws as a flat grey band.
            render.StartColor = System.Drawing.Color.FromArgb(100, 100, 100);
            render.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;

            m_lvCodeConflicts.HeaderRenderer = render;
            m_lvCodeConflicts.BorderColor = System.Drawing.Color.FromArgb(100, 100, 100);

        }

        public WizardPage5(WizardBase parent)
            : base(parent)
        {
            InitializeComponent();
            SetStyleToTable();
            InitializeHeaderRenderer();
        }

        public WizardPage5(WizardBase parent, WizardPageType pageType)
            : base(parent, pageType)
        {
            InitializeComponent();
            SetStyleToTable();
            InitializeHeaderRenderer();
        }

        #endregion

        #region Methods

        #region DataSource

        public ConflictedCompaniesDataView DataSource
        {
            get
            {
                return GetDataSourceFromView();
            }
            set
            {
                SetDataSourceOnView(value);
            }
        }

        /// <summary>
        /// Both ForbiddenCompanyCodes and ConflictedCompanies are enumerated, so neither may be
        /// null. A value read from DataSource carries null forbidden codes and cannot be passed
        /// back in unchanged.
        /// </summary>
        private void SetDataSourceOnView(ConflictedCompaniesDataView value)
        {
            UpdateForbiddenCodesText(value.ForbiddenCompanyCodes);

            UpdateTableWithConflictedCompanies(value.ConflictedCompanies);
        }

        private void UpdateTableWithConflictedCompanies(IEnumerable<ConflictedCompany> enumerable)
        {
            // Clears the same table model that rows are added to, since the designer assigns
            // tableModel1 as the table's TableModel.
            ClearDataInTable();

            foreach (ConflictedCompany companyRow in enumerable)
            {
                tableModel1.Rows.Add(CreateRowFromConflictedCompany(companyRow));
            }
        }

        private XPTable.Models.Row CreateRowFromConflictedCompany(ConflictedCompany company)
        {
            // Cell order is a contract with GetDataSourceFromView, which reads cell 0 as the
            // source code and cell 1 as the target code.
            return new XPTable.Models.Row(new XPTable.Models.Cell[] 
            { 
                new XPTable.Models.Cell(company.CodeFrom),
                new XPTable.Models.Cell(company.CodeTo)
            });
        }

        private void ClearDataInTable()
        {
            m_lvCodeConflicts.TableModel.Rows.Clear();
        }

        private void UpdateForbiddenCodesText(IEnumerable<string> codes)
        {
            // The localized text is a format string whose {0} receives the quoted, comma-separated
            // list.
            m_lblForbiddenCodes.Text = string.Format(
                Texts.ForbiddenCompanyCodes, 
                GetStringOfListOfForbiddenCompanyCodes(codes)
            );
        }

        private string GetStringOfListOfForbiddenCompanyCodes(IEnumerable<string> codes)
        {
            // Starts empty so an empty sequence yields an empty string and no quotes.
            string list = string.Empty;
            //Crea una lista de todos los codigos en string, separandolos por comas, y le pone comillas a cada uno
            foreach (string code in codes)
            {
                // Each pass prepends a comma. For codes A and B the string grows to ,"A" and then
                // to ,"A","B".
                list = string.Format("{0},\"{1}\"", list, code);
            }

            // Drops the one leading comma, so the example ends as "A","B".
            return list.Length > 0 ? list.Substring(1) : list;
        }

        #endregion

        /// <summary>
        /// Rows keep the order in which they were added, so the list matches the order last
        /// assigned.
        /// </summary>
        private ConflictedCompaniesDataView GetDataSourceFromView()
        {
            //Extrae los datos del grid view con las empresas en conflicto
            List<ConflictedCompany> conflictedCompanies = new List<ConflictedCompany>();

            foreach (XPTable.Models.Row row in this.tableModel1.Rows)
            {
                // Takes the cell text, so an edited target code is returned as typed.
                conflictedCompanies.Add(new ConflictedCompany(row.Cells[0].Text, row.Cells[1].Text));
            }

            // Only the conflicts can be recovered from the table; the forbidden codes exist only
            // in the label's text.
            return new ConflictedCompaniesDataView()
            {
                ConflictedCompanies = conflictedCompanies,
                ForbiddenCompanyCodes = null
            };
        }


        #endregion

        
    }
}
