using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DrasaNix;
using Xunit;

namespace Tests.ZallaTec
{
    /// <summary>
    /// Windows laid out by their .resx, opened from the main window's menu items as the menus open
    /// them: each opens, each of its fields (on every tab) has a size and is not covered by
    /// another control in front of it, and each of its tables' columns has a header text.
    /// </summary>
    [Collection("BD.IDB")]
    public class WindowLayoutTests : CompanyWindowTest
    {
        [Theory]
        [InlineData("m_mnuWorkday")]
        [InlineData("m_mnuSettingsBreaks")]
        [InlineData("m_mnuAccrualBalanceTransfer")]
        [InlineData("m_mnuPayrollManagement")]
        [InlineData("attendancePhotosToolStripMenuItem")]
        [InlineData("mnuPayroll")]
        [InlineData("m_mnuProfiles")]
        public void TheWindowOpensWithEveryFieldShown(string menuItem)
        {
            var hidden = new List<string>();
            Form window = OpenFromMenu(menuItem);
            foreach (TabControl tabs in All(window).OfType<TabControl>().ToList())
                for (int i = 0; i < tabs.TabCount; i++)
                {
                    tabs.SelectedIndex = i;
                    Settle();
                    hidden.AddRange(HiddenFields(window));
                }
            hidden.AddRange(HiddenFields(window));
            var blank = BlankHeaders(window).ToList();
            window.Close();

            Assert.Empty(m_messages);
            Assert.Empty(hidden.Distinct());
            Assert.Empty(blank);
        }

        /// <summary>
        /// Last year's unused balance of an accrual is carried into the next year: the employee's
        /// balance row for that year holds it once the transfer is accepted.
        /// </summary>
        [Fact]
        public void AnAccrualBalanceIsTransferredToTheNextYear()
        {
            int year = DateTime.Now.Year;
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, Activo) VALUES ('000000001', 'Ann', 'Smith', 1)");
            Sql("INSERT INTO ACUMULADORES" + m_company + " (Codigo, Descripcion) VALUES ('0001', 'Holidays')");
            Sql("INSERT INTO PERFILES_SALDOS" + m_company + " (IdPerfil, Publico, IdAcumulador, VecesPermitidas, TiempoPermitido, Periodo, Anho) VALUES ('000000001', 0, '0001', 3, 600, "
                + (int)global::Utils.Period.Year + ", '" + year + "')");

            Form form = OpenFromMenu("m_mnuAccrualBalanceTransfer");
            try
            {
                Field<LiteButton>(form, "m_cmdRefresh").PerformClick();
                Field<RadioButton>(form, "m_rbUnlimitedTimeTransfer").Checked = true;
                Field<RadioButton>(form, "m_rbUnlimitedOcurrencesTransfer").Checked = true;
                Field<LiteButton>(form, "m_cmdTransfer").PerformClick();
                WithMessagesAnswered(() => Field<LiteButton>(form, "m_cmdAccept").PerformClick());

                Assert.Empty(m_messages);
                Assert.Equal(1L, Count("SELECT COUNT(*) FROM PERFILES_SALDOS" + m_company + " WHERE IdPerfil = '000000001' AND IdAcumulador = '0001' AND Publico = 0 AND Anho = '"
                    + (year + 1) + "' AND TiempoPermitido = 600 AND VecesPermitidas = 3"));
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// Punches > Attendance photos: the selected photo is deleted from FICHAJES_FOTOS, the other
        /// one stays and is the only one listed on reopening.
        /// </summary>
        [Fact]
        public void ASelectedAttendancePhotoIsDeleted()
        {
            string today = DateTime.Today.ToString("yyyyMMdd");
            string photo;
            using (var image = new System.Drawing.Bitmap(4, 3))
            using (var stream = new System.IO.MemoryStream())
            {
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                photo = Convert.ToBase64String(stream.ToArray());
            }
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, Activo) VALUES ('000000001', 'Ann', 'Smith', 1)");
            Sql("INSERT INTO EMPLEADOS_ALTABAJA" + m_company + " (IdEmpleado, Fecha) VALUES ('000000001', '20200101')");
            Sql("INSERT INTO FICHAJES_FOTOS" + m_company + " (IdFoto, IdEmpleado, FechaOriginal, HoraOriginal, Foto, AuthenticationFailed) VALUES ('1', '000000001', '"
                + today + "', '080000', '" + photo + "', 0), ('2', '000000001', '" + today + "', '123000', '" + photo + "', 0)");

            Form form = OpenFromMenu("attendancePhotosToolStripMenuItem");
            var list = Field<ListView>(form, "m_lvPhotos");
            Field<LiteButton>(form, "m_cmdRefresh").PerformClick();
            Assert.Equal(2, list.Items.Count);
            list.Items[0].Selected = true;
            WithMessagesAnswered(() => Field<LiteButton>(form, "m_cmdDeleteSelected").PerformClick());
            form.Close();

            Assert.Equal(new[] { "Delete selected photos?" }, m_messages);
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM FICHAJES_FOTOS" + m_company + " WHERE HoraOriginal = '080000'"));
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM FICHAJES_FOTOS" + m_company + " WHERE HoraOriginal = '123000'"));
            form = OpenFromMenu("attendancePhotosToolStripMenuItem");
            Field<LiteButton>(form, "m_cmdRefresh").PerformClick();
            Assert.Equal(new[] { "12:30:00" }, Field<ListView>(form, "m_lvPhotos").Items.Cast<ListViewItem>().Select(i => i.Text));
            form.Close();
        }

        /// <summary>
        /// Staff > Calendars shows the legend of the company's day types: each colour and name at a
        /// place of its own inside the legend.
        /// </summary>
        [Fact]
        public void TheCalendarsWindowShowsItsDayTypesLegend()
        {
            Form window = OpenFromMenu("m_mnuCalendars");
            Control legend = Field<Control>(window, "cdkLegend");
            var keys = All(legend).OfType<Label>().Where(l => l.Visible).ToList();
            var bounds = keys.Select(l => legend.RectangleToClient(l.RectangleToScreen(l.ClientRectangle))).ToList();
            window.Close();

            Assert.Empty(m_messages);
            Assert.Contains(keys, l => l.Text == "Holiday");
            Assert.Contains(keys, l => l.Text == "Working day 1");
            Assert.All(bounds, b => Assert.True(new System.Drawing.Rectangle(System.Drawing.Point.Empty, legend.Size).Contains(b), b.ToString()));
            Assert.All(bounds, a => Assert.Single(bounds, b => b.IntersectsWith(a)));
        }

        /// <summary>
        /// Staff > Profiles maximized keeps its Data group's height: the settings tabs stay
        /// uncovered, and a click on a tab's header reaches them and switches the tab.
        /// </summary>
        [Fact]
        public void TheMaximizedProfilesWindowShowsItsSettingsTabs()
        {
            Form window = OpenFromMenu("m_mnuProfiles");
            window.WindowState = FormWindowState.Maximized;
            Settle();
            var tabs = Field<TabControl>(Field<Control>(window, "m_profileSettingsControl"), "m_tabs");
            var header = tabs.GetTabRect(2);
            var point = new System.Drawing.Point(header.X + header.Width / 2, header.Y + header.Height / 2);
            var reached = window.GetChildAtPoint(window.PointToClient(tabs.PointToScreen(point)));
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(tabs, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
            var hidden = HiddenFields(window).ToList();
            int selected = tabs.SelectedIndex;
            window.Close();

            Assert.Empty(m_messages);
            Assert.Empty(hidden);
            Assert.Equal("m_profileSettingsControl", reached?.Name);
            Assert.Equal(2, selected);
        }

        /// <summary>Staff > Workdays, Variants tab: every column of the variants table fits inside it.</summary>
        [Fact]
        public void TheWorkdaysVariantsColumnsFitTheirTable()
        {
            Form window = OpenFromMenu("m_mnuWorkday");
            var table = Field<LiteTable>(window, "m_lvVariants");
            int columns = table.ColumnModel.Columns.Where(c => c.Visible).Sum(c => c.Width);
            int room = table.HeaderRectangle.Width;
            window.Close();

            Assert.Empty(m_messages);
            Assert.True(columns <= room, columns + " px of columns in " + room);
        }

        /// <summary>Clicks the main window's menu item and gives back the window it opened, shown.</summary>
        private Form OpenFromMenu(string menuItem)
        {
            // The menus open their windows in the main window, which shows them once it is shown;
            // what its own start opens and reports (no company is chosen on it) is not the window's.
            WithMessagesAnswered(() =>
            {
                m_main.Show();
                Settle();
            });
            foreach (Form child in m_main.MdiChildren)
                child.Dispose();
            m_messages.Clear();

            WithMessagesAnswered(() =>
            {
                Field<ToolStripMenuItem>(m_main, menuItem).PerformClick();
                Settle();
            });
            Form window = m_main.MdiChildren.SingleOrDefault();
            Assert.True(window != null && window.Visible, menuItem + " opened no window");
            return window;
        }

        private static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// The shown columns of the window's tables (on every tab) whose header has no text; a
        /// button or image column's header may stay blank.
        /// </summary>
        internal static IEnumerable<string> BlankHeaders(Form form) =>
            All(form).OfType<XPTable.Models.Table>().Where(t => t.ColumnModel != null)
                .SelectMany(t => t.ColumnModel.Columns.Select((c, i) => new { Table = t.Name, Column = c, Index = i }))
                .Where(x => x.Column.Visible && string.IsNullOrEmpty(x.Column.Text) && !(x.Column is XPTable.Models.ButtonColumn) && !(x.Column is XPTable.Models.ImageColumn))
                .Select(x => form.Name + "." + x.Table + " column " + x.Index + " has no header");

        /// <summary>The shown fields of no size, or covered by a shown control in front of them.</summary>
        internal static IEnumerable<string> HiddenFields(Form form)
        {
            foreach (Control control in All(form).Where(c => c.Visible && c.Name != string.Empty))
            {
                if (control.Width == 0 || control.Height == 0)
                    yield return form.Name + "." + control.Name + " has no size";
                Control parent = control.Parent;
                for (int i = 0; i < parent.Controls.GetChildIndex(control); i++)
                {
                    Control front = parent.Controls[i];
                    if (front.Visible && front.Name != string.Empty && front.Bounds.IntersectsWith(control.Bounds))
                        yield return form.Name + "." + control.Name + " " + control.Bounds + " is under " + front.Name + " " + front.Bounds;
                }
            }
        }
    }
}
