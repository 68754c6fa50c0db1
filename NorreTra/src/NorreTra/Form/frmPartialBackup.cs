/*
 * Runs a modal dialog where the user picks, per company, which DbGroup table groups a partial
 * backup includes. Two dictionaries keyed by company id hold the state: m_tables holds the groups
 * still available and m_tablesToBackup the groups chosen. Two XPTable models mirror them:
 * m_tmSelection lists the available groups of the company in the combo, and m_tmSelected lists
 * every chosen (group, company) pair. Open reuses or builds one static instance, asks whether to
 * follow dependencies, loads the views and shows the dialog. The buttons then move groups between
 * both sides, widened by the manager's dependency queries while Referencial is true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BD;
using Shared.Exceptions;
using LiteControls.Forms;
using DrasaNix;
using System.Linq;

namespace NorreTra.Form
{
    /// <summary>
    /// Formulario que permite realizar copias de seguridad parciales.
    /// </summary>
    public class frmPartialBackup : NakedInputForm
    {
        /// <summary>
        /// Todas las tablas que no han sido seleciconadas para exportar.
        /// </summary>
        private Dictionary<string, List<DbGroup>> m_tables;

        /// <summary>
        /// Todas las tablas que se van a exportar.
        /// </summary>
        private Dictionary<string, List<DbGroup>> m_tablesToBackup;

        /// <summary>
        /// Tablas que se venían exportando anteriormente.
        /// </summary>
        private Dictionary<string, List<DbGroup>> m_initialSelection;

        /// <summary>
        /// Selección final de tablas a exportar.
        /// </summary>
        private Dictionary<string, List<DbGroup>> m_finalSelection;

        /// <summary>
        /// Gestor de base de datos.
        /// </summary>
        private DbManagerBase m_manager;

        /// <summary>
        /// Instancia del formulario.
        /// </summary>
        private static frmPartialBackup m_instance;

        /// <summary>
        /// Indica si se debe validar la integridad referencial en las operaciones.
        /// </summary>
        private bool referencialIntegrity = true;

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        /// <param name="tableList">tablas.</param>
        /// <param name="manager">Gestor de base de datos.</param>
        public frmPartialBackup(Dictionary<string, List<DbGroup>> tableList, DbManagerBase manager)
        {
            // Until AcceptMethod runs, FinalSelection is this same dictionary the caller passed,
            // so closing without accepting hands back the dictionary the instance was built with.
            m_finalSelection = tableList;
            // Builds the controls first; it does not use m_manager, which LoadAllTables below
            // needs and so must be set before that call.
            InitializeComponent();
            m_manager = manager;
            // Every company gets the manager's full group list here; the groups already chosen are
            // taken out of it by ReasingTables at the end of the constructor.
            m_tables = LoadAllTables();
            m_tablesToBackup = new Dictionary<string, List<DbGroup>>();

            // Copies each company's list into a new List, so adding and removing groups in the
            // dialog changes these copies and not the lists inside the caller's dictionary.
            foreach (KeyValuePair<string, List<DbGroup>> element in tableList)
            {
                List<DbGroup> list = new List<DbGroup>();

				foreach (DbGroup group in element.Value)
					list.Add(group);
                
                m_tablesToBackup.Add(element.Key, list);
            }
            // Kept so CancelMethod can rebuild m_tablesToBackup from it; it is the caller's
            // dictionary, the same object m_finalSelection starts with.
            m_initialSelection = tableList;
            // Removes the copied selection from m_tables, so each group of a company sits on one
            // side only, available or chosen.
            ReasingTables();
        }

        /// <summary>
        /// Muestra el formulario al usuario para realizar la exportación.
        /// </summary>
        /// <param name="tableList">Tablas.</param>
        public static Dictionary<string, List<DbGroup>> Open(Dictionary<string, List<DbGroup>> tableList,
														  DbManagerBase manager)
        {
			// Stays null, and is returned as null, only when no instance exists after the dialog
			// closes.
			Dictionary<string, List<DbGroup>> tables = null;

            // When an instance already exists it is kept, and these arguments are not used.
            CreateInstance(tableList, manager);
            // The answer sets Referencial before any view is filled, so Add and Remove in this
            // session follow dependencies or not by it; Add All and Remove All do not consult it.
            if (MessageBox.Show(Backups.Texts.BackupTexts.ReferencialQuestion, Backups.Texts.BackupTexts.Autocomplete, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                m_instance.Referencial = true;
            }
            else
            {
                m_instance.Referencial = false;
            }

            // Fills the combo and both lists from the dictionaries the constructor prepared.
            m_instance.LoadData();
            // Returns once frmPartialBackup_FormClosing hides the form; the instance and its
            // fields remain, which the lines below rely on.
            m_instance.ShowDialog();

            if (m_instance != null)
            {
				// Read before the closing raised below clears the instance.
				tables = m_instance.FinalSelection;
                // The dialog only hid itself: its closing, which gives back the windows ShowDialog
                // disabled, is raised here; the template's FormClosed handler runs ClearInstance.
                m_instance.OnFormClosed(new FormClosedEventArgs(CloseReason.None));
            }

			// Either the selection published by AcceptMethod, the dictionary the instance was
			// built with if nothing was accepted, or null.
			return tables;
        }

        /// <summary>
        /// Crea una nueva instancia del formulario.
        /// </summary>
        public static void CreateInstance(Dictionary<string, List<DbGroup>> tableList, DbManagerBase manager)
        {
            // Only the first call builds the form; m_instance goes back to null through
            // ClearInstance.
            if (m_instance == null)
                m_instance = new frmPartialBackup(tableList, manager);
        }

        /// <summary>
        /// Elimina y libera todos los recursos pertenecientes al formulario.
        /// </summary>
        protected override void ClearInstance()
        {
            // Disposes the hidden form and clears the static field, so the next Open builds a new
            // instance with fresh data.
            m_instance.Dispose();
            m_instance = null;
        }

        /// <summary>
        /// Carga todos los datos del formulario.
        /// </summary>
        public void LoadData()
        {
            // Fills the company combo and available list first, then the chosen list; both only
            // read the dictionaries and change neither.
            LoadCompaniesToSelect();
            LoadTablesSelected();
        }

        /// <summary>
        /// Carga las tablas seleccionadas para exportar.
        /// </summary>
        public void LoadTablesSelected()
        {

            // Clears the chosen view first, so repeated calls, as from CancelMethod, don't stack
            // old rows.
            m_lvSelectedTables.TableModel.Rows.Clear();

            foreach (KeyValuePair<string, List<DbGroup>> element in m_tablesToBackup)
            {

				// AddSelectedView gets the company's whole list on every pass; the first pass adds
				// all its rows, and later passes find each (group, company) row already present
				// and add nothing.
				foreach (DbGroup group in element.Value)
				{
					AddSelectedView(element.Value, element.Key);
				}
			}
            // Only turns Remove All on; when nothing is chosen its state is left as it was.
            if (m_tablesToBackup.Count > 0)
                m_cmdRemoveAll.Enabled = true;
        }

        /// <summary>
        /// Reorganiza todas las tablas eliminando todas las tablas que estan a exportar de las que
        /// quedan por exportar.
        /// </summary>
        public void ReasingTables()
        {
            // There is nothing to subtract when the selection is null or empty.
            if ((m_tablesToBackup != null) && (m_tablesToBackup.Count > 0))
            {
				foreach (KeyValuePair<string, List<DbGroup>> element in m_tablesToBackup)
                {

                    List<DbGroup> tables;
                    // Relies on each company in m_tablesToBackup also being a key of m_tables, as
                    // tables is used without a null check.
                    m_tables.TryGetValue(element.Key, out tables);

					// List.Remove drops one occurrence and does nothing for a group that isn't in
					// the available list.
					foreach (DbGroup value in element.Value)
                        tables.Remove(value);
                }
            }
        }

        /// <summary>
        /// Carga los datos en el combo de selección de compañias.
        /// </summary>
        public void LoadCompaniesToSelect()
        {
            // Empties the combo and the available view before rebuilding them.
            m_cmbCompany.Clear();
            m_lvCompanyTables.TableModel.Rows.Clear();

			// Each item shows "id - name" and keys on the company id; when no name is found the
			// text ends in "id - ", since concatenating a null string adds nothing.
			foreach (KeyValuePair<string, List<DbGroup>> element in m_tables)
				m_cmbCompany.AddItem(element.Key + " - " + this.LoadCompanyName(element.Key), element.Key);

            // Needs at least one company in m_tables, as companies[0] is the fallback below.
            string[] companies = m_tables.Keys.ToArray();
            // The combo selects Template.companyId and the list first shown is the company selected
            // in the combo, or the first company in m_tables when none of them is selected.
            m_cmbCompany.SelectItem(Template.companyId);

            List<DbGroup> tables;
            // Example: with companies "01" and "02" and Template.companyId "02", the list of "02"
            // is shown; if the combo's selected key matches neither, the list of the first key,
            // "01", is shown.
            m_tables.TryGetValue(companies.Contains(m_cmbCompany.SelectedKey) ? m_cmbCompany.SelectedKey : companies[0], out tables);

            // Only the view is filled here; the buttons' enabled state comes from the combo
            // handler and the selection handlers.
            AddSelectionView(tables);
        }

        /// <summary>
        /// Obtiene todas las compañias existentes.
        /// </summary>
        /// <returns>Compañias.</returns>
        public List<String> LoadCompanies()
        {
            // The null cast picks the manager's LoadCompanies overload that takes an IDB.
            return m_manager.LoadCompanies((IDB)null);
        }

        /// <summary>
        /// Obtiene el nombre de una compañía.
        /// </summary>
        /// <param name="companyId">Identificador de compañía.</param>
        /// <returns>Nombre de compañía.</returns>
        private String LoadCompanyName(string companyId)
        {
            // Gives null both when the company has no configuration and when the
            // "Descripcion"/"Valor" entry is missing; callers put the result straight into display
            // text.
            CommonData.Class.CompanyConfiguration config = m_manager.GetCompanyConfiguration(companyId, null);

            if (config == null)
                return null;

            object name = config["Descripcion", "Valor"];

            if (name == null)
                return null;

            return name.ToString();
        }

        /// <summary>
        /// Carga todas las tablas de todas las compañias.
        /// </summary>
        /// <returns>Compañia y tablas de la compañia</returns>
        public Dictionary<string, List<DbGroup>> LoadAllTables()
        {
            Dictionary<string, List<DbGroup>> allTables = new Dictionary<string, List<DbGroup>>();
            List<string> companies = LoadCompanies();

            if (companies.Count > 0)
            {
                // GetAllDependencies is called once per company, so each key receives whatever
                // list that call returns; Dictionary.Add throws if the manager lists the same
                // company id twice.
                for (int i = 0; i < companies.Count; i++)
                    allTables.Add(companies[i], m_manager.GetAllDependencies());

                return allTables;
            }

            // With no companies the result is null, not an empty dictionary.
            return null;
        }

        /// <summary>
        /// Indica si se debe validar la integridad referencial en las operaciones.
        /// </summary>
        public Boolean Referencial
        {
            // Defaults to true; Open overwrites it with the user's answer before showing the form.
            get { return referencialIntegrity; }
            set { referencialIntegrity = value; }
        }

        /// <summary>
        /// Obtiene el nombre de la tabla.
        /// </summary>
        /// <param name="group">Grupo de tabla.</param>
        /// <returns>Nombre de la tabla.</returns>
        private string GetTableName(DbGroup group)
        {
            // Turns a group into the display text for the table cells; any value without a case
            // gets an empty string.
            switch (group)
            {
                case DbGroup.AccessPunches:
                    return DB.Texts.TableNames.AccessPunches;
                case DbGroup.AttendancePunches:
                    return DB.Texts.TableNames.AttendancePunches;
                case DbGroup.Calendars:
                    return DB.Texts.TableNames.Calendars;
                case DbGroup.Center:
                    return DB.Texts.TableNames.Center;
                case DbGroup.Closure:
                    return DB.Texts.TableNames.Closure;
                case DbGroup.Department:
                    return DB.Texts.TableNames.Department;
                // Employees and EmployeeTables share one display text, so their rows look alike
                // and differ only in the enum kept in the cell's Data.
                case DbGroup.Employees:
                case DbGroup.EmployeeTables:
                    return DB.Texts.TableNames.Employees;
                case DbGroup.Events:
                    return DB.Texts.TableNames.Events;
				case DbGroup.Logs:
					return DB.Texts.TableNames.Logs;
				case DbGroup.Payroll:
                    return DB.Texts.TableNames.Payroll;
                case DbGroup.Petitios:
                    return DB.Texts.TableNames.Petitios;
                case DbGroup.Profiles:
                    return DB.Texts.TableNames.Profiles;
				case DbGroup.ReportTemplates:
					return DB.Texts.TableNames.ReportTemplates;
				case DbGroup.System:
					return DB.Texts.TableNames.System;
				case DbGroup.Terminals:
					return DB.Texts.TableNames.Terminals;
                case DbGroup.Visitors:
                    return DB.Texts.TableNames.Visitors;
                case DbGroup.Workdays:
                    return DB.Texts.TableNames.Workdays;
                case DbGroup.AttendancePhotos:
                    return DB.Texts.TableNames.AttendancePhotos;
                case DbGroup.Company:
                    return DB.Texts.TableNames.Company;
                default:
                    return string.Empty;
			}
        }

        /// <summary>
        /// Crea una fila de selección de seleccion de la segunda tabla (tabla de datos por empresa).
        /// </summary>
        /// <param name="group">Grupo de dependencia.</param>
        /// <returns>Fila de selección.</returns>
        private XPTable.Models.Row CreateSelectionRow(DbGroup group)
        {
            // The cell shows the name and keeps the enum in Data; FindSelectionRow and
            // GetSelectionGroups cast Data back to DbGroup, so it must hold the enum.
            XPTable.Models.Cell tableName = new XPTable.Models.Cell(GetTableName(group), group);
            XPTable.Models.Row selectionRow = new XPTable.Models.Row(new XPTable.Models.Cell[] { tableName });

            return selectionRow;
        }

        /// <summary>
        /// Crea un grupo de las filas de seleccion de la segunda tabla.
        /// </summary>
        /// <param name="rows">Filas.</param>
        /// <returns>Grupo.</returns>
        private List<DbGroup> CreateSelectionGroup(XPTable.Models.Row[] rows)
        {
            // Reads the DbGroup from the first cell of each row, in row order.
            List<DbGroup> tablesNames = new List<DbGroup>();

            for (int i = 0; i < rows.Length; i++)
                tablesNames.Add((DbGroup)rows[i].Cells[0].Data);

            return tablesNames;
        }

        /// <summary>
        /// Crea un grupo de filas seleccionadas de la tabla de tablas a exportar.
        /// </summary>
        /// <param name="rows">Filas.</param>
        /// <returns>Grupo.</returns>
        private Dictionary<string, List<DbGroup>> CreateSelectedGroup(XPTable.Models.Row[] rows)
        {
            // Example: rows (Calendars, "01"), (Events, "02"), (Center, "01") give {"01":
            // [Calendars, Center], "02": [Events]}.
            Dictionary<string, List<DbGroup>> tables = new Dictionary<string, List<DbGroup>>();

            for (int i = 0; i < rows.Length; i++)
            {
                // The company id comes from the second cell, as CreateSelectedRow builds it.
                string companyId = rows[i].Cells[1].SelectedKey;
                DbGroup table = (DbGroup)rows[i].Cells[0].Data;
                List<DbGroup> selection;

                if (!tables.TryGetValue(companyId, out selection))
                {
					selection = new List<DbGroup>();
                    tables.Add(companyId, selection);
                }

                selection.Add(table);
			}

			return tables;
        }
        
        /// <summary>
        /// Resuelve las dependencias para las tablas que se van a añadir a exportar.
        /// </summary>
        /// <param name="groups">Grupo de tablas.</param>
        /// <returns>Grupo de tablas resultante.</returns>
        private List<DbGroup> ResolveDependenciesToAdd(List<DbGroup> groups, string companyId)
        {
            // A null input gives null; an empty list is returned as it is, which ends the
            // recursion.
            List<DbGroup> resolvedGroups = null;

            if (groups != null)
            {
                if (groups.Count == 0)
                {
                    resolvedGroups = groups;
                }
                else
                {
                    // Takes the dependencies of the first group only; the rest of the list is
                    // handled by the recursive call below.
                    resolvedGroups = m_manager.GetDependenciesByGroup(groups[0]);
                    // Drops from groups every group already covered by this dependency list, so it
                    // isn't resolved again; the input list is changed in place. The recursion
                    // shortens only if this removes groups[0], which holds when the manager's list
                    // for a group contains that group.
                    for (int i = 0; i < resolvedGroups.Count; i++)
                        groups.Remove(resolvedGroups[i]);

                    List<DbGroup> availableGroups;

                    // Groups already chosen for this company are taken out, so they are not added
                    // a second time.
                    m_tablesToBackup.TryGetValue(companyId, out availableGroups);

                    if (availableGroups != null)
                    {
                        for (int i = 0; i < availableGroups.Count; i++)
                            resolvedGroups.Remove(availableGroups[i]);
                    }
                    // Example: with groups [A, B], dependencies of A being [A, C] and C already
                    // chosen, groups becomes [B] and this level gives [A]. With dependencies of B
                    // being [B], the recursive call gives [B], and Distinct over the concatenation
                    // returns [A, B].
                    resolvedGroups = resolvedGroups.Concat(ResolveDependenciesToAdd(groups, companyId)).Distinct().ToList();
                }
            }
            return resolvedGroups;
        }

        /// <summary>
        /// Resuelve las dependencias para las tablas que se van a quitar de exportar.
        /// </summary>
        /// <param name="list">Tablas a quitar.</param>
        /// <returns>Tablas resultantes.</returns>
        private Dictionary<string, List<DbGroup>> ResolveDependenciesToDel(Dictionary<string, List<DbGroup>> list)
        {
            
            // Returns null for a null input; otherwise every input company gets a list, empty when
            // nothing qualifies.
            Dictionary<string, List<DbGroup>> resolvedList = null;

            List<DbGroup> groupList = null;
            List<DbGroup> resolvedGroups = null;

            if (list != null)
            {
                resolvedList = new Dictionary<string, List<DbGroup>>();

                foreach (KeyValuePair<string, List<DbGroup>> element in list)
                {
                    List<DbGroup> resolved = new List<DbGroup>();

					foreach(DbGroup group in element.Value)
					{
						// For each group being removed, asks the manager which groups go with it.
						resolvedGroups = m_manager.GetDependenciesByGroupToDel(group);

						for (int i = 0; i < resolvedGroups.Count; i++)
						{
							{
								// Keeps a returned group only when it is currently chosen for the
								// same company and not already kept. A picked group is itself
								// removed only if the manager's list includes it.
								if (m_tablesToBackup.TryGetValue(element.Key, out groupList))
								{
									if (groupList.Contains(resolvedGroups[i]) && !resolved.Contains(resolvedGroups[i]))
										resolved.Add(resolvedGroups[i]);
								}
							}
						}
					}

                    resolvedList.Add(element.Key, resolved);
                }
            }

            return resolvedList;
        }

        /// <summary>
        /// Crea una fila con la selección de tablas a exportar.
        /// </summary>
        /// <param name="group">Grupo de tabla.</param>
        /// <param name="companyId">Identificador de compañía.</param>
        /// <returns>Fila creada.</returns>
        private XPTable.Models.Row CreateSelectedRow(DbGroup group, string companyId)
        {
            // The second cell shows the company name and carries the company id, which
            // FindSelectedRow and GetSelectedGroups read back through SelectedKey.
            XPTable.Models.Cell tableName = new XPTable.Models.Cell(GetTableName(group), group);
            XPTable.Models.Cell companyName = new XPTable.Models.Cell(LoadCompanyName(companyId), companyId);
            XPTable.Models.Row selectedRow = new XPTable.Models.Row(new XPTable.Models.Cell[] { tableName, companyName });

            return selectedRow;
        }

        /// <summary>
        /// Busca la fila que contiene el grupo de tablas.
        /// </summary>
        /// <param name="group">Grupo de tabla.</param>
        /// <returns>Indice de fila.</returns>
        private int FindSelectionRow(DbGroup group)
        {
            // Linear search over m_tmSelection, which holds only the combo's company, so the group
            // alone identifies a row.
            bool end = false;
            // -1 means not found and is also the result for an empty table.
            int index = -1;
            int i = 0;

            if (m_tmSelection.Rows.Count > 0)
            {
                do
                {

                    // The loop stops at the first match.
                    if ((DbGroup)m_tmSelection[i, 0].Data == group)
                    {
                        index = i;
                        end = true;
                    }
                    i++;
                }
                while (!end && i < m_tmSelection.Rows.Count);
            }

            return index;

        }

        /// <summary>
        /// Busca la fila que contiene el grupo de tablas a exportar.
        /// </summary>
        /// <param name="group">Grupo de tablas.</param>
        /// <param name="companyId">Identificador de la compañia.</param>
        /// <returns>Indice de fila.</returns>
        private int FindSelectedRow(DbGroup group, string companyId)
        {
            // Works like FindSelectionRow, but m_tmSelected mixes companies, so a row must match
            // both the group and the company id.
            bool end = false;
            int index = -1;
            int i = 0;

            if (m_tmSelected.Rows.Count > 0)
            {
                do
                {
                    if ((DbGroup)m_tmSelected[i, 0].Data == group && m_tmSelected[i, 1].SelectedKey == companyId)
                    {
                        index = i;
                        end = true;
                    }
                    i++;
                }
                while (!end && i < m_tmSelected.Rows.Count);
            }

            return index;

        }

        /// <summary>
        /// Obtiene el grupo de información a exportar.
        /// </summary>
        /// <param name="rows">Todas las filas.</param>
        /// <returns>Grupos a exportar.</returns>
        private List<DbGroup> GetSelectionGroups(XPTable.Models.Row[] rows)
        {
            // Used for the rows the user selected, which the table hands over as an array.
            List<DbGroup> selection = new List<DbGroup>();

            for (int i = 0; i < rows.Length; i++)
                selection.Add((DbGroup)rows[i].Cells[0].Data);

            return selection;
        }

        /// <summary>
        /// Obtiene el grupo de información a exportar.
        /// </summary>
        /// <param name="rows">Todas las filas.</param>
        /// <returns>Grupos a exportar.</returns>
        private List<DbGroup> GetSelectionGroups(XPTable.Models.RowCollection rows)
        {
            // Used by Add All, which takes every row of the model.
            List<DbGroup> selection = new List<DbGroup>();

            foreach (XPTable.Models.Row row in rows)
                selection.Add((DbGroup)row.Cells[0].Data);

            return selection;
        }

        /// <summary>
        /// Obtiene el grupo de información a exportar.
        /// </summary>
        /// <param name="rows">Filas.</param>
        /// <returns>Tablas de exportación.</returns>
        private Dictionary<string, List<DbGroup>> GetSelectedGroups(XPTable.Models.Row[] rows)
        {
            // Groups rows the same way as CreateSelectedGroup: the first row of a company creates
            // its list, and later rows append to it.
            Dictionary<string, List<DbGroup>> tables = new Dictionary<string, List<DbGroup>>();
            for (int i = 0; i < rows.Length; i++)
            {
                string companyId = rows[i].Cells[1].SelectedKey;
                DbGroup table = (DbGroup)rows[i].Cells[0].Data;
                List<DbGroup> selection;

                if (!tables.TryGetValue(companyId, out selection))
                {
                    selection = new List<DbGroup>();
                    tables.Add(companyId, selection);
                }
                selection.Add(table);

            }

            return tables;
        }

        /// <summary>
        /// Obtiene el grupo de información a exportar.
        /// </summary>
        /// <param name="rows">Todas las filas.</param>
        /// <returns>Tablas de exportación.</returns>
        private Dictionary<string, List<DbGroup>> GetSelectedGroups(XPTable.Models.RowCollection rows)
        {
            // Takes all chosen rows from the model; m_cmdRemoveAll_Click calls it before clearing
            // those rows.
            Dictionary<string, List<DbGroup>> tables = new Dictionary<string, List<DbGroup>>();
            List<DbGroup> selection;

            foreach (XPTable.Models.Row row in rows)
            {
                string companyId = row.Cells[1].SelectedKey;
                DbGroup table = (DbGroup)row.Cells[0].Data;

                if (!tables.TryGetValue(companyId, out selection))
                {
                    selection = new List<DbGroup>();
                    tables.Add(companyId, selection);
                }

                selection.Add(table);

            }

            return tables;
        }

        /// <summary>
        /// Elimina las tablas de la lista de tablas disponibles para exportar.
        /// </summary>
        /// <param name="groupToDel">Grupos a eliminar.</param>
        private void RemoveFromSelection(List<DbGroup> groupToDel, string companyId)
        {
            List<DbGroup> tables;

            // Expects companyId to be a key of m_tables, as tables is used without a null check.
            m_tables.TryGetValue(companyId, out tables);
            

            // i holds the count once; groupToDel itself is not changed, only the company's
            // available list.
            for (int i = groupToDel.Count, j = 0; j < i; j++)
                tables.Remove(groupToDel[j]);
           
        }

        /// <summary>
        /// Elimina las tablas de la vista de tablas disponibles para exportar.
        /// </summary>
        /// <param name="groups">Grupos a eliminar.</param>
        private void RemoveFromSelectionView(List<DbGroup> groups)
        {
            int index = -1;

            // Groups without a row in the current view are skipped, such as dependencies that were
            // never listed as available.
            for (int i = 0; i < groups.Count; i++)
            {
                index = FindSelectionRow(groups[i]);
                if (index != -1)
                    m_tmSelection.Rows.RemoveAt(index);
            }
        }

        /// <summary>
        /// Elimina las tablas seleccionadas de la exportación.
        /// </summary>
        /// <param name="groupToDel">Grupo a eliminar.</param>
        private void RemoveFromSelected(DbGroup groupToDel, string companyId)
        {
            List<DbGroup> selection;

            // A company with nothing chosen is ignored.
            if (m_tablesToBackup.TryGetValue(companyId, out selection))
            {
                selection.Remove(groupToDel);
                // An emptied company is removed, so m_tablesToBackup.Count counts only companies
                // that still have chosen groups; m_cmdRemove_Click uses that count to turn Remove
                // All off.
                if (selection.Count == 0)
                {
                    m_tablesToBackup.Remove(companyId);
                }
            }
        }

        /// <summary>
        /// Elimina las tablas de la vista de tablas seleccionadas.
        /// </summary>
        /// <param name="list">Grupos a eliminar.</param>
        private void RemoveFromSelectedView(Dictionary<string, List<DbGroup>> list)
        {
            int selectedRow;

            foreach (KeyValuePair<string, List<DbGroup>> element in list)
            {
                for (int i = 0; i < element.Value.Count; i++)
                {
                    // Each pair in list must have a row, since the index is passed to RemoveAt
                    // without a -1 check.
                    selectedRow = FindSelectedRow(element.Value[i], element.Key);
                    m_tmSelected.Rows.RemoveAt(selectedRow);
                }
            }
        }

        /// <summary>
        /// Devuelve las tablas a la lista de tablas disponibles para exportar.
        /// </summary>
        /// <param name="groupToAdd">Grupo de tablas a añadir.</param>
        private void AddSelectionGroup(List<DbGroup> groupToAdd, string companyId)
        {
            // Puts groups back on the available side of companyId.
            AddGroup(groupToAdd, companyId, m_tables);
        }

        /// <summary>
        /// Añade las tablas seleccionadas a las tablas a exportar.
        /// </summary>
        /// <param name="groupToAdd">Grupos a añadir.</param>
        private void AddSelectedGroup(List<DbGroup> groupToAdd, string companyId)
        {
            // Adds groups to the chosen side of companyId.
            AddGroup(groupToAdd, companyId, m_tablesToBackup);
        }

        /// <summary>
        /// Añade el grupo de tablas seleccionadas a la lista correspondiente.
        /// </summary>
        /// <param name="groupToAdd">Grupo de tablas.</param>
        /// <param name="companyId">Compañia.</param>
        /// <param name="list">Lista.</param>
        private void AddGroup(List<DbGroup> groupToAdd, string companyId, 
                               Dictionary<string, List<DbGroup>> list)
        {
            List<DbGroup> selection;

            // Example: an existing [A] and a groupToAdd of [B] give a new list [B, A]; Concat
            // keeps duplicates.
            if (list.TryGetValue(companyId, out selection))
	            groupToAdd = groupToAdd.Concat(selection).ToList();

            // Remove then Add replaces the entry; when the company had no entry, the caller's
            // groupToAdd list itself is stored.
            list.Remove(companyId);
            list.Add(companyId, groupToAdd);
        }

        /// <summary>
        /// Añade las tablas de selección de tablas a exportar.
        /// </summary>
        /// <param name="list">Filas donde buscar.</param>
        private void AddSelectionView(List<DbGroup> list)
        {

            // Rows already shown are skipped, so the same group is never listed twice for the
            // current company.
            for (int i = 0; i < list.Count; i++)
            {
                if (FindSelectionRow(list[i]) == -1)
                {
                    XPTable.Models.Row row = CreateSelectionRow(list[i]);
                    m_tmSelection.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Añade las tablas a la vista de tablas a exportar.
        /// </summary>
        /// <param name="list">Filas donde buscar.</param>
        private void AddSelectedView(List<DbGroup> list, string companyId)
        {

            // Adds a row for each pair not yet in m_tmSelected.
            for (int i = 0; i < list.Count; i++)
            {
                if (FindSelectedRow(list[i], companyId) == -1)
                {
                    XPTable.Models.Row row = CreateSelectedRow(list[i], companyId);
                    m_tmSelected.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Evento que carga en la tabla las tablas a exportar de la compañia seleccionada.
        /// </summary>
        /// <param name="sender">Combo de compañias.</param>
        /// <param name="e">Evento.</param>
        private void m_cmbCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The available view shows one company, so switching companies rebuilds it from that
            // company's list.
            m_lvCompanyTables.TableModel.Rows.Clear();
            List<DbGroup> availableTables;

            // TryGetValue leaves availableTables null for a company not in m_tables, which the
            // else branch handles.
            m_tables.TryGetValue(m_cmbCompany.SelectedKey, out availableTables);
			if (availableTables != null)
			{
				AddSelectionView(availableTables);
				// Add stays off here even with rows present, until a row is selected and
				// m_lvCompanyTables_SelectionChanged turns it on.
				if (availableTables.Count == 0)
				{
					m_cmdAdd.Enabled = false;
					m_cmdAddAll.Enabled = false;
				}
				else
					m_cmdAddAll.Enabled = true;
			}
			else
			{
				m_cmdAdd.Enabled = false;
				m_cmdAddAll.Enabled = false;
			}
		}

        /// <summary>
        /// Añade las tablas seleccionadas para exportar.
        /// </summary>
        /// <param name="sender">Boton de añadir.</param>
        /// <param name="e">Evento.</param>
        private void m_cmdAdd_Click(object sender, EventArgs e)
        {
            List<DbGroup> groupToAdd;
            // These are the rows the user selected in the available list, all of them belonging to
            // the company in the combo.
            XPTable.Models.Row[] selectedRows = m_lvCompanyTables.SelectedItems;
            string companyId = m_cmbCompany.SelectedKey;

            groupToAdd = GetSelectionGroups(selectedRows);

            // With Referencial on, the list is replaced by the picked groups plus their
            // dependencies, minus those already chosen for this company.
            if (referencialIntegrity)
                groupToAdd = ResolveDependenciesToAdd(groupToAdd, companyId);


            // Updates the chosen dictionary first, then takes the same groups out of the company's
            // available list.
            AddSelectedGroup(groupToAdd, companyId);
            RemoveFromSelection(groupToAdd, companyId);
            // Mirrors the change in both views; dependencies that had no available row are skipped
            // by RemoveFromSelectionView.
            RemoveFromSelectionView(groupToAdd);
            AddSelectedView(groupToAdd, companyId);

            m_cmdRemoveAll.Enabled = true;
            // The selected rows are gone, so Add waits for a new selection.
            m_cmdAdd.Enabled = false;
        }

        /// <summary>
        /// Añade todas las tablas seleccionadas para exportar.
        /// </summary>
        /// <param name="sender">Boton.</param>
        /// <param name="e">Evento.</param>
        private void m_cmdAddAll_Click(object sender, EventArgs e)
        {
            List<DbGroup> groupToAdd;
            string companyId = m_cmbCompany.SelectedKey;

            // Takes every row of the available view, all of the combo's company; there is no
            // dependency lookup here.
            groupToAdd = GetSelectionGroups(m_tmSelection.Rows);

            AddSelectedGroup(groupToAdd, companyId);
            // The dictionaries and views are separate structures, so this order of steps reaches
            // the same state as the order in m_cmdAdd_Click.
            RemoveFromSelectionView(groupToAdd);
            AddSelectedView(groupToAdd, companyId);
            RemoveFromSelection(groupToAdd, companyId);

            m_cmdAdd.Enabled = false;
            m_cmdAddAll.Enabled = false;

            m_cmdRemoveAll.Enabled = true;
        }

        /// <summary>
        /// Elimina las tablas seleccionadas para exportar.
        /// </summary>
        /// <param name="sender">Boton.</param>
        /// <param name="e">Evento.</param>
        private void m_cmdRemove_Click(object sender, EventArgs e)
        {
            // Takes the selected rows of the chosen list, grouped by company.
            Dictionary<string, List<DbGroup>> groupToDel = GetSelectedGroups(m_lvSelectedTables.SelectedItems);

            // With Referencial on, the set becomes the chosen groups that
            // GetDependenciesByGroupToDel returns for each picked group; see
            // ResolveDependenciesToDel.
            if (referencialIntegrity)
                groupToDel = ResolveDependenciesToDel(groupToDel);

            // Rows go first, while every group in groupToDel still has its row.
            RemoveFromSelectedView(groupToDel);
            
            foreach(KeyValuePair<string, List<DbGroup>> element in groupToDel)
            {           
                // Each group returns to the available side of its company, but the available view
                // shows only the combo's company.
                this.AddSelectionGroup(element.Value, element.Key);
                if (element.Key == m_cmbCompany.SelectedKey)
                {
                    this.AddSelectionView(element.Value);
                }
                foreach(DbGroup group in element.Value)
                {
                    // Removes the group from the chosen dictionary; a company left with no groups
                    // is dropped.
                    RemoveFromSelected(group, element.Key);
                }
            }
            

            // Remove All turns off once no company has chosen groups.
            if (m_tablesToBackup != null)
            {
                if (m_tablesToBackup.Count == 0)
                {
                    m_cmdRemoveAll.Enabled = false;
                }
            }
            else
            {
                m_cmdRemoveAll.Enabled = false;
            }

            // Add All is turned on when the current company's view has rows again.
            if (m_tmSelection.Rows.Count > 0)
                m_cmdAddAll.Enabled = true;

            m_cmdRemove.Enabled = false;
        }

        /// <summary>
        /// Elimina todas las tablas seleccionadas para exportar.
        /// </summary>
        /// <param name="sender">Boton.</param>
        /// <param name="e">Evento.</param>
        private void m_cmdRemoveAll_Click(object sender, EventArgs e)
        {
            // Reads every chosen pair before the rows are cleared.
            Dictionary<string, List<DbGroup>> groupToDel = GetSelectedGroups(m_tmSelected.Rows);
            m_tmSelected.Rows.Clear();

            foreach (KeyValuePair<string, List<DbGroup>> element in groupToDel)
            {
                // Each company gets its groups back, but only the combo's company is shown.
                this.AddSelectionGroup(element.Value, element.Key);
                if (element.Key == m_cmbCompany.SelectedKey)
                {
                    this.AddSelectionView(element.Value);
                }
            }

            // Clears the dictionary only after its groups have been handed back above.
            m_tablesToBackup.Clear();

            m_cmdRemove.Enabled = false;
            m_cmdRemoveAll.Enabled = false;

            // Add All is turned on without checking whether the current company has rows.
            m_cmdAddAll.Enabled = true;
        }

        /// <summary>
        /// Se ejecuta tras un evento de acceptar.
        /// </summary>
        public override void AcceptMethod()
        {
            // FinalSelection now is m_tablesToBackup itself, not a copy, so later changes to the
            // chosen side, including a cancel, show in it.
            m_finalSelection = m_tablesToBackup;
			MessageBox.Show(Backups.Texts.BackupTexts.ConfigurationSaved);
        }

        /// <summary>
        /// Se ejecuta tras un evento de cancelar.
        /// </summary>
        public override void CancelMethod()
        {
            // Reloads the available groups from the manager rather than undoing each move.
            m_tables = LoadAllTables();
            m_tablesToBackup.Clear();
            // Restores the chosen side from fresh copies of the starting selection, leaving the
            // caller's lists untouched.
            if (m_initialSelection != null)
            {
                foreach (KeyValuePair<string, List<DbGroup>> element in m_initialSelection)
                {
                    List<DbGroup> list = new List<DbGroup>();

                    foreach (DbGroup group in element.Value)
                        list.Add(group);

                    m_tablesToBackup.Add(element.Key, list);
                }
            }
            // Takes the restored choice out of the available lists, then redraws the combo and
            // both views.
            ReasingTables();
            LoadData();
		}

        /// <summary>
        /// Evento que maneja el habilitado del boton añadir.
        /// </summary>
        /// <param name="sender">-</param>
        /// <param name="e">Evento.</param>
        private void m_lvCompanyTables_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {
            // Add is usable only while at least one available row is selected.
            m_cmdAdd.Enabled = (m_lvCompanyTables.SelectedItems.Length != 0);
        }

        /// <summary>
        /// Evento que maneja el habilitado del botos de remove.
        /// </summary>
        ///<param name="sender">-</param>
        /// <param name="e">Evento.</param>
        private void m_lvSelectedTables_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {
            // Remove is usable only while at least one chosen row is selected.
            m_cmdRemove.Enabled = (m_lvSelectedTables.SelectedItems.Length != 0);
        }
        
        /// <summary>
        /// Evento que se ejecuta cuando se cierra el form.
        /// </summary>
        /// <param name="sender">Formulario.</param>
        /// <param name="e">Evento.</param>
        private void frmPartialBackup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels the close and hides the form instead, keeping the instance and its selection
            // for Open to read; disposal goes through ClearInstance.
            e.Cancel = true;
            m_instance.Hide();

        }

        /// <summary>
        /// Selección final de tablas a exportar.
        /// </summary>
        public Dictionary<string, List<DbGroup>> FinalSelection
        {
            // Holds the caller's dictionary until AcceptMethod replaces it with m_tablesToBackup.
            get { return m_finalSelection; }
        }

        /// <summary>
        /// Contenedor de componentes del formulario.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Model behind the available view, with one cell per row that holds the DbGroup in Data.
        /// </summary>
        private XPTable.Models.TableModel m_tmSelection;
        private XPTable.Models.TextColumn Table;
        private XPTable.Models.TextColumn tables;
        private XPTable.Models.TextColumn company;
        /// <summary>
        /// Model behind the chosen view, with a group cell and a company cell per row.
        /// </summary>
        private XPTable.Models.TableModel m_tmSelected;
        private XPTable.Models.ColumnModel m_cmSelection;
        private LiteButton m_cmdRemoveAll;
        private LiteButton m_cmdRemove;
        private System.Windows.Forms.Label m_lblCompany;
        private LiteButton m_cmdAddAll;
        private LiteButton m_cmdAdd;
        private LiteTable m_lvSelectedTables;
        private LiteComboBox m_cmbCompany;
        private LiteTable m_lvCompanyTables;
        private XPTable.Models.ColumnModel m_cmSelected;

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">Indica si se deben liberar los recursos administrados.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, then lets the base form release the
            // rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicializa los controles del formulario.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPartialBackup));
            this.tables = new XPTable.Models.TextColumn();
            this.company = new XPTable.Models.TextColumn();
            this.m_tmSelected = new XPTable.Models.TableModel();
            this.m_cmSelection = new XPTable.Models.ColumnModel();
            this.Table = new XPTable.Models.TextColumn();
            this.m_tmSelection = new XPTable.Models.TableModel();
            this.m_cmdRemoveAll = new LiteButton();
            this.m_cmdRemove = new LiteButton();
            this.m_lblCompany = new System.Windows.Forms.Label();
            this.m_cmdAddAll = new LiteButton();
            this.m_cmdAdd = new LiteButton();
            this.m_lvSelectedTables = new LiteTable();
            this.m_cmSelected = new XPTable.Models.ColumnModel();
            this.m_cmbCompany = new LiteComboBox();
            this.m_lvCompanyTables = new LiteTable();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvSelectedTables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvCompanyTables)).BeginInit();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // tables
            // 
            this.tables.CanChangeVisibility = false;
            this.tables.DataType = XPTable.Editors.Input.Text;
            this.tables.Editable = false;
            this.tables.IsNullable = false;
            this.tables.MaximumWidth = 130;
            this.tables.MaxLength = 255;
            this.tables.MinimumWidth = 85;
            this.tables.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.tables, "tables");
            this.tables.ToolTipText = "Seleccione las tablas que desea eliminar de la copia de seguridad";
            this.tables.Width = 98;
            // 
            // company
            // 
            this.company.CanChangeVisibility = false;
            this.company.DataType = XPTable.Editors.Input.Text;
            this.company.Editable = false;
            this.company.IsNullable = false;
            this.company.MaximumWidth = 60;
            this.company.MaxLength = 255;
            this.company.MinimumWidth = 90;
            this.company.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.company, "company");
            this.company.ToolTipText = "Seleccione las tablas que desea eliminar de la copia de seguridad";
            // 
            // m_tmSelected
            // 
            this.m_tmSelected.RowHeight = 25;
            // 
            // m_cmSelection
            // 
            this.m_cmSelection.Columns.AddRange(new XPTable.Models.Column[] { this.Table });
            this.m_cmSelection.HeaderHeight = 28;
            // 
            // Table
            // 
            this.Table.CanChangeVisibility = false;
            this.Table.DataType = XPTable.Editors.Input.Text;
            this.Table.Editable = false;
            this.Table.IsNullable = false;
            this.Table.MaximumWidth = 1024;
            this.Table.MaxLength = 255;
            this.Table.MinimumWidth = 32;
            this.Table.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.Table, "Table");
            this.Table.ToolTipText = "Seleccione las tablas que desea incluir en la copia de seguridad";
            this.Table.Width = 155;
            // 
            // m_tmSelection
            // 
            this.m_tmSelection.RowHeight = 25;
            // 
            // m_cmdRemoveAll
            // 
            resources.ApplyResources(this.m_cmdRemoveAll, "m_cmdRemoveAll");
            this.m_cmdRemoveAll.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdRemoveAll.BackgroundTexture")));
            this.m_cmdRemoveAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdRemoveAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdRemoveAll.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdRemoveAll.DropDownVisible = false;
            this.m_cmdRemoveAll.Icon = Properties.Resources.LeftFull16;
            this.m_cmdRemoveAll.InvalidateStyles = false;
            this.m_cmdRemoveAll.Name = "m_cmdRemoveAll";
            this.m_cmdRemoveAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdRemoveAll.Click += new System.EventHandler(this.m_cmdRemoveAll_Click);
            // 
            // m_cmdRemove
            // 
            resources.ApplyResources(this.m_cmdRemove, "m_cmdRemove");
            this.m_cmdRemove.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdRemove.BackgroundTexture")));
            this.m_cmdRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdRemove.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdRemove.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdRemove.DropDownVisible = false;
            this.m_cmdRemove.Icon = Properties.Resources.Left16;
            this.m_cmdRemove.InvalidateStyles = false;
            this.m_cmdRemove.Name = "m_cmdRemove";
            this.m_cmdRemove.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdRemove.Click += new System.EventHandler(this.m_cmdRemove_Click);
            // 
            // m_lblCompany
            // 
            resources.ApplyResources(this.m_lblCompany, "m_lblCompany");
            this.m_lblCompany.BackColor = System.Drawing.Color.Transparent;
            this.m_lblCompany.Name = "m_lblCompany";
            // 
            // m_cmdAddAll
            // 
            resources.ApplyResources(this.m_cmdAddAll, "m_cmdAddAll");
            this.m_cmdAddAll.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAddAll.BackgroundTexture")));
            this.m_cmdAddAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAddAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAddAll.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAddAll.DropDownVisible = false;
            this.m_cmdAddAll.Icon = Properties.Resources.RightFull16;
            this.m_cmdAddAll.InvalidateStyles = false;
            this.m_cmdAddAll.Name = "m_cmdAddAll";
            this.m_cmdAddAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAddAll.Click += new System.EventHandler(this.m_cmdAddAll_Click);
            // 
            // m_cmdAdd
            // 
            resources.ApplyResources(this.m_cmdAdd, "m_cmdAdd");
            this.m_cmdAdd.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAdd.BackgroundTexture")));
            this.m_cmdAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAdd.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAdd.DropDownVisible = false;
            this.m_cmdAdd.Icon = Properties.Resources.Right16;
            this.m_cmdAdd.InvalidateStyles = false;
            this.m_cmdAdd.Name = "m_cmdAdd";
            this.m_cmdAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAdd.Click += new System.EventHandler(this.m_cmdAdd_Click);
            // 
            // m_lvSelectedTables
            // 
            resources.ApplyResources(this.m_lvSelectedTables, "m_lvSelectedTables");
            this.m_lvSelectedTables.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvSelectedTables.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvSelectedTables.ColumnModel = this.m_cmSelected;
            this.m_lvSelectedTables.FullRowSelect = true;
            this.m_lvSelectedTables.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lvSelectedTables.HScroll = false;
            this.m_lvSelectedTables.MultiSelect = true;
            this.m_lvSelectedTables.Name = "m_lvSelectedTables";
            this.m_lvSelectedTables.SelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_lvSelectedTables.TableModel = this.m_tmSelected;
            this.m_lvSelectedTables.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_lvSelectedTables.VScroll = true;
            this.m_lvSelectedTables.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_lvSelectedTables_SelectionChanged);
            // 
            // m_cmSelected
            // 
            this.m_cmSelected.Columns.AddRange(new XPTable.Models.Column[] { this.tables, this.company });
            this.m_cmSelected.HeaderHeight = 28;
            // 
            // m_cmbCompany
            // 
            resources.ApplyResources(this.m_cmbCompany, "m_cmbCompany");
            this.m_cmbCompany.DbField = null;
            this.m_cmbCompany.DroppedDown = false;
            this.m_cmbCompany.InvalidateStyles = false;
            this.m_cmbCompany.IsDbNullable = false;
            this.m_cmbCompany.MaxDropDownItems = 8;
            this.m_cmbCompany.Name = "m_cmbCompany";
            this.m_cmbCompany.SelectedIndex = -1;
            this.m_cmbCompany.SelectedItem = null;
            this.m_cmbCompany.StyleDisabled = ((StyleDropDownProperty)(resources.GetObject("m_cmbCompany.StyleDisabled")));
            this.m_cmbCompany.StyleError = ((StyleDropDownProperty)(resources.GetObject("m_cmbCompany.StyleError")));
            this.m_cmbCompany.StyleFocused = ((StyleDropDownProperty)(resources.GetObject("m_cmbCompany.StyleFocused")));
            this.m_cmbCompany.StyleNormal = ((StyleDropDownProperty)(resources.GetObject("m_cmbCompany.StyleNormal")));
            this.m_cmbCompany.SelectedIndexChanged += new System.EventHandler(this.m_cmbCompany_SelectedIndexChanged);
            // 
            // m_lvCompanyTables
            // 
            resources.ApplyResources(this.m_lvCompanyTables, "m_lvCompanyTables");
            this.m_lvCompanyTables.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvCompanyTables.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvCompanyTables.ColumnModel = this.m_cmSelection;
            this.m_lvCompanyTables.FullRowSelect = true;
            this.m_lvCompanyTables.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lvCompanyTables.HScroll = false;
            this.m_lvCompanyTables.MultiSelect = true;
            this.m_lvCompanyTables.Name = "m_lvCompanyTables";
            this.m_lvCompanyTables.SelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_lvCompanyTables.TableModel = this.m_tmSelection;
            this.m_lvCompanyTables.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_lvCompanyTables.VScroll = true;
            this.m_lvCompanyTables.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_lvCompanyTables_SelectionChanged);
            // 
            // frmPartialBackup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_cmdRemoveAll);
            this.Controls.Add(this.m_cmdRemove);
            this.Controls.Add(this.m_lblCompany);
            this.Controls.Add(this.m_cmdAddAll);
            this.Controls.Add(this.m_cmdAdd);
            this.Controls.Add(this.m_lvSelectedTables);
            this.Controls.Add(this.m_cmbCompany);
            this.Controls.Add(this.m_lvCompanyTables);
            this.MaximizeBox = false;
            this.Name = "frmPartialBackup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPartialBackup_FormClosing);
            this.Controls.SetChildIndex(this.m_lvCompanyTables, 0);
            this.Controls.SetChildIndex(this.m_cmbCompany, 0);
            this.Controls.SetChildIndex(this.m_lvSelectedTables, 0);
            this.Controls.SetChildIndex(this.m_cmdAdd, 0);
            this.Controls.SetChildIndex(this.m_cmdAddAll, 0);
            this.Controls.SetChildIndex(this.m_lblCompany, 0);
            this.Controls.SetChildIndex(this.m_cmdRemove, 0);
            this.Controls.SetChildIndex(this.m_cmdRemoveAll, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvSelectedTables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvCompanyTables)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
