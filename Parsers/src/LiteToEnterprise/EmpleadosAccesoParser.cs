/*
 * Builds Enterprise PerfilesAcceso rows from Lite per-employee terminal access. The employee ID is
 * used as the profile ID, and every ID is zero-padded.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using ExtensionMethods;
using System.Collections.Generic;

namespace Parsers.LiteToEnterprise
{
    public class EmpleadosAccesoParser : IParser<LiteEmpleadosAcceso, PerfilesAcceso>
    {
        public IEnumerable<PerfilesAcceso> ParseData(IEnumerable<LiteEmpleadosAcceso> dataToParse)
        {
            List<PerfilesAcceso> module = new List<PerfilesAcceso>();

            foreach (LiteEmpleadosAcceso item in dataToParse)
            {
                // When TipoAcceso is 0, the group ID is written into IdFranja1 on the input item
                // itself, so Opcion1 below picks it up and callers see the change on their own
                // objects.
                if (item.TipoAcceso == 0)
                {
                    item.IdFranja1 = item.IdGrupo;
                }

                // All three slot IDs are padded without a null check, so a null IdFranja throws
                // here.
                module.Add(new PerfilesAcceso()
                {
                    Acceso = item.TieneAcceso.ToInt(),
                    IdPerfil = item.IdEmpleado.PadLeft(CodeLengths.ProfileId, '0'),
                    IdTerminal = item.IdTerminal.PadLeft(CodeLengths.DeviceId, '0'),
                    Opcion1 = item.IdFranja1.PadLeft(CodeLengths.TimeSlotId, '0'),
                    Opcion2 = item.IdFranja2.PadLeft(CodeLengths.TimeSlotId, '0'),
                    Opcion3 = item.IdFranja3.PadLeft(CodeLengths.TimeSlotId, '0'),
                    Publico = 0,
                    Tipo = item.TipoAcceso
                });
            }

            return module;
        }
    }
}
