/*
 * Supplies ExportColouredEmployeesUSBBase with each employee's access settings, read from the
 * first PERFILES_ACCESOS row that matches the employee's zero-padded PIN and the quoted terminal
 * id. A Tipo of 0 takes the group from Opcion1 and clears the time zones. Any other Tipo stores
 * three time-slot values and sets group 1.
 */
using System;

using System.IO;

using BD;
using Utility.Clases.EmployeesUSB;
using NorreTra.ExtensionMethods;
using ExtensionMethods;

namespace TelneBex.Employees
{    
    public class ExportColouredEmployeesUSB : ExportColouredEmployeesUSBBase
    {
        public ExportColouredEmployeesUSB(string companyId)            
            : base(companyId)
        {
        }

        protected override bool GetAccessSettingsFromDevice(SSR_TUser newUser, string deviceId)
        {
            bool result;

            IDB transaccion = IDB.Create();

            transaccion.Query(string.Format("SELECT Tipo, Opcion1, Opcion2, Opcion3" +
                                            " FROM PERFILES_ACCESOS{0}" +
                                            " WHERE IdPerfil = '{1}'" +
                                            " AND Publico = 0 AND IdTerminal = '{2}' ", m_companyId, newUser.PIN.ToString().PadLeft(CommonData.CodeLenghts.CodeLengths.EmployeeId, '0'), (deviceId ?? string.Empty).Replace("'", "''")));
            if (transaccion.Read())
            {
                if (transaccion.GetInt("Tipo") == 0) // No tiene restricciones: No se admite. 0 -> Grupo
                {
                    newUser.Group = (byte)transaccion.GetString("Opcion1").ToInt();
                    // A fresh four-element array of zeros replaces whatever time zones the record
                    // had.
                    newUser.TimeZones = new UInt16[4];
                }
                else // Por franjas
                {
                    // Writes slots 0 to 3 of the existing array, so TimeZones must already hold at
                    // least four elements. Slot 0 is set to 1, and slots 1 to 3 take the three
                    // options truncated to 16 bits.
                    newUser.TimeZones[0] = 1;
                    newUser.TimeZones[1] = (UInt16)transaccion.GetString("Opcion1").ToInt();
                    newUser.TimeZones[2] = (UInt16)transaccion.GetString("Opcion2").ToInt();
                    newUser.TimeZones[3] = (UInt16)transaccion.GetString("Opcion3").ToInt();
                    newUser.Group = 1;
                }
            }
            transaccion.CloseReader();

            result = !transaccion.HasErrors;

            return result;
        }
    }
}
