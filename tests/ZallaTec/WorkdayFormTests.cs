using DrasaNix;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>The workdays window (frmWorkdays), as the main window's menu opens it.</summary>
    [Collection("BD.IDB")]
    public class WorkdayFormTests : CompanyWindowTest
    {
        /// <summary>
        /// A code that the company does not hold starts a new workday; typed in and saved, it is
        /// written to HORARIOS and the window is cleared for the next one.
        /// </summary>
        [Fact]
        public void ANewWorkdayIsSavedToTheCompany()
        {
            var form = frmWorkdays.GetInstance();
            frmWorkdays.Open();
            try
            {
                WithMessagesAnswered(Settle);
                var code = Field<LiteTextBox>(form, "m_txtCode");
                code.Text = "7";
                WithMessagesAnswered(() => Raise(form, "m_txtCode_Leave"));
                Assert.Equal("0007", code.Text);
                Field<LiteTextBox>(form, "m_txtDescription").Text = "Day shift";
                // A day shift of one session, 08:00 to 16:00, with half an hour either side.
                var times = new[] { ("m_udLowerLimit", "00:00"), ("m_udEarlyEntry1", "07:30"), ("m_udEntry1", "08:00"), ("m_udLateEntry1", "08:30"),
                    ("m_udEarlyExit1", "15:30"), ("m_udExit1", "16:00"), ("m_udLateExit1", "16:30"), ("m_udUpperLimit", "23:59"), ("m_udTotalTime1", "08:00") };
                foreach (var (name, time) in times)
                    Field<DateUpDown>(form, name).Value = System.TimeSpan.Parse(time);
                WithMessagesAnswered(() => Field<LiteButton>(form, "m_cmdSave").PerformClick());

                Assert.Equal(1L, Count("SELECT COUNT(*) FROM HORARIOS" + m_company + " WHERE Codigo = '0007' AND Descripcion = 'Day shift'"));
                Assert.Equal(string.Empty, code.Text);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
