using System.Windows.Forms;
using DrasaNix;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>The day types window (frmDayTypes), as the main window's Settings menu item opens it.</summary>
    [Collection("BD.IDB")]
    public class DayTypeFormTests : CompanyWindowTest
    {
        private frmDayTypes Open(MenuHost host)
        {
            WithMessagesAnswered(() => { Field<ToolStripMenuItem>(m_main, "m_mnuSettingsDayTypes").PerformClick(); Settle(); });
            frmDayTypes form = null;
            WithMessagesAnswered(() => { form = host.Take(frmDayTypes.GetInstance()); Settle(); });
            return form;
        }

        private void Enter(frmDayTypes form, string code)
        {
            Field<LiteTextBox>(form, "m_txtCode").Text = code;
            WithMessagesAnswered(() => Raise(form, "m_txtCode_Leave"));
        }

        /// <summary>
        /// A new day type is saved to TIPO_DIA with the kind of day chosen (Laborable: 2 for a
        /// conditional day, the number the calendars read).
        /// </summary>
        [Fact]
        public void ANewDayTypeIsSavedWithItsKindOfDay()
        {
            using (var host = new MenuHost())
            {
                var form = Open(host);
                try
                {
                    Enter(form, "7");
                    Field<LiteTextBox>(form, "m_txtDescription").Text = "Half day";
                    Field<LiteRadioButton>(form, "m_rbConditional").Checked = true;
                    WithMessagesAnswered(() => Field<LiteButton>(form, "m_cmdSave").PerformClick());

                    Assert.Equal(1L, Count("SELECT COUNT(*) FROM TIPO_DIA" + m_company + " WHERE Codigo = '7' AND Descripcion = 'Half day' AND Laborable = 2"));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        /// <summary>
        /// The preset Saturday and Sunday (codes 3 and 4, stored with the company) open with their
        /// descriptions and are saved in place, as the stored rows they are.
        /// </summary>
        [Fact]
        public void ThePresetDayTypesOpenWithTheirDescriptionsAndSave()
        {
            using (var host = new MenuHost())
            {
                var form = Open(host);
                try
                {
                    foreach (var (code, description) in new[] { ("3", "Saturday"), ("4", "Sunday") })
                    {
                        Enter(form, code);
                        var text = Field<LiteTextBox>(form, "m_txtDescription");
                        Assert.Equal(description, text.Text);
                        text.Text = description + " off";
                        WithMessagesAnswered(() => Field<LiteButton>(form, "m_cmdSave").PerformClick());

                        Assert.Empty(m_messages);
                        Assert.Equal(1L, Count("SELECT COUNT(*) FROM TIPO_DIA" + m_company + " WHERE Codigo = '" + code + "'"));
                        Assert.Equal(1L, Count("SELECT COUNT(*) FROM TIPO_DIA" + m_company + " WHERE Codigo = '" + code + "' AND Descripcion = '" + description + " off' AND Laborable = 0"));
                    }
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
