/*
 * Maps incidence definitions to a per-company table through the overrides that GeneralRepository
 * declares. The overrides supply the table name, twelve column names, the entity's values in the
 * same order, a WHERE condition keyed on Codigo alone, and the conversion of a read row back into
 * an Incidencias. Reading allows partial selects: any column not selected gets a default value
 * instead of being read.
 */
using BD;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using Shared.Exceptions;

namespace EnterpriseRepository.Classes.Repository
{
    public class IncidenciasRepository : GeneralRepository<Incidencias>
    {
        public IncidenciasRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(Incidencias entity)
        {
            // Each value sits at the same index as its column in GetColumnNames, so reordering one
            // array without the other pairs values with the wrong columns. Booleans are converted
            // with ToStringExt and integers with plain ToString.
            return new string[] { entity.Apertura.ToStringExt(), entity.Codigo, entity.Descripcion, entity.DescuentaHorasEstandar.ToStringExt(), entity.Extensible.ToStringExt(), entity.GeneraHistorico.ToStringExt(), entity.Icono.ToString(), entity.MaximoDias.ToString(), entity.PermiteFichaje.ToStringExt(), entity.Tipo.ToString(), entity.Valorada.ToStringExt(), entity.VecesPermitidas.ToString() };
        }

        protected override string GetTableName(string companyId)
        {
            // The company id is appended with no separator, so company "01" gives INCIDENCIAS01.
            return $@"INCIDENCIAS{ companyId }";
        }

        protected override string[] GetColumnNames()
        {
            return new string[] { "Apertura", "Codigo", "Descripcion", "DescuentaHorasEstandar", "Extensible", "GeneraHistorico", "Icono", "MaximoDias", "PermiteFichaje", "Tipo", "Valorada", "VecesPermitidas" };
        }

        protected override string GetCondition(Incidencias entity)
        {
            // Codigo alone identifies the row. Single quotes are doubled, so A'B becomes 'A''B'
            // and stays one literal. A null Codigo interpolates as nothing, giving Codigo=''.
            return $@"Codigo='{entity.Codigo?.Replace("'", "''")}'";
        }

        protected override Incidencias GetEntityFromDb(TELVORIA dr)
        {
            // Each field is read only when ContainsSelectField reports that column. Otherwise
            // booleans fall back to false, strings to empty and integers to -1, so -1 here marks a
            // number that was not selected.
            return new Incidencias()
            {
                Apertura = ContainsSelectField("Apertura") && dr.SafeGetBool("Apertura"),
                Codigo = ContainsSelectField("Codigo") ? dr.SafeGetString("Codigo") : string.Empty,
                Descripcion = ContainsSelectField("Descripcion") ? dr.SafeGetString("Descripcion") : string.Empty,
                DescuentaHorasEstandar = ContainsSelectField("DescuentaHorasEstandar") && dr.SafeGetBool("DescuentaHorasEstandar"),
                Extensible = ContainsSelectField("Extensible") && dr.SafeGetBool("Extensible"),
                GeneraHistorico = ContainsSelectField("GeneraHistorico") && dr.SafeGetBool("GeneraHistorico"),
                Icono = ContainsSelectField("Icono") ? dr.SafeGetInt("Icono") : -1,
                MaximoDias = ContainsSelectField("MaximoDias") ? dr.SafeGetInt("MaximoDias") : -1,
                PermiteFichaje = ContainsSelectField("PermiteFichaje") && dr.SafeGetBool("PermiteFichaje"),
                Tipo = ContainsSelectField("Tipo") ? dr.SafeGetInt("Tipo") : -1,
                Valorada = ContainsSelectField("Valorada") && dr.SafeGetBool("Valorada"),
                VecesPermitidas = ContainsSelectField("VecesPermitidas") ? dr.SafeGetInt("VecesPermitidas") : -1
            };
        }
    }
}
