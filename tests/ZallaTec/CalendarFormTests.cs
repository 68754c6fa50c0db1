using DrasaNix;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>The calendars window (frmCalendarios), as the main window's menu opens it.</summary>
    [Collection("BD.IDB")]
    public class CalendarFormTests : CompanyWindowTest
    {
        /// <summary>
        /// A code that the company does not hold starts a new calendar; saved, it is written to
        /// CALENDARIO_PERFIL under the padded code.
        /// </summary>
        [Fact]
        public void ANewCalendarIsSavedToTheCompany()
        {
            var form = frmCalendarios.GetInstance();
            form.Show();
            try
            {
                WithMessagesAnswered(Settle);
                var code = Field<LiteTextBox>(form, "txtCode");
                code.Text = "5";
                WithMessagesAnswered(() => Raise(form, "txtCode_Leave"));
                Assert.Equal("000000005", code.Text);
                Field<LiteTextBox>(form, "txtDescription").Text = "Shop calendar";
                WithMessagesAnswered(() =>
                {
                    Field<LiteButton>(form, "cmdSave").PerformClick();
                    // The saved days' closures are recalculated in the background; the window is
                    // busy until they end.
                    var clock = System.Diagnostics.Stopwatch.StartNew();
                    while ((bool)Field<object>(form, "m_bIsBusy") && clock.Elapsed.TotalSeconds < 30)
                        Settle();
                });

                Assert.Equal(1L, Count("SELECT COUNT(*) FROM CALENDARIO_PERFIL" + m_company + " WHERE Codigo = '000000005' AND Descripcion = 'Shop calendar'"));
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
