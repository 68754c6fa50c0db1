using BD;
using Backups;
using Backups.Texts;
using CommonData.Class;
using LiteControls.Forms;
using Shared.Common;
using Utility.UserSettings;
using DrasaNix;
using NorreTra.Idioma;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using XPTable.Models;
using ZBTemplate = DrasaNix.Template;

namespace NorreTra.Form
{
	public partial class frmRestoreBackup : FormattedFormTemplate
	{
		#region Constants
		private const int GroupCellIndex = 0;
		private const int SourceCellIndex = 1;
		private const int DestinationCellIndex = 2;
		#endregion		

		#region Member Data
		private DbManagerBase m_manager;
		private Backup m_backup;
		private List<BackupRestoreInfo> m_tableSelected = new List<BackupRestoreInfo>();
		private Dictionary<string, List<DbGroup>> m_tableSelection;
		private Dictionary<string, List<DbGroup>> m_initial;
		private Dictionary<string, string> m_companyNames;
		private static frmRestoreBackup m_instance;
		
		string m_companyDestinationCode;
		bool m_referencial = true;
		private double m_backupVersion;
		#endregion		

		#region Properties
		public bool Referencial
		{
			get { return m_referencial; }
			set { m_referencial = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		frmRestoreBackup(DbManagerBase manager, Backup backup)
		{
			m_manager = manager;
			m_backup = backup;
			InitializeComponent();
			SetDestinationCompanies();
			m_backup.BackupProgressFatalError += m_backup_BackupProgressFatalError;
		}

		/// <summary>
		/// Opens instance of the frm.
		/// </summary>
		public static void Open(DbManagerBase manager, Backup backup)
		{
			CreateInstance(manager, backup);

			// The answer sets Referencial, which decides whether dependent groups are added and
			// removed automatically.
			if (MessageBox.Show(BackupTexts.ReferencialQuestion, BackupTexts.Autocomplete, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				m_instance.Referencial = true;
			else
				m_instance.Referencial = false;

			m_instance.ShowDialog();
		}

		/// <summary>
		/// Creates the instance of the frm.
		/// </summary>
		public static void CreateInstance(DbManagerBase manager, Backup backup)
		{
			// Only one instance is kept: later calls reuse it with its first manager and backup,
			// until ClearInstance disposes it.
			if (m_instance == null)
			{
				m_instance = new frmRestoreBackup(manager, backup);
			}
		}

		/// <summary>
		/// Clears the instance.
		/// </summary>
		protected override void ClearInstance()
		{
			m_instance.Dispose();
			m_instance = null;
		}

		/// <summary>
		/// Returns the instance of the frmRestoreBackup.
		/// </summary>
		/// <returns></returns>
		public static frmRestoreBackup GetInstance(DbManagerBase manager, Backup backup)
		{
			CreateInstance(manager, backup);

			return m_instance;
		}
		#endregion		

		#region Get de la vista

		/// <summary>
		/// Obtenemos las filas seleccionadas de la lista.
		/// </summary>
		private Row[] GetSelectionRows()
		{
			return m_lvSelection.SelectedItems;
		}

		private List<DbGroup> GetSelectionTables()
		{
			Row[] rows = GetSelectionRows();
			List<DbGroup> tables = new List<DbGroup>();
			for (int i = 0; i < rows.Length; i++)
			{
				tables.Add((DbGroup)rows[i].Cells[GroupCellIndex].Data);
			}
			return tables;
		}

		private string GetFilePath()
		{
			return m_tbFilePath.Text;
		}

		private string GetSelectionCompany()
		{
			return m_cmbCompany.SelectedKey;
		}

		private string GetCompanyOfDestination()
		{
			return m_cmbDestinyCompany.SelectedKey;
		}

		/// <summary>
		/// Retorna un arrray de BackupDbGroups con la informacion que usuario quiere restaurar.
		/// </summary>
		private List<BackupRestoreInfo> GetSelectedGroups()
		{
			List<BackupRestoreInfo> returnArray = new List<BackupRestoreInfo>();

			foreach (Row selectedRow in m_lvSelected.SelectedItems)
			{
				string src = selectedRow.Cells[SourceCellIndex].SelectedKey;
				string dst = selectedRow.Cells[DestinationCellIndex].SelectedKey;
				DbGroup group = (DbGroup)selectedRow.Cells[GroupCellIndex].Data;

				BackupRestoreInfo info = BackupRestoreInfo.Create(src, dst, group, null, null);
				if (!returnArray.Contains(info))
					returnArray.Add(info);
			}

			return returnArray;
		}
		#endregion		

		#region Set de la vista
		/// <summary>
		/// Set de la ruta del fichero.
		/// </summary>
		/// <param name="path"></param>
		private void SetFilePath(string path)
		{
			m_tbFilePath.Text = path;
		}

		private void SetFileDate(string date)
		{
			m_lblFileDate.Text = string.Format(BackupTexts.Date, date);
		}

		private void SetFileNumber(string number)
		{
			m_lblNFiles.Text = string.Format(BackupTexts.NumberOfCompanies, number);
		}

		/// <summary>
		/// Set de los datos que se cargan en la lista de selección de forma
		/// incremental.
		/// </summary>
		/// <param name="row"></param>
		private void AddSelectionRow(Row row)
		{
			m_tmSelection.Rows.Add(row);
		}

		private Row CreateSelectionRow(DbGroup group)
		{
			Cell cell = new Cell(m_backup.GetGroupName(group), (object)group);
			return new Row(new Cell[] { cell });
		}

		private void SetSelectionTables(List<DbGroup> tables)
		{
			var onlyMobile = ZBTemplate.m_softwareType == SoftwareType.OnlyMobile;
			ClearDataFromSelection();

			for (int i = 0; i < tables.Count; ++i)
			{
				if (FindSelectionRow(tables[i]) == -1)
				{
					// These three groups are listed only when the software type is OnlyMobile;
					// otherwise they are skipped silently. Groups already in the view are not
					// added twice.
					if(tables[i] == DbGroup.Mobile || tables[i] == DbGroup.DataTransfer || tables[i] == DbGroup.AlertasCorreo)
					{
						if (onlyMobile)
						{
							Row row = CreateSelectionRow(tables[i]);
							AddSelectionRow(row);
						}
					}
					else
					{
						Row row = CreateSelectionRow(tables[i]);
						AddSelectionRow(row);
					}
				}
			}
		}

		private void SetSelectionCompanies(Dictionary<string, string> names)
		{
			ClearDataFromCompaniesSelection();

			foreach (KeyValuePair<string, string> company in names)
			{
				AddSelectionCompanyName(company.Value + " - " + company.Key, company.Key);
			}

			// Index 0 is selected after filling the combo, which fires SelectedIndexChanged and
			// loads that company's tables. An empty names dictionary makes this index invalid.
			m_cmbCompany.SelectedIndex = 0;
		}

		private void AddSelectionCompanyName(string name, string companyId)
		{
			// name contains no format placeholders, so Format returns it as is and the separator
			// and id arguments are ignored.
			m_cmbCompany.AddItem(string.Format(name, " - ", companyId), companyId);
		}

		/// <summary>
		/// Crea una fila para la lista de "lo que se va a restaurar".
		/// </summary>
		/// <param name="table"></param>
		private Row CreateSelectionRow(BackupRestoreInfo table)
		{
			Cell cell = new Cell(m_backup.GetGroupName(table.Group), (object)table.Group);
			Cell cell1 = new Cell(table.Source, table.Source);
			Cell cell2 = new Cell(table.Destination, table.Destination);

			return new Row(new Cell[] { cell, cell1, cell2 });
		}

		private void AddSelectedRow(Row row)
		{
			m_lvSelected.TableModel.Rows.Add(row);
		}

		private void SetSelectedtables(BackupRestoreInfo info)
		{
			AddSelectedRow(CreateSelectionRow(info));
		}

		private void SetDestinationCompanies()
		{
			m_cmbDestinyCompany.Clear();

			List<string> companies = m_manager.LoadCompanies();

			for (int i = 0; i < companies.Count; ++i)
			{
				AddDestinationCompanyName(companies[i], LoadCompanyName(companies[i]));
			}

			m_cmbDestinyCompany.SelectItem(ZBTemplate.companyId);
		}

		private void AddDestinationCompanyName(string id, string name)
		{
			m_cmbDestinyCompany.AddItem(string.Format("{0} - {1}", id, name), id);
		}

		private void ClearView()
		{
			m_lvSelected.TableModel.Rows.Clear();
			m_tmSelection.Rows.Clear();
			m_cmbCompany.Clear();
			m_rbPartial.Checked = true;
			m_rbDestinyCompany.Checked = true;

			SetFileDate(string.Empty);
			SetFileNumber(string.Empty);
		}

		private void ClearDataFromSelection()
		{
			m_tmSelection.Rows.Clear();
		}

		private void ClearDataFromCompaniesSelection()
		{
			m_cmbCompany.Clear();
		}
		#endregion		

		#region Managing de la vista

		/// <summary>
		/// Elimina la fila seleccionada.
		/// </summary>
		private void DeleteGroupFromSelectionView(DbGroup group)
		{
			int rowPosition = FindSelectionRow(group);
			// FindSelectionRow returns -1 when the group is not listed, and RemoveAt(-1) throws.
			// Callers must only pass groups that are shown in the selection view.
			m_tmSelection.Rows.RemoveAt(rowPosition);
		}

		/// <summary>
		/// Elimina una fila de la lista de tablas seleccionadas.
		/// </summary>
		/// <param name="position"></param>
		private void DeleteGroupFromSelectedView(int position)
		{
			m_lvSelected.TableModel.Rows.RemoveAt(position);
		}

		/// <summary>
		/// Habilita la vista que contiene la lista de selección de tablas.
		/// </summary>
		private void EnableSelectionView()
		{
			m_lvSelection.Enabled = true;
		}

		/// <summary>
		/// Habilita la vista que contiene las tablas seleccionadas
		/// </summary>
		private void EnableSelectedView()
		{
			m_lvSelected.Enabled = true;
		}

		private void EnableCompleteRb(bool complete)
		{
			m_rbComplete.Enabled = complete;
		}

		private void EnableOriginalCompany(bool original)
		{
			m_rbOriginalCompany.Enabled = original;
		}

		private void EnableCompanyOfDestinyRb()
		{
			m_rbDestinyCompany.Enabled = true;
		}

		private void EnableCompanySelection()
		{
			m_lgCompanyToRestore.Enabled = true;
		}

		private void EnableBackupRestoreOptions()
		{
			m_lgBackupOptions.Enabled = true;
		}

		private void EnableBackupFileInfo()
		{
			m_lgBackupFileInfo.Enabled = true;
		}

		private void EnableCompanyOfDestinationGroupView()
		{
			m_lgCompanyOfDestination.Enabled = true;
		}

		/// <summary>
		/// Deshabilita la vista que contiene la lista de selección de tablas.
		/// </summary>
		private void DisableSelectionView()
		{
			m_lvSelection.Enabled = false;
		}

		private void DisableCompanyOfDestinationLg()
		{
			m_lgCompanyOfDestination.Enabled = false;
		}

		/// <summary>
		/// Busca en la lista de selección de tablas la fila que contiene la tabla. Retorna
		/// un entero con la posición de la fila, en caso de no encontrar nada, retorna un -1.
		/// </summary>
		/// <param name="group"></param>
		/// <returns></returns>
		private int FindSelectionRow(DbGroup group)
		{
			bool found = false;
			int position = -1;
			int i = 0;

			if (m_tmSelection.Rows.Count != 0)
			{
				// A row matches on the group value stored in the cell's Data. The scan stops at
				// the first match, so with duplicates the lowest position is returned.
				do
				{
					if ((DbGroup)m_tmSelection[i, GroupCellIndex].Data == group)
					{
						position = i;
						found = true;
					}

					i++;
				}
				while (!found && i < m_tmSelection.Rows.Count);
			}

			return position;
		}

		/// <summary>
		/// Busca en la lista de selected si está la compañía.
		/// </summary>
		private int FindSelectedRow(BackupRestoreInfo info)
		{
			int i = 0;
			bool found = false;

			// The body runs once before the count is checked, so m_tmSelected must hold at least
			// one row; with an empty table the first cell access is out of range.
			do
			{
				if (info.Group == (DbGroup)m_tmSelected[i, GroupCellIndex].Data && info.Source == m_tmSelected[i, SourceCellIndex].SelectedKey)
					found = true;

				i++;

			} while (!found && i < m_tmSelected.Rows.Count);

			if (found)
				return i - 1;

			return -1;
		}

		/// <summary>
		/// Restora el backup. Está en un subproceso.
		/// </summary>
		private void RestoreBackup()
		{
			// A new thread does not take its UI culture from the form, so it is set here so that
			// texts produced during the restore use the user's language.
			Thread.CurrentThread.CurrentUICulture = UserSettings.CurrentCulture;

			m_backup.RestoreBackUp(m_tableSelected, GetFilePath(), m_backupVersion);
		}

		/// <summary>
		/// Carga las tablas que pertenecen a la compañía seleccionada.
		/// </summary>
		private void LoadCompanyTables()
		{
			m_companyDestinationCode = GetCompanyOfDestination();

			ClearDataFromSelection();

			List<DbGroup> tables;
			m_tableSelection.TryGetValue(GetSelectionCompany(), out tables);

			if (tables != null)
			{
				SetSelectionTables(tables);

				EnableOriginalCompany(HasSystemTables(tables));

				m_rbDestinyCompany.Checked = true;
			}

			m_cmdAddAll.Enabled = (tables != null);
		}

		/// <summary>
		/// Retorna el nombre de la compañía.
		/// </summary>
		private string LoadCompanyName(string companyId)
		{
			CompanyConfiguration companyConfiguration = m_manager.GetCompanyConfiguration(companyId);
			// When no configuration or description exists, "none" is shown as the name.
			return companyConfiguration?["Descripcion", "Valor"]?.ToString() ?? "none";
		}

		/// <summary>
		/// Resuelve dependencias recursivas de los grupos a añadir.
		/// </summary>
		private List<DbGroup> ResolveDependenciesToAdd(List<DbGroup> groups, string companyId)
		{
			List<DbGroup> dependencies = null;

			if (groups != null)
			{
				// An empty list ends the recursion and is returned as is, so the caller's Concat
				// always gets a non-null list.
				if (groups.Count == 0)
					dependencies = groups;
				else
				{
					// Only the first group's dependencies are taken per call; they are removed
					// from the input list so the recursion on the rest does not repeat them, and
					// the call recurses until the list is empty.
					dependencies = m_manager.GetDependenciesByGroup(groups[0]);

					for (int i = 0; i < dependencies.Count; i++)
					{
						groups.Remove(dependencies[i]);
					}

					int j = 0;

					// The do-while reads dependencies[0] before checking the count, so
					// GetDependenciesByGroup must return at least one entry here. The index
					// advances only when nothing is removed, because RemoveAt shifts the next item
					// into position j.
					do
					{
						if (FindGroupInSelectedTables(dependencies[j], companyId) != -1)
						{
							dependencies.RemoveAt(j);
						}
						else
							j++;
					} while (j < dependencies.Count);

					List<DbGroup> moreDependencies = ResolveDependenciesToAdd(groups, companyId);

					if (moreDependencies != null)
					{
						foreach (var group in moreDependencies)
						{
							dependencies.Remove(group);
						}
					}

					// The recursive result is appended after this level's dependencies, so groups
					// resolved deeper come last; entries found again deeper are first removed here
					// to keep one copy. When Referencial is set, this list replaces the user's
					// selection in m_cmdAdd_Click.
					dependencies = dependencies.Concat(moreDependencies).ToList();
				}
			}
			return dependencies;
		}

		/// <summary>
		/// Obtiene las dependencias seleccionadas que hay que quitar junto con los grupos indicados.
		/// </summary>
		private List<BackupRestoreInfo> ResolveDependenciesToDel(List<BackupRestoreInfo> list)
		{
			List<DbGroup> dependencies;
			List<BackupRestoreInfo> listDependences = null;

			if (list != null)
			{
				listDependences = new List<BackupRestoreInfo>();

				for (int i = 0; i < list.Count; ++i)
				{
					dependencies = m_manager.GetDependenciesByGroupToDel(list[i].Group);

					for (int j = 0; j < dependencies.Count; j++)
					{
						var src = list[i].Source;
						var dst = list[i].Destination;
						var group = dependencies[j];

						BackupRestoreInfo info = BackupRestoreInfo.Create(src, dst, group, null, null);
						// Only dependencies already queued under the same source and destination
						// are returned; Contains relies on BackupRestoreInfo equality. The
						// returned list holds only the dependents, and m_cmdRemove_Click uses it
						// instead of the groups the user picked.
						if (m_tableSelected.Contains(info))
						{
							if (!listDependences.Contains(info))
								listDependences.Add(info);
						}
					}
				}
			}
			return listDependences;
		}

		/// <summary>
		/// Dependiendo que mostrar un mensaje al usuario con la advertencia de la eliminación de los datos.
		/// </summary>
		/// <returns></returns>
		private DialogResult DeleteDataFromDatabase()
		{
			// For a ScriptBackup no warning is shown and nothing is dropped here. Otherwise, if
			// the user confirms, tables are dropped only in complete mode; when a drop or the
			// commit fails, the transaction is rolled back, the user is told and the result is No.
			if (m_backup is ScriptBackup)
				return DialogResult.Yes;
			else
			{
				DialogResult dr = MessageBox.Show(GeneralTexts.RestoreBackupWarning, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

				if (dr != DialogResult.Yes)
					return DialogResult.No;

				IDB db = IDB.Create();

				List<string> companies = m_manager.LoadCompanies();
				bool dropSucceded = true;

				if (m_rbComplete.Checked)
				{
					// The loop stops at the first company whose drop fails, so the companies after
					// it are left untouched before the rollback.
					for (int i = 0; dropSucceded && i < companies.Count; ++i)
					{
						string companyId = companies[i];

						dropSucceded = m_manager.DropTables(companyId, db, true, false, true);
					}
				}

				if (dropSucceded)
					dropSucceded = db.CommitTransaction();
				if (!dropSucceded)
				{
					db.RollbackTransaction();
					MessageBox.Show(BackupTexts.BackupRestoreFinisshedWithErrors, Text, MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					return DialogResult.No;
				}

				return DialogResult.Yes;
			}
		}

		/// <summary>
		/// Retorna un arreglo con las tablas de las que va a comprobar su cabecera.
		/// </summary>
		private List<string> GetCompaniesTables()
		{
			List<string> returnList = new List<string>();

			for (int j = 0; j < m_tmSelected.Rows.Count && m_tmSelected.Rows[j].Cells[GroupCellIndex].Data != null; j++)
			{
				//Se obtiene la fila del datagrid que contiene los selected para restaurar
				Row row = m_tmSelected.Rows[j];

				//Se obtiene la tabla
				DbGroup group = (DbGroup)row.Cells[GroupCellIndex].Data;

				//Se obtiene la lista de tablas.
				List<DbTable> tables = new List<DbTable>(m_manager.GetTablesByGroup(group));

				if (group == DbGroup.SystemTables)
				{
					// The loop condition stops at the first table name already in the list, so the
					// tables after it in that group are skipped. The destination suffix below
					// keeps each company's tables apart.
					for (int x = 0; x < tables.Count && !returnList.Contains(tables[x].TableName); x++)
					{
						returnList.Add(tables[x].TableName);
					}
				}
				else
				{
					string destination = row.Cells[DestinationCellIndex].Text;
					for (int k = 0; k < tables.Count && !returnList.Contains(tables[k].TableName + destination); k++)
					{
						returnList.Add(tables[k].TableName + destination);
					}
				}
			}

			return returnList;
		}

		private Dictionary<string, List<DbGroup>> GetCompaniesGroups()
		{
			Dictionary<string, List<DbGroup>> selected = new Dictionary<string, List<DbGroup>>();

			for (int j = 0; j < m_tmSelected.Rows.Count; j++)
			{
				var row = m_tmSelected.Rows[j];

				string destination = row.Cells[DestinationCellIndex].Text;
				var group = (DbGroup)row.Cells[GroupCellIndex].Data;
				List<DbGroup> dbGroups = new List<DbGroup>();

				// Groups are gathered per destination text, in row order; the first row for a
				// destination creates that destination's list.
				if(selected.Keys.Contains(destination))
				{
					selected.Where(item => item.Key == destination).Select(item => item.Value).First().Add(group);
				}
				else
				{
					dbGroups.Add(group);
					selected.Add(destination, dbGroups);
				}
			}

			return selected;
		}

		/// <summary>
		/// Verifica que las tablas del sistema se encuentren en la lista de las tablas.
		/// </summary>
		private bool HasSystemTables(List<DbGroup> list)
		{
			return list.Contains(DbGroup.SystemTables);
		}

		/// <summary>
		/// Retorna si se desea restaurar con la compañía de origen.
		/// </summary>
		private bool RestoreInOriginalCompany()
		{
			return m_rbOriginalCompany.Checked;
		}

		private int FindGroupInSelectedTables(DbGroup group, string companyId)
		{
			int i = 0;
			bool found = false;

			if (m_tableSelected != null && m_tableSelected.Count != 0)
			{
				do
				{
					if (m_tableSelected[i].Group == group && m_tableSelected[i].Source == companyId)
					{
						found = true;
					}
					i++;
				} while (i < m_tableSelected.Count && !found);
			}

			if (found)
				return i - 1;
			else
				return -1;
			
		}

		/// <summary>
		/// Borra un grupo de la lista de selección. Recibe el código de la compañía y la tabla.
		/// </summary>
		private void DeleteGroupFromSelection(string companyId, DbGroup group)
		{
			List<DbGroup> tables;
			if (m_tableSelection.TryGetValue(companyId, out tables))
			{
				tables.Remove(group);
			}
		}

		/// <summary>
		/// Borra un grupo de la lista de seleccionados. Recibe la posición del elemento en la lista.
		/// </summary>
		private void DeleteGroupFromSelected(int position)
		{
			m_tableSelected.RemoveAt(position);
		}

		#endregion

		#region Eventos de la vista
		private void m_rbOriginalCompany_CheckedChanged(object sender, EventArgs e)
		{
			bool overwriteDeclined = false;

			m_companyDestinationCode = m_rbOriginalCompany.Checked ? GetSelectionCompany() : GetCompanyOfDestination();
			// With the original-company option, the code to restore into starts as the source
			// company. If that company already exists and the user declines overwriting,
			// frmNewCompanyCode supplies another code.
			m_cmbDestinyCompany.Enabled = m_rbDestinyCompany.Checked;

			if (m_rbOriginalCompany.Checked)
			{
				if (m_manager.LoadCompanies().Contains(m_companyDestinationCode))
				{
					overwriteDeclined = MessageBox.Show(BackupTexts.OverrideCompanyQuestion, BackupTexts.Override,
					   MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;
				}

				if (overwriteDeclined)
				{
					m_companyDestinationCode = frmNewCompanyCode.Open(m_manager, m_companyDestinationCode);
				}
			}
		}

		/// <summary>
		/// Evento que se dispara cuando cambia el modo entre completo y parcial.
		/// </summary>
		private void m_rbComplete_CheckedChanged(object sender, EventArgs e)
		{
			m_lgCompanyOfDestination.Enabled = !m_rbComplete.Checked;
			m_lgCompanyToRestore.Enabled = !m_rbComplete.Checked;
			m_lvSelection.Enabled = !m_rbComplete.Checked;
			m_lvSelected.Enabled = !m_rbComplete.Checked;
			m_cmdAdd.Enabled = !m_rbComplete.Checked && m_lvSelection.SelectedItems.Length != 0;
			m_cmdAddAll.Enabled = !m_rbComplete.Checked && m_tmSelection.Rows.Count != 0;
			m_cmdRemove.Enabled = !m_rbComplete.Checked && m_lvSelected.SelectedItems.Length != 0;
			m_cmdRemoveAll.Enabled = !m_rbComplete.Checked && m_lvSelected.TableModel.Rows.Count != 0;
			m_cmdRestore.Enabled = m_rbComplete.Checked || m_lvSelected.TableModel.Rows.Count != 0;
		}

		/// <summary>
		/// Evento que se dispara cuando se cambia la compañía que se quiere restaurar en el combo.
		/// </summary>
		private void m_cmbCompany_SelectedIndexChanged(object sender, EventArgs e)
		{
			LoadCompanyTables();
		}

		/// <summary>
		/// Evento que se dispara cuando se cambia la compañía de destino 
		/// </summary>
		private void m_cmbDestinyCompany_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_companyDestinationCode = m_cmbDestinyCompany.SelectedKey;
		}

		/// <summary>
		/// Evento que se dispara cuando cambia la selección de filas.
		/// </summary>
		private void m_lvSelection_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			m_cmdAdd.Enabled = m_lvSelection.SelectedItems.Length != 0;
		}

		/// <summary>
		/// Evento que se dispara cuando se añade una fila.
		/// </summary>
		private void m_lvSelection_RowAdded(object sender, XPTable.Events.TableModelEventArgs e)
		{
			// A SystemTables row enables the original-company option; any other row enables only
			// choosing a destination company.
			m_cmdAddAll.Enabled = true;

			EnableCompanyOfDestinationGroupView();

			if (DbGroup.SystemTables == (DbGroup)e.Row.Cells[GroupCellIndex].Data)
			{
				EnableOriginalCompany(true);
			}
			else
				EnableCompanyOfDestinyRb();
		}

		/// <summary>
		/// Evento que se dispara cuando se elmina una fila.
		/// </summary>
		private void m_lvSelection_RowRemoved(object sender, XPTable.Events.TableModelEventArgs e)
		{
			if (m_tmSelection.Rows.Count == 0)
			{
				m_cmdAddAll.Enabled = false;
				DisableCompanyOfDestinationLg();
			}
			else
			{
				if (DbGroup.SystemTables == (DbGroup)e.Row.Cells[GroupCellIndex].Data)
				{
					EnableOriginalCompany(false);
				}
			}
		}

		/// <summary>
		/// Evento que se dispara cuando la selección en la lista de selección de la derecha cambia.
		/// </summary>
		private void m_lvSelected_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			if (m_lvSelected.SelectedItems.Length != 0)
			{
				m_cmdRemove.Enabled = true;
			}
		}

		/// <summary>
		/// Evento que se dispara cuando se añade una fila a la lista de tablas seleccionadas.
		/// </summary>
		private void m_lvSelected_RowAdded(object sender, XPTable.Events.TableModelEventArgs e)
		{
			m_cmdRemoveAll.Enabled = true;
			m_cmdRestore.Enabled = true;
			m_cmdUndo.Enabled = true;
		}

		/// <summary>
		/// Evento que se dispara cuando se elimina una fila de la lista de tablas seleccionadas.
		/// </summary>
		private void m_lvSelected_RowRemoved(object sender, XPTable.Events.TableModelEventArgs e)
		{
			if (m_tmSelected.Rows.Count == 0)
			{
				m_cmdRemove.Enabled = false;
				m_cmdRemoveAll.Enabled = false;
				m_cmdUndo.Enabled = false;
				m_cmdRestore.Enabled = false;
			}
		}

		/// <summary>
		/// Evento que se dispara cuando se presiona "Ruta".
		/// </summary>
		private void m_cmdFilePath_Click(object sender, EventArgs e)
		{
			m_ofdFilePath.Filter = GeneralTexts.BackupFilesFilter;

			if (m_ofdFilePath.ShowDialog() == DialogResult.OK)
			{
				ClearView();
				m_tableSelected.Clear();
				m_tableSelection?.Clear();

				string numComp;
				var filePath = m_ofdFilePath.FileName;

				// Backup version
				if (m_backup.IsBakFile(filePath))
				{
					m_tableSelection = new Dictionary<string, List<DbGroup>>(m_backup.LoadInfoFromBackFile(filePath));
					m_backupVersion = m_backup.Header.Version;
					m_companyNames = m_backup.Header.GetCompanyNames();
					numComp = m_backup.Header.CountCompanies.ToString();

					if (m_tableSelection != null)
					{
						// ToDictionary copies the dictionary and each group list, so later edits
						// to the selection do not reach m_initial; Undo and Remove all rebuild
						// from m_initial.
						m_initial = m_tableSelection.ToDictionary(kvp => kvp.Key, kvp => new List<DbGroup>(kvp.Value));

						if (m_tableSelection.Count != 0)
						{
							m_lgBackupRestoreOptions.Enabled = true;

							SetFileDate(m_backup.Header.Date);
							SetFileNumber(numComp);
							SetSelectionCompanies(m_companyNames);

							EnableCompleteRb(m_backup.Header.IsComplete);
							EnableBackupFileInfo();
							EnableBackupRestoreOptions();
							EnableCompanySelection();
							EnableSelectionView();
							EnableSelectedView();
							EnableCompanyOfDestinationGroupView();
						}
						else
							m_lgBackupRestoreOptions.Enabled = false;
					}
				}
				// Old version
				else if (m_backup.IsOldFile(filePath))
				{
					numComp = "1";
					// An old-format file holds a single company, so the count is fixed at 1 and
					// Restore is enabled without the selection lists.
					m_backup.LoadInfoFromOldFile(filePath, out string _, out m_backupVersion);
					m_cmdRestore.Enabled = true;
				}

				SetFilePath(filePath);
			}
		}

		private void RestoreOldBackup(object sender, WaitWindowEventArgs e)
		{
			// The backup is passed as the first WaitWindow argument. The old backup always goes
			// into the current company, ZBTemplate.companyId, and the version update runs only if
			// the restore succeeded.
			bool userUpdate = ((Backup)(((List<object>)e.Arguments)[0])).RestoreOldBackup(m_ofdFilePath.FileName, ZBTemplate.companyId);

			e.Window.Message = BackupTexts.UpdatingTables;

			if (userUpdate)
			{
				IDB db = IDB.Create();
				userUpdate = m_manager.UpdateVersionSynchronous(db, ZBTemplate.companyId, m_backupVersion, true);
			}

			e.Result = userUpdate;
		}

		private void m_cmdRestore_Click(object sender, EventArgs e)
		{
			if (DeleteDataFromDatabase() == DialogResult.Yes)
			{
				// Old version
				if (m_backup.IsOldFile(m_ofdFilePath.FileName))
				{
					object[] args = { m_backup };
					if ((bool)WaitWindow.Show(RestoreOldBackup, BackupTexts.RestoringOldBackup, args))
					{
						MessageBox.Show(BackupTexts.BackupRestoreFinished);
					}
					else
					{
						MessageBox.Show(BackupTexts.BackupRestoreFinisshedWithErrors, Text, MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
					return;
				}
				// Backup version
				else
				{
					if (m_rbComplete.Checked)
					{
						// A complete restore ignores what the lists hold and queues every group of
						// every company from the file as first loaded (m_initial), after dropping
						// any earlier entries from m_tableSelected.
						m_backup.IsComplete = true;
						m_tableSelected.Clear();
						int noSyste = 0;

						foreach (var kvp in m_initial)
						{
							string companyId;
							// Keys that are not integers get ids counting up from 1 as
							// destination, in the dictionary's enumeration order. Numeric keys
							// keep their own id, and generated ids skip any key already in the
							// file.
							if (!int.TryParse(kvp.Key, out int _))
							{
								do
								{
									companyId = (++noSyste).ToString();
								}
								while (m_initial.ContainsKey(companyId));
							}
							else
							{
								companyId = kvp.Key;
							}

							foreach (var group in kvp.Value)
							{
								var info = BackupRestoreInfo.Create(kvp.Key, companyId, group, null, null);

								m_tableSelected.Add(info);
							}
						}
					}
					else
						m_backup.IsComplete = false;
				}

				//Se inicia un subproceso que restaura los backups.
				Thread restoreOldBackup = new Thread(RestoreBackup);
				restoreOldBackup.Start();

				//Se abre el dialogo de progreso.
				frmBackupProgress.Open(m_backup, false);

				// Setting DialogResult closes the modal dialog while the restore thread keeps
				// running.
				m_instance.DialogResult = DialogResult.OK;
			}
		}
		
		private void m_cmdUndo_Click(object sender, EventArgs e)
		{
			List<DbGroup> tables;

			ClearDataFromSelection();
			m_tableSelected?.Clear();
			m_tableSelection?.Clear();

			if (m_initial != null)
			{
				foreach (var init in m_initial)
				{
					tables = new List<DbGroup>();

					for (int i = 0; i < init.Value.Count; ++i)
					{
						tables.Add(init.Value[i]);
					}

					// m_tableSelection is cleared above, not replaced, so the rebuilt lists go
					// into the same dictionary. When no file has been loaded it is null and
					// nothing is added.
					m_tableSelection?.Add(init.Key, tables);
				}
			}

			m_rbPartial.Checked = true;
			m_rbDestinyCompany.Checked = true;
			m_tmSelected.Rows.Clear();

			m_cmbCompany.SelectedIndex = 0;
			LoadCompanyTables();
		}

		private void m_cmdAdd_Click(object sender, EventArgs e)
		{
			List<DbGroup> list = null;

			if (m_lvSelection.SelectedItems.Length != 0)
			{
				list = GetSelectionTables();
				if (Referencial)
					list = ResolveDependenciesToAdd(list, GetSelectionCompany());

				foreach (var group in list)
				{
					BackupRestoreInfo info = BackupRestoreInfo.Create(GetSelectionCompany(), m_companyDestinationCode, group, null, null);

					m_tableSelected.Add(info);
					DeleteGroupFromSelectionView(group);
					SetSelectedtables(info);
					DeleteGroupFromSelection(GetSelectionCompany(), group);
				}
			}
		}

		private void m_cmdAddAll_Click(object sender, EventArgs e)
		{
			BackupRestoreInfo info;

			if (m_tableSelection.TryGetValue(GetSelectionCompany(), out List<DbGroup> list) && list != null && list.Count != 0)
			{
				foreach (DbGroup group in list)
				{
					info = BackupRestoreInfo.Create(GetSelectionCompany(), m_companyDestinationCode, group, null, null);

					SetSelectedtables(info);
					m_tableSelected.Add(info);
				}
				// Clearing the list in place empties the company's pool entry; m_initial keeps
				// its own copy.
				list.Clear();
				ClearDataFromSelection();
			}
		}

		private void m_cmdRemove_Click(object sender, EventArgs e)
		{
			int row = -1;
			var groups = GetSelectedGroups();

			if (Referencial)
			{
				// The user's selected rows are replaced by their dependents, so the rows that are
				// actually removed come only from ResolveDependenciesToDel.
				groups = ResolveDependenciesToDel(groups);
			}

			for (int i = 0; i < groups.Count; i++)
			{
				// A removed group goes back to its source company's pool, which is created if the
				// company had none left, so it can be added again later.
				if(!m_tableSelection.TryGetValue(groups[i].Source, out List<DbGroup> tables))
				{
					tables = new List<DbGroup>();
					m_tableSelection.Add(groups[i].Source, tables);
				}

				tables.Add(groups[i].Group);

				row = FindSelectedRow(groups[i]);
				if (row != -1)
					DeleteGroupFromSelectedView(row);

				m_tableSelected.Remove(groups[i]);
			}


			// The visible pool is rebuilt only for the company shown in the combo; groups returned
			// to other companies appear when that company is selected.
			if (m_tableSelection.TryGetValue(GetSelectionCompany(), out List<DbGroup> dbGroups))
			{
				m_tmSelection.Rows.Clear();
				SetSelectionTables(dbGroups);
			}
		}

		private void m_cmdRemoveAll_Click(object sender, EventArgs e)
		{
			List<DbGroup> tables = null;

			m_tableSelection.Clear();

			// Fresh list copies are made so that later edits to the selection do not reach
			// m_initial. This requires a .bak file to be loaded, since m_initial is set only
			// there.
			m_tableSelection = new Dictionary<string, List<DbGroup>>();
			foreach (var init in m_initial)
			{
				tables = new List<DbGroup>();

				for (int i = 0; i < init.Value.Count; ++i)
				{
					tables.Add(init.Value[i]);
				}

				m_tableSelection.Add(init.Key, tables);
			}

			m_tableSelected.Clear();
			m_tmSelected.Rows.Clear();

			m_tableSelection.TryGetValue(GetSelectionCompany(), out tables);
			SetSelectionTables(tables);
		}

		private void m_backup_BackupProgressFatalError(object sender, BackupFailedEventArgs e)
		{
			MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		#endregion
	}
}
