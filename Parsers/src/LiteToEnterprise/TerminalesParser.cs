/*
 * Converts Lite terminals into Enterprise Terminales through GeneralParser. Backup hours are
 * reparsed into a time span and written back as database strings. The code is zero-padded, the
 * model number is remapped by a private lookup, and a few Enterprise fields get constant values.
 */
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using ExtensionMethods;

namespace Parsers.LiteToEnterprise
{
    public class TerminalesParser : GeneralParser<LiteTerminales, Terminales>
    {
        protected override Terminales ParseEntity(LiteTerminales entity)
        {
            // Protocolo is always 0, Sincronizado true and Workcode 1. A null or empty serial
            // number is stored as an empty string.
            return new Terminales()
            {
                ABDDay = entity.ABDDay,
                ABDHour = entity.ABDHour.ToTimeSpan(ExtensionMethods.StringTimeStampFormat.Complete).ToDatabaseString(),
                ABDMonth = entity.ABDMonth,
                ABDWeek = entity.ABDWeek,
                AFDDay = entity.AFDDay,
                AFDHour = entity.AFDHour.ToTimeSpan(ExtensionMethods.StringTimeStampFormat.Complete).ToDatabaseString(),
                AFDMonth = entity.AFDMonth,
                AFDWeek = entity.AFDWeek,
                ApplyDST = entity.ApplyDST,
                AttLogStamp = entity.AttLogStamp,
                AttPhotoStamp = entity.AttPhotoStamp,
                Codigo = entity.Codigo.PadLeft(CommonData.CodeLenghts.CodeLengths.DeviceId, '0'),
                Descripcion = entity.Descripcion,
                EnablePush = entity.EnablePush,
                Ethernet = entity.Ethernet,
                FechaUltimaConexion = entity.ConexionFecha,
                HoraUltimaConexion = entity.ConexionHora,
                IP = entity.IP,
                Modelo = GetDeviceModelFromLiteModel(entity.Modelo),
                NumeroSerie = string.IsNullOrEmpty(entity.NumeroSerie) ? string.Empty : entity.NumeroSerie,
                OpLogStamp = entity.OpLogStamp,
                Protocolo = 0,
                Puerto = entity.Puerto,
                PushVersion = entity.PushVersion,
                Sincronizado = true,
                UpdateUsers = entity.UpdateUsers,
                UserInfoStamp = entity.UserInfoStamp,
                Utc = entity.Utc,
                Workcode = 1,
                Tipo = entity.Tipo
            };
        }

        /// <summary>
        /// Maps Lite model numbers to Enterprise ones: 0 to 4 keep their value, 6 becomes 5, and 5
        /// or any other value, including negatives, falls back to 0.
        /// </summary>
        private int GetDeviceModelFromLiteModel(int p)
        {
            switch (p)
            {
                case 0:
                    return 0;

                case 1:
                    return 1;

                case 2:
                    return 2;

                case 3:
                    return 3;

                case 4:
                    return 4;

                // 6 is the only input that yields 5.
                case 6:
                    return 5;

                // Unknown models are treated as model 0 rather than rejected.
                default:
                    return 0;
            }
        }
    }
}
