/*
 * Describes a scheduled backup built on ManualBackup. It stores which tables to copy, whether the
 * copy is complete, the destination folder and name, and when to run. A caller passes the current
 * application state and date to ShouldExecuteNow, and when that returns true it calls
 * GenerateBackup. GenerateBackup builds a time-stamped file path and hands it to the inherited
 * GenerateBackup overload.
 */
using DB.Enums;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BD;

namespace Backups
{
	public class AutomaticBackup : ManualBackup
	{
		#region Propieties
		private Dictionary<string, List<DbGroup>> tables;

		public bool Complete { get; set; }
		public Dictionary<string, List<DbGroup>> Tables
		{
			get { return tables; }
			// The setter stores a new dictionary built from the given one, so later key changes on
			// the caller's dictionary do not reach this backup, though the List values are still
			// shared.
			set { tables = new Dictionary<string, List<DbGroup>>(value); }
		}
		public ApplicationState ApplicationState { get; set; }
		public BackupFrecuency BackupFrecuency { get; set; }
		public MomentOfTheMonth MomentOfMonth { get; set; }
		public List<DayOfWeek> DaysOfWeek { get; set; }
		public string Path { get; set; }
		public string Name { get; set; }
		#endregion

		public AutomaticBackup(DbManagerBase manager, bool complete, Dictionary<string, List<DbGroup>> tableList,
			string path, string name, BackupFrecuency frecuency, ApplicationState state, List<DayOfWeek> daysOfWeek,
			MomentOfTheMonth momentOfMonth) : base(manager)
		{
			Complete = complete;
			Path = path;
			Name = name;
			Tables = new Dictionary<string, List<DbGroup>>(tableList);
			BackupFrecuency = frecuency;
			ApplicationState = state;
			DaysOfWeek = new List<DayOfWeek>(daysOfWeek);
			MomentOfMonth = momentOfMonth;
		}

		#region Methods
		/// <summary>
		/// Every frequency first requires the configured ApplicationState to equal the one passed
		/// in. Daily needs nothing more, and Weekly also needs the date's weekday to be in
		/// DaysOfWeek.
		/// </summary>
		public bool ShouldExecuteNow(ApplicationState applicationSate, DateTime day)
		{
			switch (BackupFrecuency)
			{
				case BackupFrecuency.Daily:
					return ApplicationState == applicationSate;
				case BackupFrecuency.Weekly:
					return ApplicationState == applicationSate && DaysOfWeek.Contains(day.DayOfWeek);
				case BackupFrecuency.Monthly:
					// Monthly fires only on day 1, day 15 or the month's last day, each paired
					// with one MomentOfMonth value; other days such as 14 break out and return
					// false. The last day comes from DaysInMonth, so End fires on day 30 in a
					// 30-day month.
					if (day.Day == 1)
					{
						return ApplicationState == applicationSate && MomentOfMonth == MomentOfTheMonth.Begining;
					}
					else if (day.Day == 15)
					{
						return ApplicationState == applicationSate && MomentOfMonth == MomentOfTheMonth.Middle;
					}
					else if (day.Day == DateTime.DaysInMonth(day.Year, day.Month))
					{
						return ApplicationState == applicationSate && MomentOfMonth == MomentOfTheMonth.End;
					}
					break;
			}
			return false;
		}

		public void GenerateBackup()
		{
			// The name is the folder, a backslash, the product name, " - ", Name, then local time
			// as year-month-day and hour.minute, using dots instead of colons, ending in .bak.
			string bkPath = Path + "\\" + Application.ProductName + " - " + Name + DateTime.Now.ToString(" yyyy-MM-dd HH.mm.bak");
			GenerateBackup(bkPath, Tables, Complete);
		}


		#endregion
	}
}
