/*
 * Lets a user pick an employee and a date range, load that employee's stored photos from a
 * company-specific table, view them grouped by day, and delete some or all of them. Refresh reads
 * rows through GetPhotosFromDB into m_photos, then ClearPhotos empties the list view and its image
 * list, and LoadPhotos rebuilds both from m_photos. m_photos and m_lvPhotos.Items are kept at
 * matching positions. Both delete paths rely on that match and remove a photo from both only after
 * its database delete succeeds. Photo carries each loaded image with its timestamp and employee
 * id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ZallaTec.Idioma;
using TelneBex;
using TelneBex.Forms;
using BD;

using ExtensionMethods;
using NorreTra;
using static ZallaTec.Privileges;
using LiteControls.Forms;
using Shared.Common;
using ZallaTec;
using ZallaTec.Properties;

namespace ZallaTec.Formularios
{
    /// <summary>
    /// The constructor is private, so the form is only reached through the static Open overloads
    /// and GetInstance. These reuse one shared instance until ClearInstance drops it.
    /// </summary>
    public class frmPhotoManagement : EnterpriseTemplate
    {
        /// <summary>
        /// Stays null until the first successful Refresh. Entry i is the photo shown by
        /// m_lvPhotos.Items[i], and the selection and delete methods index it through that
        /// position.
        /// </summary>
        private List<Photo> m_photos;
        private static frmPhotoManagement m_instance = null;

        /// <summary>
        /// Shows the shared instance as a modal dialog, blocking until it closes.
        /// </summary>
        public static void Open()
        {
            GetInstance().ShowDialog();
        }

        /// <summary>
        /// Shows the shared instance as a non-modal MDI child of parent. Resetting WindowState
        /// first restores a minimized form, and Activate brings an already open form to the front.
        /// </summary>
        public static void Open(Form parent)
        {
            GetInstance().WindowState = FormWindowState.Normal;
            GetInstance().MdiParent = parent;
            GetInstance().Show();
            GetInstance().Activate();
        }

        /// <summary>
        /// One shared form instance; ClearInstance resets it so the next call builds a new form.
        /// </summary>
        public static frmPhotoManagement GetInstance()
        {
            if (m_instance == null) m_instance = new frmPhotoManagement();

            return m_instance;
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        private frmPhotoManagement()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null passes
        /// through unchanged.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the flag from GetHiredEmployeeComboItems unchanged on both exits. Any previous
        /// items are cleared first, so calling it again does not duplicate entries.
        /// </summary>
        private bool LoadEmployees()
        {
            bool comboDenied;
            DrasaNix.ImageComboItem[] items;
            comboDenied = ComboManager.GetHiredEmployeeComboItems(out items);

            this.m_cmbEmployee.Clear();
            this.m_cmbEmployee.AddRange(items);
            // An extra entry with an empty key is appended after the employees, which makes the
            // query look up photos stored with an empty IdEmpleado.
            DrasaNix.ImageComboItem all = new DrasaNix.ImageComboItem(Miscelanea.AuthenticationFailedPhotos, String.Empty);

            this.m_cmbEmployee.AddItem(all);

            // The extra entry is always added just above, so the count is at least one here and a
            // selection is always made.
            if (this.m_cmbEmployee.ItemCount > 0)
            {
                // Users who may only see themselves get their own employee selected and the combo
                // locked.
                if (ComboManager.CanOnlySeeMyself)
                {
                    this.m_cmbEmployee.SelectItem(ActivePrivileges.EmployeeCode);
                    this.m_cmbEmployee.Enabled = false;

                    return comboDenied;
                }

                // Picks the first employee, or the extra empty-key entry when no employees were
                // returned.
                this.m_cmbEmployee.SelectedIndex = 0;    
            }

            return comboDenied;
        }

        /// <summary>
        /// Delete-all is disabled here and enabled again by LoadPhotos only when photos exist. A
        /// refresh that finds nothing therefore leaves it off.
        /// </summary>
        private void ClearPhotos()
        {
            this.m_lvPhotos.Clear();
            this.m_ilPhotos.Images.Clear();

            this.m_cmdDelete.Enabled = false;

            this.m_lvPhotos.SelectedIndices.Clear();
            this.m_lvPhotos.SelectedItems.Clear();
        }

        /// <summary>
        /// Needs m_photos to be non-null and ClearPhotos to have run first. Otherwise new groups
        /// and images pile onto the old ones and the running index no longer matches m_ilPhotos.
        /// </summary>
        private void LoadPhotos()
        {
            int index = 0;

            // Delete-all is enabled only when there is at least one photo to delete.
            this.m_cmdDelete.Enabled = m_photos.Count != 0;

            if (m_photos.Count != 0)
            {
                ListViewItem lvi;
                ListViewGroup lvGroup;

                // The first group is created before the loop so the header comparison below always
                // has a last group to read. The first photo then joins it without opening a second
                // one.
                lvGroup = new ListViewGroup(m_photos[0].Date.Date.ToShortDateString());
                lvGroup.HeaderAlignment = HorizontalAlignment.Center;
                this.m_lvPhotos.Groups.Add(lvGroup);

                foreach (Photo p in m_photos)
                {
                    // Groups are opened whenever the short date differs from the last group's
                    // header, so photos are expected in date order, which the query's ORDER BY
                    // provides.
                    if (p.Date.Date.ToShortDateString() != this.m_lvPhotos.Groups[this.m_lvPhotos.Groups.Count - 1].Header)
                    {
                        lvGroup = new ListViewGroup(p.Date.Date.ToShortDateString());
                        lvGroup.HeaderAlignment = HorizontalAlignment.Center;
                        this.m_lvPhotos.Groups.Add(lvGroup);
                    }

                    // m_ilPhotos is emptied by ClearPhotos first, so ImageIndex restarts at zero
                    // on each load.
                    this.m_ilPhotos.Images.Add(p.PhotoImage);

                    lvi = new ListViewItem();
                    // Each image is added to m_ilPhotos in the same order as its item, so the
                    // running index matches the image's position in the list.
                    lvi.ImageIndex = index;
                    // The item shows only the time of day, because the date is already the group
                    // header. A photo at 08:15:30 appears as "08:15:30" under its day's group.
                    lvi.Text = (lvi.ToolTipText = p.Date.TimeOfDay.ToString());
                    lvi.Group = lvGroup;

                    this.m_lvPhotos.Items.Add(lvi);

                    index++;
                }
            }
        }

        /// <summary>
        /// Both bounds apply to FechaOriginal and are inclusive. An empty employeeId selects only
        /// rows stored with an empty IdEmpleado. A database error is thrown as an Exception after
        /// the rows are read, so the caller never gets a partial list.
        /// </summary>
        public List<Photo> GetPhotosFromDB(DateTime ini, DateTime end, string employeeId, string companyId)
        {
            List<Photo> returnPhotos;
            IDB db;
            DateTime date;
            TimeSpan time;
            System.Drawing.Image image;

            returnPhotos = new List<Photo>();
            // The table name is built by appending the company id to FICHAJES_FOTOS; only
            // employeeId has its quotes doubled.
            db = IDB.Create("SELECT * FROM FICHAJES_FOTOS" + companyId + " WHERE IdEmpleado='" + EscapeSqlValue(employeeId) + 
                "' AND FechaOriginal>='" + ini.ToDatabaseString() +
                "' AND FechaOriginal<='" + end.ToDatabaseString() + "' ORDER BY FechaOriginal, HoraOriginal ASC");

            while (db.Read())
            {
                // Date and time come from separate text columns and are merged into one DateTime
                // for each Photo.
                date = db.GetString("FechaOriginal").ToDate();
                time = db.GetString("HoraOriginal").ToTimeSpan();

                // Rows without an image are skipped, so the returned list can hold fewer photos
                // than the query matched.
                image = db.GetFoto("Foto")?.SetTo43Ratio();

                // Each Photo keeps the employee id from the query, and the delete later uses it to
                // match the row.
                if (image != null) returnPhotos.Add(new Photo(Utils.Conversor.MergeDateTime(date, time), image, employeeId));
            }

            db.CloseReader();

            // The reader is closed first so an error is raised only after the connection has been
            // released from reading.
            if (db.HasErrors) throw new Exception(IDB.Err.Description);

            return returnPhotos;
        }

        /// <summary>
        /// Returns the result of IDB.Delete. It uses DrasaNix.Template.companyId for the table
        /// suffix, the same value Refresh passes to GetPhotosFromDB, so the delete hits the table
        /// the photo was read from.
        /// </summary>
        public bool DeletePhotoFromDB(Photo photo)
        {
            // A row is matched by employee, original date and original time to the second; two
            // photos sharing those values would both match this WHERE.
            string where = "IdEmpleado='" + EscapeSqlValue(photo.EmployeeId) +
                "' AND FechaOriginal='" + photo.Date.Date.ToDatabaseString() +
                "' AND HoraOriginal='" + photo.Date.TimeOfDay.ToDatabaseString(ExtensionMethods.TimeStringFormat.hh_mm_ss) + 
                "'";
            return IDB.Delete("FICHAJES_FOTOS" + DrasaNix.Template.companyId, where);
        }

        private void ShowSelectedPhoto()
        {
            // Callers check that exactly one item is selected, since only the first selected index
            // is used.
            frmPhoto.GetInstance(m_photos[this.m_lvPhotos.SelectedIndices[0]].PhotoImage).ShowDialog();
        }

        /// <summary>
        /// Removed items leave their images in m_ilPhotos. The remaining items keep their original
        /// ImageIndex and so still show the right picture until the next Refresh rebuilds both.
        /// </summary>
        private void DeleteSelectedPhotos()
        {
            if (MessageBox.Show("Delete selected photos?", "delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                int deleted = 0;
                int position;
                bool deleteError = false;

                // Item indices are read from the list before any removal; once rows are removed,
                // each remaining selected index is shifted down by the number already deleted so
                // it still points at the same photo in both m_photos and the list view.
                foreach (int p in this.m_lvPhotos.SelectedIndices)
                {
                    // Example: selected indices 2 and 5. After row 2 goes, the photo that was at 5
                    // now sits at 4, so position = 5 - 1.
                    position = p - deleted;

                    // m_photos and m_lvPhotos.Items share positions, so a row is removed from both
                    // only when its database delete succeeds; a failed row stays in both and the
                    // loop goes on.
                    if (this.DeletePhotoFromDB(m_photos[position]))
                    {
                        m_photos.RemoveAt(position);
                        this.m_lvPhotos.Items.RemoveAt(position);
                        deleted++;
                    }
                    else deleteError = true;
                }

                // A single message is shown however many deletes failed, with the error
                // description from IDB.Err.
                if (deleteError) MessageBox.Show(IDB.Err.Description, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Reads each item's current Index as its position, so the photo in m_photos is found at
        /// the same place as the item in the list.
        /// </summary>
        private void DeleteAllPhotos()
        {
            if (MessageBox.Show("Delete selected photos?", "delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                int position;
                bool deleteError = false;

                foreach (ListViewItem p in this.m_lvPhotos.Items)
                {
                    position = p.Index;

                    if (this.DeletePhotoFromDB(m_photos[position]))
                    {
                        m_photos.RemoveAt(position);
                        this.m_lvPhotos.Items.RemoveAt(position);
                    }
                    else deleteError = true;
                }

                if (deleteError) MessageBox.Show(IDB.Err.Description, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Only prepares the filters. No photos are loaded until the user presses Refresh.
        /// </summary>
        private void frmPhotoManagement_LoadComplete(object sender, EventArgs e)
        {
            // Both ends of the range start at today, so the first refresh shows only today's
            // photos.
            DateTime now = DateTime.Today;
            this.m_cmbDateFrom.Value = now;
            this.m_cmbDateTo.Value = now;

            LoadEmployees();
        }

        /// <summary>
        /// Passes the combo's selected key as the employee id. With the extra entry selected, that
        /// key is empty.
        /// </summary>
        private void m_cmdRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Photos are read before the list is cleared, so when the query throws, the old
                // photos stay on screen and the error is shown.
                this.m_photos = GetPhotosFromDB(this.m_cmbDateFrom.Value, this.m_cmbDateTo.Value, this.m_cmbEmployee.SelectedKey, DrasaNix.Template.companyId);
                this.ClearPhotos();
                this.LoadPhotos();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void m_lvPhotos_DoubleClick(object sender, EventArgs e)
        {
            // The enlarged view opens only for a single selection.
            if (this.m_lvPhotos.SelectedIndices.Count == 1) ShowSelectedPhoto();
        }

        /// <summary>
        /// Keeps the delete-selected button in step with the current selection. A refresh with an
        /// empty result leaves nothing selected.
        /// </summary>
        private void m_lvPhotos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete-selected is enabled only while something is selected.
            this.m_cmdDeleteSelected.Enabled = this.m_lvPhotos.SelectedItems.Count != 0;
        }

        /// <summary>
        /// Enter opens the enlarged view only for a single selection. Delete goes through
        /// DeleteSelectedPhotos and its confirmation, like the delete-selected button.
        /// </summary>
        private void m_lvPhotos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && this.m_lvPhotos.SelectedItems.Count == 1) ShowSelectedPhoto();
            else if (e.KeyCode == Keys.Delete) DeleteSelectedPhotos();
        }

        private void m_cmdDeleteSelected_Click(object sender, EventArgs e)
        {
            DeleteSelectedPhotos();
        }

        /// <summary>
        /// Runs DeleteAllPhotos, which has its own confirmation prompt.
        /// </summary>
        private void m_cmdDelete_Click(object sender, EventArgs e)
        {
            DeleteAllPhotos();
        }

        #region Controles

        private XPTable.Models.ImageColumn imageColumn1;
        private XPTable.Models.ImageColumn imageColumn2;
        private XPTable.Models.ImageColumn imageColumn3;
        private XPTable.Models.ImageColumn imageColumn4;
        private XPTable.Models.ImageColumn imageColumn5;
        private DrasaNix.LiteGroup gbSeleccion;
        private System.Windows.Forms.Label m_lblDateFrom;
        private System.Windows.Forms.Label m_lblEmployee;
        private System.Windows.Forms.Label m_lblDateTo;
        private ComboPlusSearchButton m_cmbEmployee;
        private DrasaNix.LiteButton m_cmdDelete;
        private DrasaNix.LiteButton m_cmdRefresh;
        private DrasaNix.LiteDateTimePicker m_cmbDateTo;
        private DrasaNix.LiteDateTimePicker m_cmbDateFrom;
        /// <summary>
        /// Shows m_ilPhotos as its LargeImageList, so each item's ImageIndex points into that image
        /// list.
        /// </summary>
        private System.Windows.Forms.ListView m_lvPhotos;
        private System.Windows.Forms.ImageList m_ilPhotos;
        private System.ComponentModel.IContainer components;
        private DrasaNix.LiteButton m_cmdDeleteSelected;

        #region InitializeComponent
        /// <summary>
        /// Besides layout, this wires the Refresh, delete and list view handlers and the
        /// LoadComplete handler. Until it runs, none of the handlers above fire.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhotoManagement));
            this.imageColumn1 = new XPTable.Models.ImageColumn();
            this.imageColumn2 = new XPTable.Models.ImageColumn();
            this.imageColumn3 = new XPTable.Models.ImageColumn();
            this.imageColumn4 = new XPTable.Models.ImageColumn();
            this.imageColumn5 = new XPTable.Models.ImageColumn();
            this.gbSeleccion = new DrasaNix.LiteGroup();
            this.m_cmdDeleteSelected = new DrasaNix.LiteButton();
            this.m_cmbEmployee = new TelneBex.Forms.ComboPlusSearchButton();
            this.m_cmdDelete = new DrasaNix.LiteButton();
            this.m_cmdRefresh = new DrasaNix.LiteButton();
            this.m_cmbDateTo = new DrasaNix.LiteDateTimePicker();
            this.m_cmbDateFrom = new DrasaNix.LiteDateTimePicker();
            this.m_lblDateTo = new System.Windows.Forms.Label();
            this.m_lblDateFrom = new System.Windows.Forms.Label();
            this.m_lblEmployee = new System.Windows.Forms.Label();
            this.m_lvPhotos = new System.Windows.Forms.ListView();
            this.m_ilPhotos = new System.Windows.Forms.ImageList(this.components);
            this.gbSeleccion.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageColumn1
            // 
            this.imageColumn1.CanChangeVisibility = false;
            this.imageColumn1.MaximumWidth = 1024;
            this.imageColumn1.MinimumWidth = 16;
            resources.ApplyResources(this.imageColumn1, "imageColumn1");
            // 
            // imageColumn2
            // 
            this.imageColumn2.CanChangeVisibility = false;
            this.imageColumn2.MaximumWidth = 1024;
            this.imageColumn2.MinimumWidth = 16;
            resources.ApplyResources(this.imageColumn2, "imageColumn2");
            // 
            // imageColumn3
            // 
            this.imageColumn3.CanChangeVisibility = false;
            this.imageColumn3.MaximumWidth = 1024;
            this.imageColumn3.MinimumWidth = 16;
            resources.ApplyResources(this.imageColumn3, "imageColumn3");
            // 
            // imageColumn4
            // 
            this.imageColumn4.CanChangeVisibility = false;
            this.imageColumn4.MaximumWidth = 1024;
            this.imageColumn4.MinimumWidth = 16;
            resources.ApplyResources(this.imageColumn4, "imageColumn4");
            // 
            // imageColumn5
            // 
            this.imageColumn5.CanChangeVisibility = false;
            this.imageColumn5.MaximumWidth = 1024;
            this.imageColumn5.MinimumWidth = 16;
            resources.ApplyResources(this.imageColumn5, "imageColumn5");
            // 
            // gbSeleccion
            // 
            resources.ApplyResources(this.gbSeleccion, "gbSeleccion");
            this.gbSeleccion.BackColor = System.Drawing.Color.Transparent;
            this.gbSeleccion.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbSeleccion.BackgroundTexture")));
            this.gbSeleccion.Controls.Add(this.m_cmdDeleteSelected);
            this.gbSeleccion.Controls.Add(this.m_cmbEmployee);
            this.gbSeleccion.Controls.Add(this.m_cmdDelete);
            this.gbSeleccion.Controls.Add(this.m_cmdRefresh);
            this.gbSeleccion.Controls.Add(this.m_cmbDateTo);
            this.gbSeleccion.Controls.Add(this.m_cmbDateFrom);
            this.gbSeleccion.Controls.Add(this.m_lblDateTo);
            this.gbSeleccion.Controls.Add(this.m_lblDateFrom);
            this.gbSeleccion.Controls.Add(this.m_lblEmployee);
            this.gbSeleccion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbSeleccion.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.gbSeleccion.HeaderSize = 20;
            this.gbSeleccion.Icon = null;
            this.gbSeleccion.InvalidateStyles = false;
            this.gbSeleccion.Name = "gbSeleccion";
            this.gbSeleccion.StyleDisabled.Body.Angle = 90;
            this.gbSeleccion.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbSeleccion.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical_2_Colors;
            this.gbSeleccion.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbSeleccion.StyleDisabled.BorderWidth = 0;
            this.gbSeleccion.StyleDisabled.Header.Angle = 90;
            this.gbSeleccion.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbSeleccion.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical_2_Colors;
            this.gbSeleccion.StyleDisabled.ShowSeparator = false;
            this.gbSeleccion.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbSeleccion.StyleNormal.Body.Angle = 90;
            this.gbSeleccion.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbSeleccion.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical_2_Colors;
            this.gbSeleccion.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbSeleccion.StyleNormal.BorderWidth = 0;
            this.gbSeleccion.StyleNormal.Header.Angle = 90;
            this.gbSeleccion.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbSeleccion.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical_2_Colors;
            this.gbSeleccion.StyleNormal.ShowSeparator = false;
            this.gbSeleccion.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbSeleccion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmdDeleteSelected
            // 
            resources.ApplyResources(this.m_cmdDeleteSelected, "m_cmdDeleteSelected");
            this.m_cmdDeleteSelected.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDeleteSelected.BackgroundTexture")));
            this.m_cmdDeleteSelected.Corners.BottomLeft = 3;
            this.m_cmdDeleteSelected.Corners.BottomRight = 3;
            this.m_cmdDeleteSelected.Corners.TopLeft = 3;
            this.m_cmdDeleteSelected.Corners.TopRight = 3;
            this.m_cmdDeleteSelected.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDeleteSelected.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDeleteSelected.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDeleteSelected.DropDownVisible = false;
            this.m_cmdDeleteSelected.Icon = Resources.can;
            this.m_cmdDeleteSelected.InvalidateStyles = false;
            this.m_cmdDeleteSelected.Name = "m_cmdDeleteSelected";
            this.m_cmdDeleteSelected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdDeleteSelected.Click += new System.EventHandler(this.m_cmdDeleteSelected_Click);
            // 
            // m_cmbEmployee
            // 
            resources.ApplyResources(this.m_cmbEmployee, "m_cmbEmployee");
            this.m_cmbEmployee.DbField = null;
            this.m_cmbEmployee.IsDbNullable = false;
            this.m_cmbEmployee.Name = "m_cmbEmployee";
            // 
            // m_cmdDelete
            // 
            resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
            this.m_cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.BackgroundTexture")));
            this.m_cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDelete.DropDownVisible = false;
            this.m_cmdDelete.Icon = Resources.can;
            this.m_cmdDelete.InvalidateStyles = false;
            this.m_cmdDelete.Name = "m_cmdDelete";
            this.m_cmdDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdDelete.Click += new System.EventHandler(this.m_cmdDelete_Click);
            // 
            // m_cmdRefresh
            // 
            resources.ApplyResources(this.m_cmdRefresh, "m_cmdRefresh");
            this.m_cmdRefresh.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdRefresh.BackgroundTexture")));
            this.m_cmdRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdRefresh.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdRefresh.DropDownVisible = false;
            this.m_cmdRefresh.Icon = Resources.Find16;
            this.m_cmdRefresh.InvalidateStyles = false;
            this.m_cmdRefresh.Name = "m_cmdRefresh";
            this.m_cmdRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdRefresh.Click += new System.EventHandler(this.m_cmdRefresh_Click);
            // 
            // m_cmbDateTo
            // 
            resources.ApplyResources(this.m_cmbDateTo, "m_cmbDateTo");
            this.m_cmbDateTo.ApplyEnterpriseStyle = true;
            this.m_cmbDateTo.DbField = null;
            this.m_cmbDateTo.DroppedDown = false;
            this.m_cmbDateTo.InvalidateStyles = false;
            this.m_cmbDateTo.IsDbNullable = false;
            this.m_cmbDateTo.IsNull = false;
            this.m_cmbDateTo.IsNullable = false;
            this.m_cmbDateTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateTo.Name = "m_cmbDateTo";
            this.m_cmbDateTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleDisabled")));
            this.m_cmbDateTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleFocused")));
            this.m_cmbDateTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateTo.StyleNormal")));
            this.m_cmbDateTo.Value = new System.DateTime(2007, 10, 29, 0, 0, 0, 0);
            this.m_cmbDateTo.YearDisplayMethod = DrasaNix.YearDisplayMode.YYYY;
            // 
            // m_cmbDateFrom
            // 
            resources.ApplyResources(this.m_cmbDateFrom, "m_cmbDateFrom");
            this.m_cmbDateFrom.ApplyEnterpriseStyle = true;
            this.m_cmbDateFrom.DbField = null;
            this.m_cmbDateFrom.DroppedDown = false;
            this.m_cmbDateFrom.InvalidateStyles = false;
            this.m_cmbDateFrom.IsDbNullable = false;
            this.m_cmbDateFrom.IsNull = false;
            this.m_cmbDateFrom.IsNullable = false;
            this.m_cmbDateFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateFrom.Name = "m_cmbDateFrom";
            this.m_cmbDateFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleDisabled")));
            this.m_cmbDateFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleFocused")));
            this.m_cmbDateFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmbDateFrom.StyleNormal")));
            this.m_cmbDateFrom.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateFrom.YearDisplayMethod = DrasaNix.YearDisplayMode.YYYY;
            // 
            // m_lblDateTo
            // 
            resources.ApplyResources(this.m_lblDateTo, "m_lblDateTo");
            this.m_lblDateTo.Name = "m_lblDateTo";
            // 
            // m_lblDateFrom
            // 
            resources.ApplyResources(this.m_lblDateFrom, "m_lblDateFrom");
            this.m_lblDateFrom.Name = "m_lblDateFrom";
            // 
            // m_lblEmployee
            // 
            resources.ApplyResources(this.m_lblEmployee, "m_lblEmployee");
            this.m_lblEmployee.Name = "m_lblEmployee";
            // 
            // m_lvPhotos
            // 
            resources.ApplyResources(this.m_lvPhotos, "m_lvPhotos");
            this.m_lvPhotos.BackColor = System.Drawing.SystemColors.Control;
            this.m_lvPhotos.LargeImageList = this.m_ilPhotos;
            this.m_lvPhotos.Name = "m_lvPhotos";
            this.m_lvPhotos.UseCompatibleStateImageBehavior = false;
            this.m_lvPhotos.SelectedIndexChanged += new System.EventHandler(this.m_lvPhotos_SelectedIndexChanged);
            this.m_lvPhotos.DoubleClick += new System.EventHandler(this.m_lvPhotos_DoubleClick);
            this.m_lvPhotos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvPhotos_KeyDown);
            // 
            // m_ilPhotos
            // 
            this.m_ilPhotos.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.m_ilPhotos, "m_ilPhotos");
            this.m_ilPhotos.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // frmPhotoManagement
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.m_lvPhotos);
            this.Controls.Add(this.gbSeleccion);
            this.Name = "frmPhotoManagement";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmPhotoManagement_LoadComplete);
            this.gbSeleccion.ResumeLayout(false);
            this.gbSeleccion.PerformLayout();
            this.ResumeLayout(false);

            
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Holds one loaded photo with the date and time it was taken and the employee it belongs to;
    /// values are fixed at construction.
    /// </summary>
    public class Photo
    {
        /// <summary>
        /// m_date holds both day and time. The form groups photos by m_date.Date and labels them
        /// with TimeOfDay, and the delete splits it back into the two columns.
        /// </summary>
        private DateTime m_date;
        private System.Drawing.Image m_image;
        private String m_employeeId;

        /// <summary>
        /// Stores the values exactly as passed; nothing is checked or copied here.
        /// </summary>
        public Photo(DateTime date, System.Drawing.Image image, String employeeId)
        {
            this.m_date = date;
            this.m_image = image;
            this.m_employeeId = employeeId;
        }

        public DateTime Date { get { return this.m_date; } }

        public System.Drawing.Image PhotoImage { get { return this.m_image; } }

        /// <summary>
        /// Holds the employee id used in the query that loaded the photo, which the delete then
        /// puts in its WHERE.
        /// </summary>
        public String EmployeeId { get { return this.m_employeeId; } }
    }
}
