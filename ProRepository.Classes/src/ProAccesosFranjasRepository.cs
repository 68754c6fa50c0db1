/*
 * Builds TerminalesFranjas entities from columns read by name through TELVORIA and names the
 * per-company table they are read from, for the GeneralRepository base to use. GetEntityFromDb
 * copies the seven numbered Desde, Hasta and Sin columns as they are and left-pads only IdTerminal
 * with zeros. GetTableName appends the company id to a fixed prefix.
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
    public class ProAccesosFranjasRepository : GeneralRepository<TerminalesFranjas>
    {
        private IRepository.GeneralRepository<TerminalesFranjas> _generalRepositoryImplementation;
        public ProAccesosFranjasRepository(DbSettings databaseSettings) : base(databaseSettings)
        {

        }

        /// <summary>
        /// Codigo, Descripcion and every Desde/Hasta value are kept exactly as read, with no
        /// padding. IdTerminal is left-padded with '0' up to CodeLengths.DeviceId so it matches
        /// terminal ids padded the same way in the other repositories. PadLeft leaves a value
        /// already at or over that length unchanged, so a longer id is never cut.
        /// </summary>
        protected override TerminalesFranjas GetEntityFromDb(TELVORIA dr)
        {
            return new TerminalesFranjas()
            {
                Codigo = dr.GetString("Codigo"),
                Descripcion = dr.GetString("Descripcion"),
                Desde1 = dr.GetString("Desde1"),
                Desde2 = dr.GetString("Desde2"),
                Desde3 = dr.GetString("Desde3"),
                Desde4 = dr.GetString("Desde4"),
                Desde5 = dr.GetString("Desde5"),
                Desde6 = dr.GetString("Desde6"),
                Desde7 = dr.GetString("Desde7"),
                Hasta1 = dr.GetString("Hasta1"),
                Hasta2 = dr.GetString("Hasta2"),
                Hasta3 = dr.GetString("Hasta3"),
                Hasta4 = dr.GetString("Hasta4"),
                Hasta5 = dr.GetString("Hasta5"),
                Hasta6 = dr.GetString("Hasta6"),
                Hasta7 = dr.GetString("Hasta7"),
                IdTerminal = dr.GetString("IdTerminal").PadLeft(CodeLengths.DeviceId, '0'),
                Sin1 = dr.GetBool("Sin1"),
                Sin2 = dr.GetBool("Sin2"),
                Sin3 = dr.GetBool("Sin3"),
                Sin4 = dr.GetBool("Sin4"),
                Sin5 = dr.GetBool("Sin5"),
                Sin6 = dr.GetBool("Sin6"),
                Sin7 = dr.GetBool("Sin7")
            };
        }

        protected override string[] GetValuesFromEntity(TerminalesFranjas entity)
        {
            throw new NotImplementedException();
        }

        protected override string[] GetColumnNames()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The company id is appended with no separator: companyId "01" gives ACCESOS_FRANJAS01,
        /// and a null or empty id gives plain ACCESOS_FRANJAS.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return $"ACCESOS_FRANJAS{companyId}";
        }

        protected override string GetCondition(TerminalesFranjas entity)
        {
            throw new NotImplementedException();
        }
    }
}
