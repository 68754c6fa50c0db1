using DrasaNix;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>The day types window (frmDayTypes), as the main window's menu opens it.</summary>
    [Collection("BD.IDB")]
    public class DayTypeFormTests : CompanyWindowTest
    {
        /// <summary>
        /// A new day type is saved to TIPO_DIA with the kind of day chosen (Laborable: 2 for a
        /// conditional day, the number the calendars read).
        /// </summary>
        [Fact]
        public void ANewDayTypeIsSavedWithItsKindOfDay()
        {
            var form = frmDayTypes.GetInstance();
            form.Show();
            try
            {
                WithMessagesAnswered(Settle);
                var code = Field<LiteTextBox>(form, "m_txtCode");
                code.Text = "7";
                WithMessagesAnswered(() => Raise(form, "m_txtCode_Leave"));
                Field<LiteTextBox>(form, "m_txtDescription").Text = "Half day";
                Field<LiteRadioButton>(form, "m_rbConditional").Checked = true;
                WithMessagesAnswered(() => Field<LiteButton>(form, "m_cmdSave").PerformClick());

                Assert.Equal(1L, Count("SELECT COUNT(*) FROM TIPO_DIA" + m_company + " WHERE Codigo = '7' AND Descripcion = 'Half day' AND Laborable = 2"));
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
