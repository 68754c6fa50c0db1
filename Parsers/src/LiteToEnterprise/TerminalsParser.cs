/*
 * Maps Lite terminals to Enterprise terminals with the same source and target types as
 * TerminalesParser, written as a direct loop instead of through GeneralParser. Only the terminal
 * code is padded, to the DeviceId width.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using System.Collections.Generic;

namespace Parsers.LiteToEnterprise
{
    public class TerminalsParser : IParser<LiteTerminales, Terminales>
    {
        public IEnumerable<Terminales> ParseData(IEnumerable<LiteTerminales> dataToParse)
        {
            // Every input item produces exactly one output, and nothing is filtered.
            List<Terminales> module = new List<Terminales>();

            foreach (LiteTerminales item in dataToParse)
            {
                // Unlike TerminalesParser, hours, model and serial number are copied as they are,
                // so a null serial stays null and Lite model 6 is not remapped. Workcode and Tipo
                // are not assigned; only Protocolo 0 and Sincronizado true are fixed.
                module.Add(new Terminales()
                {
                    ABDDay = item.ABDDay,
                    ABDHour = item.ABDHour,
                    ABDMonth = item.ABDMonth,
                    ABDWeek = item.ABDWeek,
                    AFDDay = item.AFDDay,
                    AFDHour = item.AFDHour,
                    AFDMonth = item.AFDMonth,
                    AFDWeek = item.AFDWeek,
                    ApplyDST = item.ApplyDST,
                    AttLogStamp = item.AttLogStamp,
                    AttPhotoStamp = item.AttPhotoStamp,
                    Codigo = item.Codigo.PadLeft(CodeLengths.DeviceId, '0'),
                    Descripcion = item.Descripcion,
                    EnablePush = item.EnablePush,
                    Ethernet = item.Ethernet,
                    FechaUltimaConexion = item.ConexionFecha,
                    HoraUltimaConexion = item.ConexionHora,
                    IP = item.IP,
                    Modelo = item.Modelo,
                    NumeroSerie = item.NumeroSerie,
                    OpLogStamp = item.OpLogStamp,
                    Protocolo = 0,
                    Puerto = item.Puerto,
                    PushVersion = item.PushVersion,
                    Sincronizado = true,
                    UpdateUsers = item.UpdateUsers,
                    UserInfoStamp = item.UserInfoStamp,
                    Utc = item.Utc
                });
            }

            return module;
        }
    }
}
