/*
 * Contract for filling combo boxes, or returning image item arrays through out parameters, with
 * lists picked by ComboItems or of employees, and for opening readers over them.
 */
using DrasaNix;

namespace NorreTra.Databases
{
	public interface IComboManager
	{
		/// <summary>
		/// ComboItems aliases share values, so Workdays and WorkingDay select the same list here.
		/// </summary>
		bool FillCombo(DrasaNix.ComboBox combo, bool clearExisting, ComboItems dataType);
		void FillDaysCombo(DrasaNix.ComboBox cmb, bool bClear);
		bool FillEmployeeCombo(DrasaNix.ComboBox combo, bool clearExisting);
		void FillMonthCombo(DrasaNix.ComboBox cmb, bool bClear);
		void FillYearsCombo(DrasaNix.ComboBox cmb, bool bClear);
		bool GetComboItems(out ImageComboItem[] comboItems, ComboItems dataType, bool bGetAll);
		bool GetComboItems(out ImageComboItem[] comboItems, ComboItems dataType);
		bool GetEmployeeComboItems(out ImageComboItem[] comboItems);
		bool GetHiredEmployeeComboItems(out ImageComboItem[] comboItems);
		BD.IDB GetEmployeeReader();
		BD.IDB GetEmployeeReader(string userFilter);
		BD.IDB GetReader(ComboItems dataType);
		void LoadTrimCombo(DrasaNix.ComboBox cmb);
		bool CanOnlySeeMyself { get; }
	}
}
