/*
 * Builds TerminalesGrupos entities from columns read through TELVORIA and names the
 * company-suffixed ACCESOS_GRUPOS table for the GeneralRepository base. Only IdTerminal is
 * normalised by padding.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using IRepository;
using System;
using System.Linq.Expressions;
using System.Runtime.Remoting.Messaging;
using System.Text;

namespace ProRepository.Classes
{
    public class ProAccesosGruposRepository : GeneralRepository<TerminalesGrupos>
    {
        public ProAccesosGruposRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        /// <summary>
        /// Codigo is read as an int and turned into text, so it never has leading zeros: a stored 7
        /// becomes "7". The three IdFranja values are kept as read, with no padding. IdTerminal is
        /// zero-padded to CodeLengths.DeviceId, the same width used for terminal ids elsewhere.
        /// </summary>
        protected override TerminalesGrupos GetEntityFromDb(TELVORIA dr)
        {
            return new TerminalesGrupos()
            {
                Codigo = dr.GetInt("Codigo").ToString(),
                Descripcion = dr.GetString("Descripcion"), 
                IdFranja1 = dr.GetString("IdFranja1"), 
                IdFranja2 = dr.GetString("IdFranja2"), 
                IdFranja3 = dr.GetString("IdFranja3"), 
                IdTerminal = dr.GetString("IdTerminal").PadLeft(CodeLengths.DeviceId, '0')
            };
        }

        protected override string[] GetValuesFromEntity(TerminalesGrupos entity)
        {
            throw new NotImplementedException();
        }

        protected override string[] GetColumnNames()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Appends the company id directly, so companyId "01" gives ACCESOS_GRUPOS01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return $"ACCESOS_GRUPOS{companyId}";
        }

        protected override string GetCondition(TerminalesGrupos entity)
        {
            throw new NotImplementedException();
        }
    }
}
