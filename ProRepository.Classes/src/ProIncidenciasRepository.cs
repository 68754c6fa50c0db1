/*
 * Maps ProIncidencias entities, keyed by Codigo, to the per-company INCIDENCIAS table for
 * GeneralRepository, and also exposes the class as IRepository<ProIncidencias>. Each entity
 * carries five flags, a Tipo, five Acumulador codes and five Operacion integers, and values and
 * column names are listed in the same order. Unlike the other repositories here, its entity type
 * comes from CommonData.ProRepository.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.ProRepository;
using ExtensionMethods;
using IRepository;

namespace ProRepository.Classes
{
    public class ProIncidenciasRepository : GeneralRepository<ProIncidencias>, IRepository<ProIncidencias>
    {
        public ProIncidenciasRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        /// <summary>
        /// Flags go through ToStringExt and integers through ToString, while Codigo, Descripcion
        /// and the Acumulador codes are written as held. Acumulador1 to Acumulador5 fill the ninth
        /// to thirteenth places and Operacion1 to Operacion5 the fourteenth to eighteenth, matching
        /// GetColumnNames.
        /// </summary>
        protected override string[] GetValuesFromEntity(ProIncidencias entity)
        {
            return new[]
                       {
                           entity.Apertura.ToStringExt(),
                           entity.Codigo,
                           entity.Descripcion,
                           entity.Extensible.ToStringExt(),
                           entity.GeneraHistorico.ToStringExt(),
                           entity.PermiteFichaje.ToStringExt(),
                           entity.Tipo.ToString(),
                           entity.Valorada.ToStringExt(),
                           entity.Acumulador1,
                           entity.Acumulador2,
                           entity.Acumulador3,
                           entity.Acumulador4,
                           entity.Acumulador5,
                           entity.Operacion1.ToString(),
                           entity.Operacion2.ToString(),
                           entity.Operacion3.ToString(),
                           entity.Operacion4.ToString(),
                           entity.Operacion5.ToString()
                       };
        }

        /// <summary>
        /// companyId is appended with no separator, so "01" gives INCIDENCIAS01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return string.Format("INCIDENCIAS{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new[]
                       {
                           "Apertura",
                           "Codigo",
                           "Descripcion",
                           "Extensible",
                           "GeneraHistorico",
                           "PermiteFichaje",
                           "Tipo",
                           "Valorada",
                           "Acumulador1",
                           "Acumulador2",
                           "Acumulador3",
                           "Acumulador4",
                           "Acumulador5",
                           "Operacion1",
                           "Operacion2",
                           "Operacion3",
                           "Operacion4",
                           "Operacion5"
                       };
        }

        /// <summary>
        /// Codigo alone selects the row, so two entities with the same Codigo address the same
        /// record whatever their other fields hold.
        /// </summary>
        protected override string GetCondition(ProIncidencias entity)
        {
            return string.Format("Codigo='{0}'", entity.Codigo);
        }

        /// <summary>
        /// Codigo is padded to CodeLengths.EventId and every Acumulador code to
        /// CodeLengths.AccrualId, so with a width of 3 a stored "7" is read as "007". The five
        /// flags come from GetBool, and Tipo and the five Operacion values come from GetInt.
        /// </summary>
        protected override ProIncidencias GetEntityFromDb(TELVORIA dr)
        {
            return new ProIncidencias
                       {
                           Apertura = dr.GetBool("Apertura"),
                           Codigo = dr.GetString("Codigo").PadLeft(CodeLengths.EventId, '0'),
                           Descripcion = dr.GetString("Descripcion"),
                           Extensible = dr.GetBool("Extensible"),
                           GeneraHistorico = dr.GetBool("GeneraHistorico"),
                           PermiteFichaje = dr.GetBool("PermiteFichaje"),
                           Tipo = dr.GetInt("Tipo"),
                           Valorada = dr.GetBool("Valorada"),
                           Acumulador1 = dr.GetString("Acumulador1").PadLeft(CodeLengths.AccrualId, '0'),
                           Acumulador2 = dr.GetString("Acumulador2").PadLeft(CodeLengths.AccrualId, '0'),
                           Acumulador3 = dr.GetString("Acumulador3").PadLeft(CodeLengths.AccrualId, '0'),
                           Acumulador4 = dr.GetString("Acumulador4").PadLeft(CodeLengths.AccrualId, '0'),
                           Acumulador5 = dr.GetString("Acumulador5").PadLeft(CodeLengths.AccrualId, '0'),
                           Operacion1 = dr.GetInt("Operacion1"),
                           Operacion2 = dr.GetInt("Operacion2"),
                           Operacion3 = dr.GetInt("Operacion3"),
                           Operacion4 = dr.GetInt("Operacion4"),
                           Operacion5 = dr.GetInt("Operacion5")
                       };
        }
    }
}
