/*
 * Writes each employee to the USB export stream as one TUser record. WriteEmployeeToFile fills the
 * record's PINs, card, name, privilege and password. It then calls GetAccessSettingsFromDevice,
 * which sets the access group or time zones from the employee's PERFILES_ACCESOS row for the given
 * terminal. Finally the record goes through RawSerialize into m_exportStream.
 */
using System;

using System.IO;
using Utils;
using BD;
using Utility.Clases.EmployeesUSB;

using NorreTra.ExtensionMethods;
using ExtensionMethods;

namespace TelneBex.Employees
{        
    public class ExportBlackAndWhiteEmployeesUSB : ExportBlackAndWhiteEmployeesUSBBase
    {
        public ExportBlackAndWhiteEmployeesUSB(string companyId)           
            : base(companyId)
        {
        }
        protected override bool WriteEmployeeToFile(string deviceId,EmployeeUSBInfo employee)
        {
            TUser newUser = new TUser();

            // PIN2 keeps the full code and PIN keeps only its low 16 bits: code 70000 gives PIN2
            // 70000 and PIN 4464.
            newUser.PIN2 = (uint)Conversor.StringToInt(employee.Code);
            newUser.PIN = (ushort)newUser.PIN2;
            if (string.IsNullOrEmpty(employee.Card))
            {
                newUser.Card = ConvertIntToBytes(0, newUser.Card.Length);
            }
            else
            {
                // UInt32.Parse throws on a card value that is not a plain unsigned number; each
                // byte array is sized to the length TUser already gives it.
                newUser.Card = ConvertIntToBytes(UInt32.Parse(employee.Card), newUser.Card.Length);
            }
            newUser.Name = ConvertStringToBytes(employee.Name, newUser.Name.Length);
            newUser.Privillege =  ParsePrivilegeValue(employee.Privileges);
            newUser.Password = ConvertStringToBytes(employee.Password, newUser.Password.Length);
            bool success = GetAccessSettingsFromDevice(newUser,deviceId);

            // The record is written even when the access lookup failed; the return value reports
            // only the lookup.
            m_exportStream.Write(RawSerialize(newUser,typeof(TUser)));

            return success;
        }            

        protected override bool GetAccessSettingsFromDevice(TUser newUser,string deviceId)
        {
            IDB transaccion = IDB.Create();

            // IdPerfil is the 16-bit PIN left-padded with zeros to the employee id length, so PIN
            // 42 becomes 000042 if that length is 6. Single quotes in the device id are doubled.
            transaccion.Query(string.Format("SELECT Tipo, Opcion1, Opcion2, Opcion3" +
                                            " FROM PERFILES_ACCESOS{0}" +
                                            " WHERE IdPerfil = '{1}'" +
                                            " AND Publico = 0 AND IdTerminal = '{2}' ", m_companyId, newUser.PIN.ToString().PadLeft(CommonData.CodeLenghts.CodeLengths.EmployeeId,'0'), (deviceId ?? string.Empty).Replace("'", "''")));
            // Only the first matching row is read; with no row, the record's Group and TimeZones
            // stay as they were.
            if (transaccion.Read())
            {
                if (transaccion.GetInt("Tipo") == 0) // No tiene restricciones: No se admite. 0 -> Grupo
                {                  
                    newUser.Group = (byte)transaccion.GetString("Opcion1").ToInt();                    
                    newUser.TimeZones = 0;
                }
                else // Por franjas
                {
                    newUser.TimeZones = ParseTimeZones(transaccion.GetString("Opcion1").ToInt(),
                                                            transaccion.GetString("Opcion2").ToInt(),
                                                            transaccion.GetString("Opcion3").ToInt());
                    newUser.Group = (byte)UsesUserTimeSlots;
                }
            }
            transaccion.CloseReader();

            return !transaccion.HasErrors;
        }
    }
}
