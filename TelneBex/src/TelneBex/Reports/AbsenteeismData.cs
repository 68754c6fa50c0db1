/*
 * Holds the state of one employee on one day in the absences report: whether a closing record was
 * found, whether the employee came, whether work was expected, and the text shown in that day's
 * cell.
 */
namespace TelneBex.Reports
{

	public class AbsenteeismData
	{
		#region Private fields

			private bool hasCome;
			private bool isExpected;
			private bool isProcessed;
			private string description;
		#endregion

        #region Public properties

			public bool HasCome
			{
				get
				{
					return hasCome;
				}
				set
				{
					hasCome = value;
				}
			}

			public bool IsProcessed
			{
				get
				{
					return isProcessed;
				}
				set
				{
					isProcessed = value;
				}
			}

			public bool IsExpected
			{
				get
				{
					return isExpected;
				}
				set
				{
					isExpected = value;
				}
			}

			public string Description
			{
				get
				{
					return description;
				}
				set
				{
					description = value;
				}
			}

        #endregion
	}
}
