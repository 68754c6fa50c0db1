/*
 * Reads one profile's miscellaneous settings from PERFILES_VARIOS like the connection-based
 * manager, but builds the table name from the company id given to the constructor and queries
 * through an IDB instance.
 */
using System;
using System.Text;
using BD;
using Utils;

namespace TelneBex.EmployeeSpace
{
    public class ProfileManager
    {
        private string m_companyId;

        public ProfileManager(string companyId)
        {
            m_companyId = companyId;
        }

        public bool GetMiscellaneous(string code, bool isPublic, out ProfileMiscellaneous profileMiscellaneous)
        {
            IDB dr = IDB.Create();

            profileMiscellaneous = null;

            // For a company id of "01" the table read is PERFILES_VARIOS01; the code's quotes are
            // doubled before it goes into the literal.
            dr.Query(String.Format("SELECT AusenciaIncidencia, AsignacionCostes FROM PERFILES_VARIOS{0} WHERE IdPerfil = '{1}' AND Publico = {2}", this.m_companyId, (code ?? String.Empty).Replace("'", "''"), Conversor.BoolToString(isPublic)));
            if (dr.Read())
            {
                profileMiscellaneous = new ProfileMiscellaneous();

                profileMiscellaneous.Code = code;
                profileMiscellaneous.IsPublic = isPublic;
                profileMiscellaneous.NoPunchEvent = dr.GetString("AusenciaIncidencia");
                profileMiscellaneous.PayrollMethod = (TelneBex.Payroll.PayrollMethod)dr.GetInt("AsignacionCostes");
            }
            dr.CloseReader();

            // When no row matches, this is true while the out value stays null.
            return !dr.HasErrors;
        }
    }
}
