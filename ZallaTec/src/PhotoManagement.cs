/*
 * Deletes stored punch photos older than a per-company retention cutoff, in two passes that differ
 * only in which configuration keys set the cutoff and which AuthenticationFailed flag the rows
 * carry. Each pass reads its two settings, turns them into a date through CalculateDate, then
 * deletes matching rows from the company's table in a transaction that commits on success or rolls
 * back and throws.
 */
using System;
using System.Windows.Forms;
using CommonData.Class;
using CommonData.Punches;
using Database.Enterprise.Punches;
using Shared.Common;
using Shared.Exceptions;
using ZallaTec.Idioma;
using Library.ExtensionMethods;

namespace ZallaTec {
	public class PhotoManagement {
		/// <summary>
		/// Period codes matched against the parsed period setting in CalculateDate.
		/// </summary>
		private const int Days = 0;
		private const int Weeks = 1;
		private const int Months = 2;

		private string m_companyId;

		public PhotoManagement( string companyId ) {
			m_companyId = companyId;
		}
		
		/// <summary>
		/// The successful-authentication pass runs first; an exception there skips the failed pass,
		/// and any error is only reported in a message box.
		/// </summary>
		public void DeletePhotos() {
			try {
				DeleteAttPhotos();
				DeleteFailedAttPhotos();
			}
			catch ( Exception ex ) {
				MessageBox.Show(
					string.Format("{0}\n\n{1}", ex.Message, ex.StackTrace),
					Miscelanea.Error,
					MessageBoxButtons.OK,
					MessageBoxIcon.Information
				);
			}
		}

		private void DeleteAttPhotos() {
			DateTime date = DateTime.Today;
			var filterConfiguration = CompanyConfiguration.CreateFilter( m_companyId, new BaseConfiguration[] {
				BaseConfiguration.CreateSelectFilter( "NumeroPeriodoBFB" ),
				BaseConfiguration.CreateSelectFilter( "PeriodoBFB" )
			});
			PunchesSettingsInfo attendanceInfo = PunchesSettingsInfoProvider.Create( m_companyId, ZallaTec.frmMain.GetInstance().DbManager, filterConfiguration, null );
			// Without settings the cutoff stays at today, so every earlier photo is deleted.
			if ( attendanceInfo != null ) {
				date = CalculateDate( attendanceInfo.PeriodBFBNumber, attendanceInfo.PeriodBFB );
			}
			BD.IDB dbManager = BD.IDB.Create();
			if ( !dbManager.TransactionDelete(
				string.Format( "FICHAJES_FOTOS{0}", m_companyId ),
				string.Format( "FechaOriginal < '{0}' AND AuthenticationFailed = '0'", Utils.Conversor.DateToString(date) ) )
			) {
				dbManager.RollbackTransaction();
				throw new DB.Exceptions.DatabaseConnectionErrorException( BD.IDB.Err.Description );
			}
			dbManager.CommitTransaction();
		}

		/// <summary>
		/// Counts back from today by the configured amount; number "2" with period "1" gives today
		/// minus 14 days. A zero number or an unknown period code yields DateTime.MinValue, so no
		/// rows match the delete; non-numeric text makes int.Parse throw.
		/// </summary>
		protected DateTime CalculateDate( string number, string period ) {
			int iNumber = int.Parse( number );
			int iPeriod = int.Parse( period );
			if ( iNumber == 0 ) {
				return DateTime.MinValue;
			}
			switch ( iPeriod ) {
				case Days:			return DateTime.Today.AddDays( -iNumber );
				case Weeks:			return DateTime.Today.AddDays( -( iNumber * 7 ));
				case Months:		return DateTime.Today.AddMonths( -iNumber );
				default:			return default( DateTime );
			}			
		}

		/// <summary>
		/// Mirrors DeleteAttPhotos but reads the BFF keys and targets rows flagged as failed
		/// authentications.
		/// </summary>
		private void DeleteFailedAttPhotos() {
			DateTime date = DateTime.Today;
			var filterConfiguration = CompanyConfiguration.CreateFilter( m_companyId, new BaseConfiguration[] {
				BaseConfiguration.CreateSelectFilter( "NumeroPeriodoBFF" ),
				BaseConfiguration.CreateSelectFilter( "PeriodoBFF" )
			});
			PunchesSettingsInfo attendanceInfo = PunchesSettingsInfoProvider.Create( m_companyId, ZallaTec.frmMain.GetInstance().DbManager, filterConfiguration, null );
			if ( attendanceInfo != null ) {
				date = CalculateDate( attendanceInfo.PeriodBFFNumber, attendanceInfo.PeriodBFF );
			}
			BD.IDB dbManager = BD.IDB.Create();
			if ( !dbManager.TransactionDelete(
				string.Format( "FICHAJES_FOTOS{0}", m_companyId ),
				string.Format( "FechaOriginal < '{0}' AND AuthenticationFailed = '1'", date.ToDatabaseString() ) )
			) {
				dbManager.RollbackTransaction();
				throw new DB.Exceptions.DatabaseConnectionErrorException( BD.IDB.Err.Description );
			}
			dbManager.CommitTransaction();
		}
	}
}
