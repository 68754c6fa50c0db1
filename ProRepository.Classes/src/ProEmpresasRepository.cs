/*
 * Maps Empresas entities to and from a single EMPRESAS table shared by all companies, and picks
 * one company by Codigo.
 */
using BD;
using CommonData.EnterpriseRepository;
using System.Text;

namespace ProRepository.Classes
{
    public class ProEmpresasRepository : IRepository.GeneralRepository<Empresas>
    {
        public ProEmpresasRepository(DbSettings databaseSettings = null):base(databaseSettings)
        {
        }


        /// <summary>
        /// Values pair by index with GetColumnNames. FormatoNombre is an int and is written as its
        /// decimal text.
        /// </summary>
        protected override string[] GetValuesFromEntity(Empresas entity)
        {
            return new string[]
            {
                entity.Codigo, entity.Descripcion,entity.EtiquetaCentro,entity.EtiquetaUbicacion,entity.FormatoNombre.ToString()
            };
        }

        /// <summary>
        /// The company id is ignored and defaults to null, because this one table holds every
        /// company rather than one table per company as the other repositories use.
        /// </summary>
        protected override string GetTableName(string companyId =null)
        {
            return $"EMPRESAS";
        }

        protected override string[] GetColumnNames()
        {
            return new string[] {
            "Codigo", "Descripcion", "EtiquetaCentro", "EtiquetaUbicacion", "FormatoNombre",
            };
        }

        protected override string GetCondition(Empresas entity)
        {
            return $"Codigo='{EscapeLiteral(entity.Codigo)}'";
        }

        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Codigo is kept as read, with no padding, unlike the per-company entity codes.
        /// FormatoNombre is read as an int.
        /// </summary>
        protected override Empresas GetEntityFromDb(TELVORIA dr)
        {
            return new Empresas()
            {
                Codigo = dr.GetString("Codigo"),
                Descripcion = dr.GetString("Descripcion"),
                EtiquetaCentro = dr.GetString("EtiquetaCentro"),
                EtiquetaUbicacion = dr.GetString("EtiquetaUbicacion"),
                FormatoNombre = dr.GetInt("FormatoNombre")
            };
        }
    }
}
