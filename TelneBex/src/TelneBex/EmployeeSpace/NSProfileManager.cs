/*
 * Fetches one profile's miscellaneous settings, chosen by code and public flag, from
 * PERFILES_VARIOS into a ProfileMiscellaneous, opening and disposing a connection on each call.
 */
using System;
using System.Text;
using BD;
using TelneBex.EmployeeSpace;
using Utils;

namespace TelneBex.EmployeeSpace
{
    /// <summary>
    /// Reads profile settings through an TELVORIA connection taken from the database id.
    /// </summary>
    public class NSProfileManager
    {
        private string m_dbId;

        public NSProfileManager(string DBId)
        {
            m_dbId = DBId;
        }

        public bool GetMiscellaneous(string code, bool isPublic, out ProfileMiscellaneous profileMiscellaneous)
        {
            using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                // Cleared first, so when no row matches the caller gets null together with a true
                // result.
                profileMiscellaneous = null;

                // The connection's company id is appended to the table name; doubling quotes keeps
                // a code like AB'C inside the literal, and a null code searches for an empty
                // IdPerfil.
                dr.Query(String.Format("SELECT AusenciaIncidencia, AsignacionCostes FROM PERFILES_VARIOS{0} WHERE IdPerfil = '{1}' AND Publico = {2}", dr.CompanyId, (code ?? String.Empty).Replace("'", "''"), Conversor.BoolToString(isPublic)));
                if (dr.Read())
                {
                    profileMiscellaneous = new ProfileMiscellaneous();

                    profileMiscellaneous.Code = code;
                    profileMiscellaneous.IsPublic = isPublic;
                    profileMiscellaneous.NoPunchEvent = dr.GetString("AusenciaIncidencia");
                    profileMiscellaneous.PayrollMethod = (TelneBex.Payroll.PayrollMethod)dr.GetInt("AsignacionCostes");
                }
                dr.CloseReader();

                // Reports query errors only; finding no row is not an error.
                return !dr.HasErrors;
            }
        }
    }
}
