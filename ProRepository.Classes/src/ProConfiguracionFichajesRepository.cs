/*
 * Reads FichajesConfiguracion from the company-suffixed CONFIGURACION_FICHAJES table.
 * GetEntityFromDb copies five integer settings (BorrarFichajes, TiempoMaximo, TiempoMinimo,
 * TiempoMinimoIncidencia and RedondearIncidencia) straight from the columns of the same names,
 * with no conversion.
 */
using BD;
using CommonData.EnterpriseRepository;
using System;

namespace ProRepository.Classes
{
    public class ProConfiguracionFichajesRepository : IRepository.GeneralRepository<FichajesConfiguracion>
    {
        public ProConfiguracionFichajesRepository(DbSettings databaseSettings):base(databaseSettings)
        {

        }

        protected override string[] GetValuesFromEntity(FichajesConfiguracion entity)
        {
            throw new NotImplementedException();
        }

        protected override string[] GetColumnNames()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// companyId "01" gives CONFIGURACION_FICHAJES01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return $"CONFIGURACION_FICHAJES{companyId}";
        }

        protected override string GetCondition(FichajesConfiguracion entity)
        {
            throw new NotImplementedException();
        }

        protected override FichajesConfiguracion GetEntityFromDb(TELVORIA dr)
        {
            return new FichajesConfiguracion
            {
                BorrarFichajes = dr.GetInt("BorrarFichajes"),
                TiempoMaximo = dr.GetInt("TiempoMaximo"),
                TiempoMinimo = dr.GetInt("TiempoMinimo"),
                TiempoMinimoIncidencia = dr.GetInt("TiempoMinimoIncidencia"),
                RedondearIncidencia = dr.GetInt("RedondearIncidencia"),
            };
        }
    }
}
