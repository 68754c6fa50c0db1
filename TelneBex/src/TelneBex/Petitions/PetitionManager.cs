/*
 * Polls the database on a background thread for pending petition lines the current user may see,
 * and raises ShowNewMessage with a popup request when any are found. The constructor starts
 * polling only for root users or users who can see checks maintenance and have modify rights on
 * employees. The loop sleeps 500 ms per tick and queries every 600 ticks, about five minutes. The
 * first query has no time limit; later ones only look at petitions from the last five minutes.
 * GoToSleep stops the loop, AwakeYouBastard starts a new thread, and lockObject keeps a stop from
 * overlapping a query in progress.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using ZallaTec;
using Utils;
using Communication;
using BD;
using NorreTra.Communication;
using NorreTra.PopUpMessage;

using TelneBex.Idioma;
using static ZallaTec.Privileges;

namespace TelneBex.Petitions{
	public class PetitionManager{
		public event NewMessage ShowNewMessage;

		private Thread m_bufferHandler;
		private volatile bool m_isAlive;
		/// <summary>
		/// Static, so every instance and the Petitions property share one list; it is created only
		/// when the constructor's privilege check passes.
		/// </summary>
		private static List<ModifyPunchPetition> m_petitions;
		private ButtonClickDelegate m_acceptButtonMethod;
		private object lockObject = false;

		#region Constructor, Dispose
		public PetitionManager(ButtonClickDelegate acceptButtonMethod) {
			// When this check fails no thread starts and the accept callback stays null.
			if (UserInfo.Root || (ActivePrivileges.CanSeeChecksMaintenance && ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Modify)){
				m_petitions = new List<ModifyPunchPetition>();
				StartSearchingPetitions();
				m_acceptButtonMethod = acceptButtonMethod;
			}
		}

		public void Dispose(){
			// Clearing the flag lets the loop exit after its current 500 ms sleep; the thread is
			// not joined.
			m_isAlive = false;
			m_bufferHandler = null;
		}

		#endregion
		private void StartSearchingPetitions() {
				m_isAlive = true;
				m_bufferHandler = new Thread(new ThreadStart(CheckPendingPetitions));
				m_bufferHandler.Start();
		}

		public void GoToSleep(){
			lock (lockObject) {
            	m_isAlive = false;
            	m_bufferHandler = null;
			}
		}

		/// <summary>
		/// Starts a fresh thread whose counter begins at 590 again, so its first query has no time
		/// limit and runs about five seconds later.
		/// </summary>
		public void AwakeYouBastard(){
			StartSearchingPetitions();
		}

		private void CheckPendingPetitions(){
			// Starting at 590 rather than 0 makes the first query run after 10 ticks (about 5 s)
			// instead of a full period.
			int ticksToCheck = 590;
			bool petitionsPending;
			bool setTimeLimit = false;
			bool noErrors = true;

			System.Threading.Thread.CurrentThread.CurrentUICulture = Utility.UserSettings.UserSettings.CurrentCulture;

			while (m_isAlive && noErrors){
				// 600 ticks of 500 ms each is 300 s, five minutes.
				if (ticksToCheck == 10 * 60){//Se confirma cada 5 minutos en caso de que el server haya realizado transacciones en el power client
					lock (lockObject) {
                        noErrors = FillPetitionList (setTimeLimit, out petitionsPending);
                        if (petitionsPending && (ShowNewMessage != null)){
                            this.ShowNewMessage.Invoke (
                                this,
                                    new NewMessageEventArgs(
                                         TelneBex.Idioma.PetitionTexts.NewPetitions,
                                         Orders.NewPetitionsRequest, true, PopupButtons.AceptarVisible,
                                         m_acceptButtonMethod, null));
                        }
                        ticksToCheck = 0;
                        // From now on each query only looks back five minutes, matching the
                        // polling period.
                        setTimeLimit = true;
					}
				}
				ticksToCheck += 1;
				System.Threading.Thread.Sleep(500);
			}
			// A database error ends the loop, and the thread shows the error description before
			// exiting.
			if (!noErrors){
                MessageBox.Show(IDB.Err.Description, "VelsaFen Enteprise", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private bool FillPetitionList(bool mustSetTimeLimit, out bool petitionsPending){
			petitionsPending = false;
			m_petitions.Clear();

			IDB idb = IDB.Create();
			idb = GetPetitionReader(mustSetTimeLimit);

			// HasRows must be read before CloseReader releases the reader.
			petitionsPending = idb.HasRows;

			idb.CloseReader();
			return !idb.HasErrors;
		}

		#region queryCreator
		private IDB GetPetitionReader(bool setTimeLimit){
			string select;
			List<string> whereConditions = new List<string>();

			// Pregunta si se debe hacer un inner join con la tabla de empleados
			// En el caso de que el jefe está editando el usuario y otros jefes han hecho modificaciones

			if ((!UserInfo.Root && !ActivePrivileges.CanSeeEmployeesAll) || ActivePrivileges.CanSeeEmployeesInCharge) {
				// The join with EMPLEADOS is needed here because SetPrivilegeConditions then
				// filters on e.IdCentro, e.IdUbicacion or e.Codigo.
				select = "SELECT l.Indice AS IdLinea, l.IdPeticion, l.Estado, l.Valor, l.Subfamilia, p.Fecha, p.Hora, l.Accion, p.IdUsuario " +
				"FROM (PETICIONES[c] p INNER JOIN EMPLEADOS[c] e ON e.Codigo = p.Clave) INNER JOIN PETICIONES_LINEAS[c] l ON l.IdPeticion = p.IdPeticion";

            } else {
				select = "SELECT l.Indice AS IdLinea, l.IdPeticion, l.Estado, l.Valor, l.Subfamilia, p.Fecha, p.Hora, l.Accion, p.IdUsuario " +
				"FROM PETICIONES[c] p INNER JOIN PETICIONES_LINEAS[c] l ON l.IdPeticion = p.IdPeticion";

			}
			SetPrivilegeConditions(whereConditions);

			whereConditions.Add(string.Format("l.Estado = {0}", Convert.ToInt32(PetitionState.Pending)));

			if (setTimeLimit){
				string dayString, timeString;

				// Fecha and Hora are concatenated and compared as text with the formatted cutoff.
				// Access uses the || operator, other servers use the ODBC {fn CONCAT} escape,
				// whose braces are passed as format arguments.
				DateTime fiveMinutesAgo = DateTime.Now.AddMinutes(-5);
				dayString = Conversor.DateToString(fiveMinutesAgo);
				timeString = Conversor.TimeToString(fiveMinutesAgo.TimeOfDay, true);

    			switch (IDB.CurrentServer){
					case ServerType.Access: whereConditions.Add(string.Format("Fecha || Hora >= '{0}{1}'", dayString, timeString)); break;
					default: whereConditions.Add(string.Format("{2} fn CONCAT(Fecha, Hora) {3} >= '{0}{1}'", dayString, timeString, "{", "}")); break;
				}
			}

            return IDB.Create(select + " WHERE " + string.Join(" AND ", whereConditions.ToArray()) +
                " ORDER BY l.IdPeticion");
		}

		/// <summary>
		/// Adds no condition for root users or users who can see all employees without the
		/// in-charge privilege. Center and department filters can both apply; if neither does, the
		/// user only sees their own employee code.
		/// </summary>
		private static void SetPrivilegeConditions(List<string> conditions){
			if (!UserInfo.Root && !ActivePrivileges.CanSeeEmployeesAll && !ActivePrivileges.CanSeeEmployeesInCharge) {
				if (ActivePrivileges.CanSeeEmployeesCenter){
					conditions.Add("e.IdCentro='" + EscapeSqlText(ActivePrivileges.EmployeeCenter) + "'");
				}
				if (ActivePrivileges.CanSeeEmployeesDepartment){
					conditions.Add("e.IdUbicacion='" + EscapeSqlText(ActivePrivileges.EmployeeDepartment) + "'");
				}
				if (conditions.Count == 0){
					conditions.Add("e.Codigo='" + EscapeSqlText(ActivePrivileges.EmployeeCode) + "'");
				}
			// Cuando existe el privilegio de Ver empleados dentro del Cargo agrega una condición
			// usando los datos almacenados en el diccionario ActivePrivileges.Employees
			} else if (ActivePrivileges.CanSeeEmployeesInCharge) {

				string allowedEmployees = string.Empty;
				// Builds a quoted, comma-separated list, for example codes A1 and O'B give 'A1',
				// 'O''B'.
				for (int i = 0; i <= ActivePrivileges.Employees.Count -1; i++) {
				   if (allowedEmployees == string.Empty){
						allowedEmployees = "'" + EscapeSqlText(ActivePrivileges.Employees[i].Code) + "'";
				   } else {
						allowedEmployees = allowedEmployees + ", " + "'" + EscapeSqlText(ActivePrivileges.Employees[i].Code) + "'";
				   }
				}
				if (allowedEmployees == string.Empty){
					// With no employees in charge, 1=0 makes the query return no rows.
					conditions.Add("1=0");
				} else {
					conditions.Add(string.Format("e.Codigo IN ({0})", allowedEmployees));
				}

			}
		}

		/// <summary>
		/// Doubling single quotes keeps a value inside its SQL string literal.
		/// </summary>
		private static string EscapeSqlText(object value){
			return Convert.ToString(value).Replace("'", "''");
		}
		#endregion queryCreator

		#region Properties
		public static List<ModifyPunchPetition> Petitions{
			get{return m_petitions;}
			set{m_petitions = value;}
		}

		public ButtonClickDelegate AcceptButtonMethod{
			get{return m_acceptButtonMethod;}
			set{m_acceptButtonMethod = value;}
		}
		#endregion Properties 
	}
}
