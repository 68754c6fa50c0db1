/*
 * Writes and deletes change-history rows in a per-company table named HISTORICO_CAMBIOS followed
 * by the company id. Save skips a change when the old and new values are equal. Otherwise it
 * stamps the row with a new Guid as its key, the date and time of logDate and the current user id.
 * It writes either directly or through the transaction the caller passes in. The Delete overloads
 * remove rows by one code, by a collection of codes, or by a date range.
 */
using BD;
using System;
using System.Collections.Specialized;
using BrabeTro;

namespace ZallaTec
{
    public static class LogManager
    {
        public static bool Save(string employeeId, string companyId, DateTime logDate, LogMsg changeMsg, string oldValue, string newValue, string notes)
        {
            // A null transaction makes the other overload save directly instead of inside a
            // transaction.
            return Save(employeeId, companyId, logDate, changeMsg, oldValue, newValue, notes, null);
        }

        public static bool Save(string employeeId, string companyId, DateTime logDate, LogMsg changeMsg, string oldValue, string newValue, string notes, BD.IDB transaction)
        {
            //Si lo viejo es lo mismo que lo nuevo no nos interesa, pues no ha habido cambio
            if (oldValue == newValue)
            {
                // Equal values, including both null, count as success and write nothing.
                return true;
            }
            string[] fieldNames = { "Codigo", "IdEmpleado", "Fecha", "Hora", "TipoMensaje", "ValorViejo", "ValorNuevo", "Observaciones", "IdUsuario" };
            // The time is rebuilt from hours, minutes and seconds only, so 10:15:42.750 is stored
            // as 10:15:42.
            string[] fieldValues = { Guid.NewGuid().ToString(), employeeId, Utils.Conversor.DateToString(logDate), Utils.Conversor.TimeToString(new TimeSpan(logDate.Hour, logDate.Minute, logDate.Second), true), ((int)changeMsg).ToString(), oldValue, newValue,notes, UserInfo.Id.ToString() };
            bool bSuccess;
            if (transaction == null)
            {
                bSuccess = IDB.Save(string.Concat("HISTORICO_CAMBIOS", companyId), fieldNames, fieldValues, false);
            }
            else
            {
                bSuccess = transaction.TransactionSave(string.Concat("HISTORICO_CAMBIOS", companyId), fieldNames, fieldValues, false);
            }
            return bSuccess;
        }

        public static bool Delete(StringCollection szMsgCodes, string companyId)
        {
            string szCodes = "";
            bool bSuccess = true;
            // An empty collection deletes nothing and returns true.
            if (szMsgCodes.Count != 0)
            {
                foreach (string code in szMsgCodes)
                {
                    // A null code becomes empty, and single quotes are doubled, so a'b becomes
                    // 'a''b' followed by a comma.
                    szCodes += "'" + (code ?? string.Empty).Replace("'", "''") + "',";
                }
                // Removes the trailing comma left by the loop.
                szCodes = szCodes.Remove(szCodes.Length - 1);
                bSuccess = IDB.Delete(string.Concat("HISTORICO_CAMBIOS", companyId), "Codigo IN (" + szCodes + ")");
            }
            return bSuccess;
        }

        public static bool Delete(string szMsgCode, string companyId)
        {
            return IDB.Delete(string.Concat("HISTORICO_CAMBIOS", companyId), "Codigo = '" + (szMsgCode ?? string.Empty).Replace("'", "''") + "'");
        }

        public static bool Delete(DateTime dateFrom, DateTime dateTo, string szCompanyId)
        {
            // Both bounds pass through the same conversion, and BETWEEN includes rows on either
            // end date.
            string dateF = Utils.Conversor.FromDateFormat(dateFrom.ToString(), true);
            string dateT = Utils.Conversor.FromDateFormat(dateTo.ToString(), true);

            // The table name is built from szCompanyId.
            return IDB.Delete(string.Concat("HISTORICO_CAMBIOS", szCompanyId), "Fecha BETWEEN " + dateF + " AND " + dateT);
        }
    }
}
