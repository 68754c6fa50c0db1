/*
 * Builds one attendance period per calendar month, holding the month's first and last day as
 * "MMdd" text plus the two-digit month. GeneratePeriodsAttendance creates a repository from the
 * stored database settings, stages the twelve rows and saves them on the caller's transaction.
 * SaveData saves again through that same repository, so it must run after generation.
 */
using System;
using Language = DBTransfer.Language;
using IRepository;
using EnterpriseRepository.Classes.Repository;
using EnterpriseData = CommonData.EnterpriseRepository;
using DBTransfer.Exceptions;
using CommonData.EnterpriseRepository;
using CommonData.Constants;
using Library.ExtensionMethods;


namespace DBTransfer.Classes.Transfer.Common
{
    class PeriodosPresenciaGeneration
    {
        #region Private Fields

        /// <summary>
        /// Kept from construction until GeneratePeriodsAttendance builds the repository from it.
        /// </summary>
        private BD.DbSettings m_enterpriseDbSettings;

        /// <summary>
        /// Null until GeneratePeriodsAttendance runs; each call to it replaces this with a new
        /// repository.
        /// </summary>
        private PeriodosPresenciaRepository m_enterpriseRepository;

        #endregion
        #region Constructor

        public PeriodosPresenciaGeneration(BD.DbSettings enterpriseDbSettings)
        {
            m_enterpriseDbSettings = enterpriseDbSettings;
        }

        #endregion
        #region Public Methods

        public void GeneratePeriodsAttendance(BD.TELVORIA transaction)
        {
            m_enterpriseRepository = new PeriodosPresenciaRepository(m_enterpriseDbSettings);

            // Builds the twelve monthly periods, i from 1 to 12; Mes is zero-padded, so month 3
            // gives "03".
            for( int i = 1; i < 13; i++ )
            {
                // Year 2000 is a leap year, so February's Hasta comes out as "0229", while Desde
                // is "0201".
                PeriodosPresencia periodPF = new PeriodosPresencia
                {
                    Desde = Utils.Conversor.DateToString(
                                new DateTime(2000, i, 1), "MMdd"),
                    Hasta = Utils.Conversor.DateToString(
                                new DateTime(2000, i, DateTime.DaysInMonth(2000, i)), 
                                            "MMdd"),
                    Mes = i.ToString().PadLeft(2, '0')

                };
                // Rows are only staged here; nothing is written until SaveChanges runs inside the
                // caller's transaction.
                m_enterpriseRepository.Update(periodPF);
            }
            m_enterpriseRepository.SaveChanges(transaction);
        }

        public void SaveData(BD.TELVORIA transaction)
        {
            // The repository is created only by GeneratePeriodsAttendance, so saving before
            // generating throws TransferNotDone.
            if( m_enterpriseRepository == null )
            {
                throw new TransferException( Language.ExceptionTexts.TransferNotDone );
            }
            // Saves whatever the repository currently holds, on the given transaction.
            m_enterpriseRepository.SaveChanges(transaction);

        }
        #endregion
    }
}
