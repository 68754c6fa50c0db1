using System;
using System.Collections.Generic;
using BD;
using DrasaNix;

namespace TelneBex
{
	/// <summary>
	/// Esta clase contiene los métodos necesarios para obtener los items de las diferentes ComboBox
	/// que haya en el programa
	/// </summary>
	public class ZallaTecComboManager : NorreTra.Databases.IComboManager
	{
		/// <summary>
		/// True only when the user is not root and holds none of the four employee-visibility
		/// privileges. In that case the user may only see their own employee record.
		/// </summary>
		public bool CanOnlySeeMyself
		{
			get
			{
				return !ZallaTec.UserInfo.Root &&
					!ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesAll &&
					!ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesInCharge &&
					!ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesCenter &&
					!ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesDepartment;
			}
		}
		
		/// <summary>
		/// Obtiene los elementos de una ComboBox dependiendo del parámetro dataType. Este método sólo obtiene los elementos a los que
		/// puede acceder el usuario que tenga activo el programa.
		/// </summary>
		/// <param name="comboItems">El vector de ComboBoxItems que se irá rellenando con los datos obtenidos de la consulta.</param>
		/// <param name="dataType">El tipo de datos para el que se va a rellenar la combo. En función de éste el método obtendrá
		/// unos datos u otros.</param>
		/// <returns><c>true</c> si la función ha ido correcta, <c>false</c> en caso contrario.</returns>
		public bool GetComboItems(out ImageComboItem[] comboItems, NorreTra.Databases.ComboItems dataType)
		{
			IDB db = IDB.Create ();
			List<ImageComboItem> list = new List<ImageComboItem>();
			
			// Sobreescribimos la consulta con la que hay que rellenar la ComboBox en función del tipo
			db = GetReader(dataType);
			
			// Ejecutamos la consulta por defecto
			while (db.Read ()) 
			{
				// Rows are filtered twice: once in the SQL for privilege-aware types, and again
				// here item by item.
				if(CanSeeItem(db.GetString("Codigo"), dataType))
				{
					ImageComboItem item = new DrasaNix.ImageComboItem();
					item.Key = db.GetString("Codigo");
					item.Item = db.GetString ("Codigo") + " - " +  db.GetString ("Descripcion");
					list.Add(item);
				}
			}
			db.CloseReader();
			
			comboItems = list.ToArray();
			
			// An empty result still returns true. Only an error reported by the database returns
			// false.
			return !db.HasErrors;
		}
		
		/// <summary>
		/// Obtiene los elementos de una ComboBox dependiendo del parámetro dataType. Este método sólo obtiene los elementos a los que
		/// puede acceder el usuario que tenga activo el programa.
		/// </summary>
		/// <param name="comboItems">El vector de ComboBoxItems que se irá rellenando con los datos obtenidos de la consulta.</param>
		/// <param name="dataType">El tipo de datos para el que se va a rellenar la combo. En función de éste el método obtendrá
		/// unos datos u otros.</param>
		/// <param name="bGetAll"><c>true</c> para obtener todos los items del tipo <paramref name="dataType"/> independientemente de los privilegios del usuario
		/// que tenga activo el programa, <c>false</c> para obtener sólo los items que el usuario puede ver.</param>
		/// <returns><c>true</c> si la función ha ido correcta, <c>false</c> en caso contrario.</returns>
		public bool GetComboItems(out ImageComboItem[] comboItems, NorreTra.Databases.ComboItems dataType, bool bGetAll)
		{
			IDB db = IDB.Create ();
			List<ImageComboItem> list = new List<ImageComboItem>();
			
			// Sobreescribimos la consulta con la que hay que rellenar la ComboBox en función del tipo
			db = GetReader(dataType, bGetAll);
			
			// Ejecutamos la consulta por defecto
			while (db.Read ()) 
			{
				if(CanSeeItem(db.GetString("Codigo"), dataType))
				{
					ImageComboItem item = new DrasaNix.ImageComboItem();
					item.Key = db.GetString("Codigo");
					item.Item = db.GetString ("Codigo") + " - " +  db.GetString ("Descripcion");
					list.Add(item);
				}
			}
			db.CloseReader();
			
			comboItems = list.ToArray();
			
			return !db.HasErrors;
		}
		
		/// <summary>
		/// Rellena una ComboBox con los datos a los que puede acceder el usuario activo en el programa
		/// </summary>
		/// <param name="combo">ComboBox que se quiere rellenar</param>
		/// <param name="clearExisting">Si es <c>true</c> se borran todos los elementos de la ComboBox antes de
		/// añadir los nuevos elementos. Si es <c>false</c> los elementos se añaden a los que ya hay.</param>
		/// <param name="dataType">Elemento que se va a usar para rellenarla</param>
		/// <returns><c>true</c> si el proceso ha finalizado correctamente o <c>false</c> en caso contrario.</returns>
		public bool FillCombo(ComboBox combo, bool clearExisting, NorreTra.Databases.ComboItems dataType)
		{
			IDB db;
			
			// Types with no table name produce an empty FROM clause, and the query is expected to
			// fail.
			db = IDB.Create("SELECT Codigo, Descripcion FROM " + GetTableName(dataType) + " ORDER BY Codigo ASC");

			if(clearExisting)
			{
				combo.Clear();
			}
			
			while (db.Read()) 
			{
				if(CanSeeItem(db.GetString("Codigo"), dataType))
				{
					combo.AddItem(db.GetString ("Codigo") + " - " + db.GetString ("Descripcion"), db.GetString("Codigo"));
				}// if 
			}// while
			
			
			db.CloseReader();
			
			
			
			// Nothing is preselected when every row was filtered out or the table is empty.
			if(combo.ItemCount > 0)
			{
				switch(dataType)
				{
					case NorreTra.Databases.ComboItems.Department:
						// Si el usuario es responsable de centro o de ubicación hacemos que seleccione esto en la
						// combo
						if(ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
						{
							// A department manager is locked onto their own department: the combo
							// is selected and disabled.
							combo.SelectItem(ZallaTec.Privileges.ActivePrivileges.EmployeeDepartment);
							combo.Enabled = false;
						}
						else
						{
							combo.SelectedIndex = 0;
						}
						break;
					case NorreTra.Databases.ComboItems.Center:
						// Si el usuario es responsable de centro o de ubicación hacemos que seleccione esto en la
						// combo
						if(ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesCenter)
						{
							// A centre manager is locked onto their own centre in the same way.
							combo.SelectItem(ZallaTec.Privileges.ActivePrivileges.EmployeeCenter);
							combo.Enabled = false;
						}
						else
						{
							combo.SelectedIndex = 0;
						}						
						break;						
					default:
						combo.SelectedIndex = 0;
						break;
				}// switch
			}// if count > 0
			
			return !db.HasErrors;
		}
		

		/// <summary>
		/// Obtiene los elementos para rellenar una ComboBox de empleados dependiendo de los privilegios del usuario activo
		/// </summary>
		/// <param name="comboItems">Los ComboBoxItems a rellenar</param>
		/// <returns><c>true</c> en caso de terminar correctamente, <c>false</c> en caso contrario.</returns>
		public bool GetEmployeeComboItems(out ImageComboItem[] comboItems)
		{
			List<ImageComboItem> list = new List<ImageComboItem>();
			ImageComboItem item;
			
			IDB db = GetEmployeeReader();
			
			while(db.Read ())
			{
				if(ZallaTec.Privileges.IsInEmployees(db.GetString("Codigo")))
				{
					item = new ImageComboItem();
					item.Key = db.GetString("Codigo");
					// Only visible employees are listed, whatever their hire state. The Activo
					// count is read by the query but ignored here.
					item.Item = db.GetString("Codigo") + " - " + db.GetString("Nombre") + " " + db.GetString("Apellidos");
					list.Add(item);
				}// if
			}// while
			
			db.CloseReader();
			
			comboItems = list.ToArray();
			
			return !db.HasErrors;
		}
		
		/// <summary>
		/// Obtiene los elementos para rellenar una ComboBox de empleados dependiendo de los privilegios del usuario activo
		/// </summary>
		/// <param name="comboItems">Los ComboBoxItems a rellenar</param>
		/// <returns><c>true</c> en caso de terminar correctamente, <c>false</c> en caso contrario.</returns>
		public bool GetHiredEmployeeComboItems(out ImageComboItem[] comboItems)
		{
			List<ImageComboItem> list = new List<ImageComboItem>();
			ImageComboItem item;
			
			// Counts each employee's hire and leave records dated up to today. An odd count is
			// read as currently hired, so one hire plus one leave (count 2) is excluded, and a
			// rehire (count 3) is included.
			IDB db = IDB.Create("SELECT a.Codigo, a.Nombre, a.Apellidos, b.Activo FROM EMPLEADOS[c] a JOIN " + 
			                    "(SELECT IdEmpleado, Count(*) as Activo FROM EMPLEADOS_ALTABAJA[c]" + 
			                    " WHERE Fecha<='" + Utils.Conversor.DateToString(DateTime.Today) + "' GROUP BY IdEmpleado) " + 
			                    "b ON a.Codigo = b.IdEmpleado");
			
			while(db.Read ())
			{
				if(ZallaTec.Privileges.IsInEmployees(db.GetString("Codigo")) && (db.GetInt("Activo") % 2) == 1)
				{
					item = new ImageComboItem();
					item.Key = db.GetString("Codigo");
					item.Item = db.GetString("Codigo") + " - " + db.GetString("Nombre") + " " + db.GetString("Apellidos");
					list.Add(item);
				}// if
			}// while
			
			db.CloseReader();
			
			comboItems = list.ToArray();
			
			return !db.HasErrors;
		}

		/// <summary>
		/// Rellena la ComboBox de empleados en función del programa que se esté usando
		/// </summary>
		/// <param name="combo">Combo que se va a rellenar con los nombres de los empleados</param>
		/// <param name="clearExisting">Si es <c>true</c> se borran los items que pudiera tener la ComboBox antes de añadir
		/// los nuevos items</param>
		/// <returns><c>true</c> si se añaden los elementos a la ComboCox <c>false</c> en caso contrario.</returns>
		public bool FillEmployeeCombo(ComboBox combo, bool clearExisting)
		{
			// The privilege is read before filling the combo so that self-only users are locked
			// onto their own entry afterwards.
			bool canOnlySeeMyself = CanOnlySeeMyself;
			IDB db = GetEmployeeReader();

			if(clearExisting)
			{
				combo.Clear();
			}
			
			while (db.Read()) 
			{
				if(ZallaTec.Privileges.IsInEmployees(db.GetString("Codigo")))
				{
					combo.AddItem(db.GetString ("Codigo") + " - " +
					              db.GetString ("Nombre") + " " +
					              db.GetString ("Apellidos"),
					              db.GetString("Codigo"));
				}// if 
			}// while
			
			db.CloseReader();
			
			if(combo.ItemCount > 0)
			{
				if(canOnlySeeMyself)
				{
					// Self-only users get the combo selected on their own code and disabled.
					combo.SelectItem(ZallaTec.Privileges.ActivePrivileges.EmployeeCode);
					combo.Enabled = false;
				}
				else
				{
					combo.SelectedIndex = 0;
				}
			}// if count > 0
			
			return !db.HasErrors;
		}
		
		#region Database
		/// <summary>
		/// Crea un DataReader con la posibilidad de filtrar los resultados en función de los privilegios del
		/// usuario que esté usando el programa
		/// </summary>
		/// <param name="dataType">El datatype para el que se tiene que crear el DataReader</param>
		/// <returns>El DataRedearescrito en el disco o en memoria</returns>
		private IDB GetPrivilegeAwareReader(NorreTra.Databases.ComboItems dataType)
		{
			string where = string.Empty;
			
			// Root users and users who can see all employees, or those in their charge, get no
			// filter and see every row.
			if(!ZallaTec.UserInfo.Root &&
               !ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesAll && 
               !ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesInCharge)
			{
				// With both centre and department privileges the conditions are combined with AND,
				// so only the intersection is visible.
				if(ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesCenter)
				{
					where = "IdCentro='" + EscapeSqlValue(ZallaTec.Privileges.ActivePrivileges.EmployeeCenter) + "'";
				}
				if(ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
				{
					if(where != string.Empty)
					{
						where += " AND ";
					}
					
					where += "IdUbicacion='" + EscapeSqlValue(ZallaTec.Privileges.ActivePrivileges.EmployeeDepartment) + "'";
				}
				
				if(where != string.Empty)
				{
					where = " WHERE " + where;
				}
				else
				{
					where = " WHERE Codigo='" + EscapeSqlValue(ZallaTec.Privileges.ActivePrivileges.EmployeeCode) + "'";
				}
			}// if no root
			
			// Only the items referenced by the employees the user can see are listed. For example,
			// calendars are limited to the IdCalendario values of those employees.
			if(where != string.Empty)
			{
				// Solamente en estos casos hay que rellenar el mapa de seleccion ya que hay que hacer esta selección
				// con una consulta anidada
				string field;
				switch(dataType)
				{
					case NorreTra.Databases.ComboItems.Calendar:
						field = "IdCalendario";
						break;
					case NorreTra.Databases.ComboItems.WorkingDay:
						field = "IdHorario";
						break;
					case NorreTra.Databases.ComboItems.Profile:
						field = "IdPerfil";
						break;
					default:
						// Only Calendar, WorkingDay and Profile can reach this point. Any other
						// type throws, but only when a filter is active.
						throw new Exception ("This method only accepts privilege depending on data types");
				}// switch
				
				where = "WHERE Codigo IN (SELECT " + field + " FROM EMPLEADOS[c]" + where + ")";
			}
			IDB db = IDB.Create();
			
			// Añadirmos el order by
			db.Query("SELECT Codigo, Descripcion FROM " + GetTableName(dataType) + " " + where + "  ORDER BY Codigo ASC");
			
			return db;
		}
		
		/// <summary>
		/// Crea un DataReader apropiado para leer los empleados a los que el usuario tiene acceso.
		/// </summary>
		/// <returns>Un DataReader que contiene todos los registros de EMPLEADOS a los que el empleado tiene acceso.
		/// El DataReader se puede administrar en función de las columnas que se quieran obtener (para más información
		/// véase <see cref="IDB.DataReaderColumns"/>)</returns>
		public IDB GetEmployeeReader()
		{
			return GetEmployeeReader(string.Empty);
		}
		
		/// <summary>
		/// Creates a data reader for the employees, with the ability to filter by the selected office and company.
		/// </summary>
		/// <param name="userFilter">Additional filter to use when getting the employees.</param>
		/// <returns>The data reader with all of the employees.</returns>
		public IDB GetEmployeeReader(string userFilter)
		{
			return GetEmployeeReader(userFilter, false);
		}
		
		/// <summary>
		/// Crea un DataReader apropiado para leer todos los empleados de la base de datos.
		/// </summary>
        /// <param name="userFilter">Condición adicional para el SQL</param>
        /// <param name="ignorePrivileges">Si es <c>true</c> se ignoran los privilegios del empleado.</param>
		/// <returns>Un DataReader que contiene todos los registros de EMPLEADOS a los que el empleado tiene acceso.
        /// El DataReader se puede administrar en función de las columnas que se quieran obtener (para más información
		/// véase <see cref="IDB.DataReaderColumns"/>)</returns>
		public IDB GetEmployeeReader(string userFilter, bool ignorePrivileges)
		{
			List<string> list = new List<string>();
			string where = string.Empty;
			
			// Uses the same visibility rules as GetPrivilegeAwareReader, but collected as a list
			// of conditions joined with AND.
			if(!ZallaTec.UserInfo.Root &&
               !ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesAll && 
               !ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesInCharge)
			{
				
				if(ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesCenter)
				{
					list.Add("IdCentro = '" + EscapeSqlValue(ZallaTec.Privileges.ActivePrivileges.EmployeeCenter) + "'");
				}
				if(ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
				{
					list.Add("IdUbicacion = '" + EscapeSqlValue(ZallaTec.Privileges.ActivePrivileges.EmployeeDepartment) + "'");
				}
				
				if(list.Count == 0)
				{
					// Si el usuario no tiene acceso a ninguna ubicación o centro, sólo puede entrar en su ficha de empleado
					list.Add("Codigo = '" + EscapeSqlValue(ZallaTec.Privileges.ActivePrivileges.EmployeeCode) + "'");
				}
			}// if no privilegios
			
			// The caller's filter is added in parentheses, without escaping. It is ANDed with the
			// privilege conditions, so it can only narrow the result.
			if(userFilter != string.Empty)
			{
				list.Add("(" + userFilter + ")");
			}
			
			if(list.Count > 0)
			{
				where = "WHERE " + string.Join (" AND ", list.ToArray());
			}
			
			IDB db;
			
			// The inner join keeps only employees with at least one hire or leave record dated
			// today or earlier.
			db = IDB.Create("SELECT a.Codigo, a.Nombre, a.Apellidos, b.Activo " +
			                "FROM EMPLEADOS[c] a " +
			                "JOIN " +
			                "(SELECT IdEmpleado, Count(*) Activo FROM EMPLEADOS_ALTABAJA[c] " + 
			                "WHERE Fecha<='" + Utils.Conversor.DateToString(DateTime.Today) + "' GROUP BY IdEmpleado) b " +
			                "ON a.Codigo=b.IdEmpleado " + where + " ORDER BY Codigo ASC");
			
			return db;
		}
	
		/// <summary>
		/// Devuelve el DataReader apropiado para un item del datatype dado. Esta método está diseñado para que sólo devuelva
		/// en cada caso los elementos a los que se puede acceder con el programa. Esto es, según el programa activo puede
		/// que no todas las incidencias, por ejemplo, se devuelvan en función de los privilegios del usuario activo en ese
		/// momento.
		/// </summary>
		/// <param name="dataType">El tipo de datos para el que es necesario el DataReader.</param>
		/// <returns>Un DataReader de una tabla en función del parámetro dataType que sólo contiene los
		/// registros a los que el usuario puede acceder.</returns>
		public IDB GetReader(NorreTra.Databases.ComboItems dataType)
		{
			switch(dataType)
			{
				case NorreTra.Databases.ComboItems.WorkingDay:
				case NorreTra.Databases.ComboItems.Calendar:
				case NorreTra.Databases.ComboItems.Profile:
					return GetPrivilegeAwareReader(dataType);
				case NorreTra.Databases.ComboItems.AllowedPunchesIncidences:
					// The punch creating form sorts these events into its entry and exit lists by Tipo.
					return IDB.Create("SELECT Codigo, Descripcion, Tipo FROM " + GetTableName(dataType) + " ORDER BY Codigo ASC");
				default:
					return IDB.Create("SELECT Codigo, Descripcion FROM " + GetTableName(dataType) + " ORDER BY Codigo ASC");
			}
		}
		
		/// <summary>
		/// Devuelve el DataReader apropiado para un item del datatype dado. Esta método está diseñado para que sólo devuelva
		/// en cada caso los elementos a los que se puede acceder con el programa. Esto es, según el programa activo puede
		/// que no todas las incidencias, por ejemplo, se devuelvan en función de los privilegios del usuario activo en ese
		/// momento.
		/// </summary>
		/// <param name="dataType">El tipo de datos para el que es necesario el DataReader.</param>
		/// <param name="bGetAll"><c>true</c> para obtener todos los items del tipo <paramref name="dataType"/> independientemente de los privilegios del usuario
		/// que tenga activo el programa, <c>false</c> para obtener sólo los items que el usuario puede ver.</param>
		/// <returns>Un DataReader de una tabla en función del parámetro dataType que sólo contiene los
		/// registros a los que el usuario puede acceder.</returns>
		public IDB GetReader(NorreTra.Databases.ComboItems dataType, bool bGetAll)
		{
			// bGetAll is accepted but has no effect: privilege-aware types are always filtered.
			switch(dataType)
			{
				case NorreTra.Databases.ComboItems.WorkingDay:
				case NorreTra.Databases.ComboItems.Calendar:
				case NorreTra.Databases.ComboItems.Profile:
					return GetPrivilegeAwareReader(dataType);
				default:
					return IDB.Create("SELECT Codigo, Descripcion FROM " + GetTableName(dataType) + " ORDER BY Codigo ASC");
			}
		}
		
		/// <summary>
		/// Comprueba si un elemento en la base de datos puede ser accedido por el usuario que esté usando el programa
		/// en ese momento.
		/// </summary>
		/// <param name="id">ID del elemento a comprobar</param>
		/// <param name="dataType">El tipo de elemento que se va a comprobar.</param>
		/// <returns><c>true</c> si el usuario puede acceder al elemento, <c>false</c> en caso contrario.</returns>
		private bool CanSeeItem(string id, NorreTra.Databases.ComboItems dataType)
		{
			switch(dataType)
			{
				case NorreTra.Databases.ComboItems.WorkingDay:
					return ZallaTec.Privileges.CanSeeWorkday(id);
				case NorreTra.Databases.ComboItems.Profile:
					return ZallaTec.Privileges.CanSeeProfile(id);
				case NorreTra.Databases.ComboItems.Calendar:
					return ZallaTec.Privileges.CanSeeCalendar(id);
				case NorreTra.Databases.ComboItems.Center:
					// A centre manager sees only their own centre, and everyone else sees all
					// centres. Department below follows the same rule.
					if(ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesCenter)
					{
						return id == ZallaTec.Privileges.ActivePrivileges.EmployeeCenter;
					}
					else
					{
						return true;
					}
				case NorreTra.Databases.ComboItems.Department:
					if(ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
					{
						return id == ZallaTec.Privileges.ActivePrivileges.EmployeeDepartment;
					}
					else
					{
						return true;
					}
				default:
					return true;
			}
		}
		
		/// <summary>
		/// Duplica las comillas simples de un valor para poder incluirlo en un literal SQL.
		/// </summary>
		/// <param name="value">Valor a escapar</param>
		/// <returns>El valor escapado</returns>
		private static string EscapeSqlValue(string value)
		{
			// Doubling the quotes keeps a value such as O'Neil inside the SQL literal. A null
			// value is returned as null.
			return value == null ? value : value.Replace("'", "''");
		}
		#endregion
		#region General databases
		/// <summary>
		/// Rellena la ComboBox de los años desde el año actual menos 10 hasta el año actual más 10.
		/// </summary>
		/// <param name="cmb">ComboBox que se quiere rellenar</param>
		/// <param name="bClear">Si es <c>true</c> los items que la ComboBox contenía antes se borran</param>
		public void FillYearsCombo(ComboBox cmb, bool bClear)
		{
			if(bClear)
			{
				cmb.Clear();
			}
			
			// Lists 21 years, from the current year minus 10 to the current year plus 10. In 2020
			// that is 2010 to 2030.
			for(int cur = DateTime.Now.Year - 10; cur <= DateTime.Now.Year + 10; cur++)
			{
				cmb.AddItem(cur.ToString(), cur.ToString());
			}// for 
			
			cmb.SelectItem(DateTime.Now.Year.ToString());
		}// FillYearsCombo
		
		
		/// <summary>
		/// Rellena la ComboBox de los días semanales rellenándola con los valores de 
		/// lunes - martes - miercoles - jueves - viernes - sabado - domingo
		/// </summary>
		/// <param name="cmb">ComboBox que se va a rellenar</param>
		/// <param name="bClear">Si es <c>true</c> se borran los items que ya hubiera en la ComboBox</param>
		public void FillDaysCombo(ComboBox cmb, bool bClear)
		{
			if(bClear)
			{
				cmb.Clear();
			}
			
			// The values are DayOfWeek integers, so Monday is "1" and Sunday is "0" even though
			// Sunday is listed last.
			cmb.AddItem(Utils.CalendarFunctions.GetDayName(DayOfWeek.Monday), ((int)DayOfWeek.Monday).ToString());
			cmb.AddItem(Utils.CalendarFunctions.GetDayName(DayOfWeek.Tuesday), ((int)DayOfWeek.Tuesday).ToString());
			cmb.AddItem(Utils.CalendarFunctions.GetDayName(DayOfWeek.Wednesday), ((int)DayOfWeek.Wednesday).ToString());
			cmb.AddItem(Utils.CalendarFunctions.GetDayName(DayOfWeek.Thursday), ((int)DayOfWeek.Thursday).ToString());
			cmb.AddItem(Utils.CalendarFunctions.GetDayName(DayOfWeek.Friday), ((int)DayOfWeek.Friday).ToString());
			cmb.AddItem(Utils.CalendarFunctions.GetDayName(DayOfWeek.Saturday), ((int)DayOfWeek.Saturday).ToString());
			cmb.AddItem(Utils.CalendarFunctions.GetDayName(DayOfWeek.Sunday), ((int)DayOfWeek.Sunday).ToString());
				
			cmb.SelectItem(((int)DayOfWeek.Monday).ToString());
		}// FillDaysCombo
		
		/// <summary>
		/// Rellena la ComboBox con los valores de enero a diciembre y les asigna los valores correspondientes del 1 al 12 en la propiedad
		/// tag de cada item.
		/// </summary>
		/// <param name="cmb">ComboBox que se va a rellenar</param>
		/// <param name="bClear">Si es <c>true</c> se borran los items de la ComboBox que hubiera antes.</param>
		public void FillMonthCombo(ComboBox cmb, bool bClear)
		{
			if(bClear)
			{
				cmb.Clear();
			}
			
			for(int i = 1; i <= 12; i++)
			{
				cmb.AddItem(Utils.CalendarFunctions.GetMonthName(i), i.ToString());
			}
			
			// Items are added in order for months 1 to 12, so month minus one is the index of the
			// current month.
			cmb.SelectedIndex = DateTime.Now.Month - 1;
		}// FillMonthCombo
		#endregion
		
		/// <summary>
		/// Dependiendo del tipo de datos que se quiere obtener obtiene un nombre de tabla u otro. Además
		/// en función del usuario que está usando el sistema puede modificar el nombre de la tabla para
		/// que sólo devuelva unos determinados registros (por ejemplo, si el usuario es responsable de 
		/// centros).
		/// </summary>
		/// <param name="dataType">Tipo de datos a obtener.</param>
		/// <returns>El nombre de la tabla que se usa para rellenar las ComboBoxes.</returns>
		private string GetTableName(NorreTra.Databases.ComboItems dataType)
		{
			switch(dataType)
			{
				case NorreTra.Databases.ComboItems.Accumulator:
					return "ACUMULADORES[c]";
				case NorreTra.Databases.ComboItems.Incidence:
					return "INCIDENCIAS[c]";
				case NorreTra.Databases.ComboItems.IncidenceWithoutFaults:
					// Incidence codes that start with S are excluded.
					return "INCIDENCIAS[c] WHERE Codigo NOT LIKE 'S%'";
				case NorreTra.Databases.ComboItems.OperativeIncidenceWithoutAbsences:
					// Also excludes code '0000'.
					return "INCIDENCIAS[c] WHERE Codigo NOT LIKE 'S%' AND Codigo <> '0000'";
				case NorreTra.Databases.ComboItems.AllowedPunchesIncidences:
					return "INCIDENCIAS[c] WHERE PermiteFichaje = 1 AND Codigo <> '0000'";
				case NorreTra.Databases.ComboItems.AllowedPunchesIncidencesWithoutAbsences:
					// Excludes incidences of Tipo 3 rather than by code prefix.
					return "INCIDENCIAS[c] WHERE PermiteFichaje = 1 AND Tipo <> 3";
				case NorreTra.Databases.ComboItems.WorkingDay:
					return "HORARIOS[c]";
				case NorreTra.Databases.ComboItems.Cost:
					return "COSTES[c]";
				case NorreTra.Databases.ComboItems.PayrollItem:
				case NorreTra.Databases.ComboItems.CostConcepts:
					return "COSTES_CONCEPTOS[c]";
				case NorreTra.Databases.ComboItems.Department:
					if(ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
					{
						// The filter is built into the returned name, so callers that add their
						// own WHERE clause cannot use these types.
						return "UBICACIONES[c] WHERE Codigo = '" + EscapeSqlValue(ZallaTec.Privileges.ActivePrivileges.EmployeeDepartment) + "'";
					}
					else
					{
						return "UBICACIONES[c]";
					}
				case NorreTra.Databases.ComboItems.Center:
					if(ZallaTec.Privileges.ActivePrivileges.CanSeeEmployeesCenter)
					{
						return "CENTROS[c] WHERE Codigo = '" + EscapeSqlValue(ZallaTec.Privileges.ActivePrivileges.EmployeeCenter) + "'";
					}
					else
					{
						return "CENTROS[c]";
					}
				case NorreTra.Databases.ComboItems.Calendar:
					return "CALENDARIO_PERFIL[c]";
				case NorreTra.Databases.ComboItems.Terminals:
					return "TERMINALES[c]";
				case NorreTra.Databases.ComboItems.DayType:
					return "TIPO_DIA[c]";
				case NorreTra.Databases.ComboItems.Profile:
					return "PERFILES[c]";
				case NorreTra.Databases.ComboItems.Interruption:
					return "INTERRUPCIONES[c]";
				default:
					// Unknown types give an empty table name, which produces invalid SQL in the
					// callers.
					return string.Empty;
			}
		}
		
		/// <summary>
		/// Rellena la ComboBox que se ha pasado como parámetro con los 4 tipos de periodos que hay:
		/// 	- Sin periodo
		/// 	- Semanal
		/// 	- Mensual
		/// 	- Anual
		/// </summary>
		/// <param name="cmb">cmb para rellenar</param>
		public void LoadTrimCombo(ComboBox cmb)
		{
			// Always clears the combo first. Unlike the other fill methods there is no flag to
			// keep existing items.
			cmb.Clear();

			cmb.AddItem(LiteControls.Idioma.GeneralTexts.PeriodNone, ((int)NorreTra.PeriodTypes.NoPeriod).ToString());
			cmb.AddItem(LiteControls.Idioma.GeneralTexts.Weekly, ((int)NorreTra.PeriodTypes.WeeklyPeriod).ToString());
			cmb.AddItem(LiteControls.Idioma.GeneralTexts.Monthly, ((int)NorreTra.PeriodTypes.MonthlyPeriod).ToString());
			cmb.AddItem(LiteControls.Idioma.GeneralTexts.Annual, ((int)NorreTra.PeriodTypes.AnnualPeriod).ToString());
			
			// The weekly period is selected by default.
			cmb.SelectItem(((int)NorreTra.PeriodTypes.WeeklyPeriod).ToString());
		}
	}
}
