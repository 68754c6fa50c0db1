/*
 * Maps PerfilesAcceso entities to the per-company PERFILES_ACCESOS table for GeneralRepository and
 * exposes the class as IRepository<PerfilesAcceso>. Acceso, Publico and Tipo are integers.
 * IdPerfil and IdTerminal are zero-padded codes, and the three Opcion texts are kept as read.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace ProRepository.Classes
{
    public class ProPerfilesAccesoRepository : GeneralRepository<PerfilesAcceso>, IRepository<PerfilesAcceso>
    {
        /// <summary>
        /// databaseSettings may be omitted, and null is then handed to the base constructor.
        /// </summary>
        public ProPerfilesAccesoRepository(DbSettings databaseSettings = null)
            : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesAcceso entity)
        {
            return new[]
                       {
                           entity.Acceso.ToString(),
                           entity.IdPerfil,
                           entity.IdTerminal,
                           entity.Opcion1,
                           entity.Opcion2,
                           entity.Opcion3,
                           entity.Publico.ToString(),
                           entity.Tipo.ToString()
                       };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("PERFILES_ACCESOS{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new[]
                       {
                           "Acceso",
                           "IdPerfil",
                           "IdTerminal",
                           "Opcion1",
                           "Opcion2",
                           "Opcion3",
                           "Publico",
                           "Tipo"
                       };
        }

        /// <summary>
        /// There is no key subset: the condition compares all eight columns. It therefore selects
        /// only rows identical to the entity in every field, and all such duplicates at once. The
        /// integers are formatted by string.Format, which gives the same text as the ToString calls
        /// in GetValuesFromEntity.
        /// </summary>
        protected override string GetCondition(PerfilesAcceso entity)
        {
            return string.Format("Acceso='{0}' AND IdPerfil='{1}' AND IdTerminal='{2}' AND Opcion1='{3}' AND Opcion2='{4}' AND Opcion3='{5}' AND Publico='{6}' AND Tipo='{7}'",
                entity.Acceso,
                entity.IdPerfil,
                entity.IdTerminal,
                entity.Opcion1,
                entity.Opcion2,
                entity.Opcion3,
                entity.Publico,
                entity.Tipo);
        }

        /// <summary>
        /// IdPerfil is padded to CodeLengths.ProfileId and IdTerminal to CodeLengths.DeviceId,
        /// while the Opcion texts are left unpadded.
        /// </summary>
        protected override PerfilesAcceso GetEntityFromDb(TELVORIA dr)
        {
            return new PerfilesAcceso
                       {
                           Acceso = dr.GetInt("Acceso"),
                           IdPerfil = dr.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'),
                           IdTerminal = dr.GetString("IdTerminal").PadLeft(CodeLengths.DeviceId, '0'),
                           Opcion1 = dr.GetString("Opcion1"),
                           Opcion2 = dr.GetString("Opcion2"),
                           Opcion3 = dr.GetString("Opcion3"),
                           Publico = dr.GetInt("Publico"),
                           Tipo = dr.GetInt("Tipo")
                       };
        }
    }
}
