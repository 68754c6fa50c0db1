using DrasaNix;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>The profiles window (frmProfiles), as the main window's menu opens it.</summary>
    [Collection("BD.IDB")]
    public class ProfileFormTests : CompanyWindowTest
    {
        /// <summary>A new profile, typed in and saved, is written to the company's PERFILES.</summary>
        [Fact]
        public void ANewProfileIsSavedToTheCompany()
        {
            var form = frmProfiles.GetInstance();
            form.Show();
            try
            {
                WithMessagesAnswered(Settle);
                var code = Field<LiteTextBox>(form, "m_txtCode");
                code.Text = "3";
                WithMessagesAnswered(() => Raise(form, "m_txtCode_Leave"));
                Field<LiteTextBox>(form, "m_txtDescription").Text = "Part time";
                WithMessagesAnswered(() => Field<LiteButton>(form, "m_cmdSave").PerformClick());

                Assert.Equal(1L, Count("SELECT COUNT(*) FROM PERFILES" + m_company + " WHERE Codigo = '000000003' AND Descripcion = 'Part time'"));
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
