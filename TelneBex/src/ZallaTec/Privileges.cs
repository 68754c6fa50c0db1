/*
 * Reads companies, employees, terminals and access time slots from tables whose names end in the
 * company code, and decides what the logged-in user may see. At login, SetActiveUser checks the
 * credentials and fills UserInfo. SetActivePrivileges then fills the shared static
 * ActivePrivileges with terminals, the user's own center and department, per-terminal
 * communication flags and, when the user sees only employees in charge, the supervised employees.
 * The visibility checks and GetPrivilegeConditions read UserInfo.Root and ActivePrivileges, so
 * they depend on that order. The remaining loaders fill EnterpriseInfo objects and combo boxes for
 * screens that list companies and employees.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DrasaNix;
using BD;
using Stimulsoft.Report;

using CommonData.AccessSettings;
using NorreTra.Idioma;
using Utils;
using Library.ExtensionMethods;
using System.Windows.Forms;

namespace ZallaTec
{
  public class Privileges
  {

    /// <summary>
    /// Key of the leading "none" entry that EmployeeList adds, so a caller can tell that choice
    /// apart from a real employee code.
    /// </summary>
    private const string m_szNoneKey = "x";

    /// <summary>
    /// Shared state for every visibility check below; it holds meaningful data only after
    /// SetActivePrivileges has run.
    /// </summary>
    public static EnterpriseInfo ActivePrivileges;

    /// <summary>
    /// Bound of the day loop in ObtainAccessConfFromDb; day 0 maps to columns Desde1/Hasta1 and day
    /// 6 to Desde7/Hasta7.
    /// </summary>
    public static int DaysInWeek
    {
      get { return 7; }
    }

    /// <summary>
    /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil becomes
    /// O''Neil; null is returned unchanged.
    /// </summary>
    private static string EscapeSql(string value)
    {
      return value == null ? value : value.Replace("'", "''");
    }

    /// <summary>
    /// Rebuilds the combo from the EMPRESAS table, one item per company keyed by its code, and
    /// loads each company's employees and terminals as it goes. The first item is selected when any
    /// company exists. The returned flag reflects only the company query, because the results of
    /// LoadUsers and LoadTerminals are not used here.
    /// </summary>
    public static bool EnterpriseList(List<EnterpriseInfo> enterprises, LiteComboBox _comboBox)
    {
      IDB idb = IDB.Create("SELECT * FROM EMPRESAS ORDER BY Codigo");

      _comboBox.Clear();

      if (enterprises == null) enterprises = new List<EnterpriseInfo>(); else enterprises.Clear();
      while (idb.Read())
      {
        _comboBox.AddItem(idb.GetString("Codigo") + " - " + idb.GetString("Descripcion"), idb.GetString("Codigo"));
        EnterpriseInfo e = new EnterpriseInfo();
        e.Code = idb.GetString("Codigo");
        e.Description = idb.GetString("Descripcion");
        e.Center = idb.GetString("EtiquetaCentro");
        e.Department = idb.GetString("EtiquetaUbicacion");

        LoadUsers(ref e);
        LoadTerminals(ref e);
        enterprises.Add(e);
      }
      idb.CloseReader();

      if (_comboBox.ItemCount != 0)
      {
        _comboBox.SelectedIndex = 0;
      }

      return !idb.HasErrors;
    }

    /// <summary>
    /// Fills the combo with a leading "none" entry keyed m_szNoneKey, then one "code - name
    /// surname" entry per employee, keyed by employee code. Enterprise.Employees must already be
    /// loaded.
    /// </summary>
    public static void EmployeeList(EnterpriseInfo Enterprise, LiteComboBox _comboBox)
    {
      _comboBox.Clear();
      _comboBox.AddItem(ZallaTec.Idioma.Miscelanea.None, m_szNoneKey);

      for (int i = 0; i <= Enterprise.Employees.Count - 1; i++)
      {
        _comboBox.AddItem(Enterprise.Employees[i].Code + " - " + Enterprise.Employees[i].Name + " " + Enterprise.Employees[i].Surname, Enterprise.Employees[i].Code);
      }
    }

    /// <summary>
    /// Depth-first walk of the supervisor tree: it adds the supervisor, then recurses into every
    /// employee whose IdResponsable is that code. For example, with A over B and B over C, the list
    /// ends as A, B, C. The returned flag covers only this level's query; nested results are
    /// discarded.
    /// </summary>
    public static bool LoadEmployeesOf(string supervisor)
    {
      // A supervisor cycle in the data (an employee in charge of himself, or of his own supervisor) loads each employee once
      if (ActivePrivileges.Employees.Exists(e => e.Code == supervisor)) return true;
      // An employee code with no row still adds an EmployeeInfo, whose fields stay at their
      // defaults.
      ActivePrivileges.Employees.Add(GetEmployeeInfo(supervisor, ActivePrivileges.Code));

      IDB idb = IDB.Create("SELECT Codigo FROM EMPLEADOS" + ActivePrivileges.Code + " WHERE IdResponsable='" + EscapeSql(supervisor) + "'");
      while (idb.Read())
      {
        LoadEmployeesOf(idb.GetString("Codigo"));
      }
      idb.CloseReader();

      return !idb.HasErrors;
    }

    /// <summary>
    /// If several rows match, the last one wins. Query errors are shown in a message box and do not
    /// stop the caller.
    /// </summary>
    private static EmployeeInfo GetEmployeeInfo(string code, string companyId)
    {
      EmployeeInfo info = new EmployeeInfo();

      IDB idb = IDB.Create("SELECT Codigo, Nombre, Apellidos, IdPerfil, IdHorario, IdCalendario FROM EMPLEADOS" + companyId + " WHERE Codigo = '" + EscapeSql(code) + "'");
      while (idb.Read())
      {
        info.Code = idb.GetString("Codigo");
        info.ProfileId = idb.GetString("IdPerfil");
        info.WorkdayId = idb.GetString("IdHorario");
        info.CalendarId = idb.GetString("IdCalendario");
        info.Name = idb.GetString("Nombre");
        info.Surname = idb.GetString("Apellidos");
      }
      idb.CloseReader();

      if (idb.HasErrors)
      {
        MessageBox.Show(IDB.Err.Description, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      return info;
    }

    /// <summary>
    /// Like LoadUsers, but also reads the password, privilege bits, per-terminal access
    /// configuration and fingerprint count of each employee.
    /// </summary>
    public static bool LoadUsersExt(ref EnterpriseInfo Enterprise)
    {
      IDB idb = IDB.Create("SELECT Codigo, Nombre, Apellidos, IdPerfil, IdHorario, IdCalendario, Password, Privilegios FROM EMPLEADOS" + Enterprise.Code + " ORDER BY Codigo");

      Enterprise.Employees = new List<EmployeeInfo>();
      EmployeeInfo info = new EmployeeInfo();
      while (idb.Read())
      {
        info.Code = idb.GetString("Codigo");
        info.ProfileId = idb.GetString("IdPerfil");
        info.WorkdayId = idb.GetString("IdHorario");
        info.CalendarId = idb.GetString("IdCalendario");
        info.Name = idb.GetString("Nombre");
        info.Surname = idb.GetString("Apellidos");
        info.Password = idb.GetString("Password");
        info.Privileges = idb.GetInt("Privilegios");

        // One or more extra queries per employee row, so the cost grows with the employee count.
        ObtainAccessConfFromDb(ref info, Enterprise.Code);

        Enterprise.Employees.Add(info);
      }
      idb.CloseReader();

      // The fingerprint counts are read only if the employee query succeeded; the returned flag
      // then reflects the last query run.
      if (!idb.HasErrors)
      {
        idb = IDB.Create("SELECT IdEmpleado, count(Dedo) AS FingerprintCount FROM EMPLEADOS_HUELLAS" + Enterprise.Code + " GROUP BY IdEmpleado");
        int aux = 0;
        while (idb.Read())
        {
          string idEmp = idb.GetString("IdEmpleado");
          int fingerprintCount = idb.GetInt("FingerprintCount");
          aux = Enterprise.Employees.FindIndex(e => e.Code == idEmp);
          // Fingerprint rows for codes not in the list are skipped. Employees with no fingerprint
          // rows keep their default count.
          if (aux < 0) continue;
          EmployeeInfo eInfo = Enterprise.Employees[aux];
          eInfo.FingerprintCount = fingerprintCount;
          // Reading the element, changing it and storing it back at the same index updates the
          // list whether EmployeeInfo is a struct or a class.
          Enterprise.Employees[aux] = eInfo;
        }
        idb.CloseReader();
      }

      return !idb.HasErrors;
    }

    public static string GetPrivilegeConditions()
    {
      return GetPrivilegeConditions("e");
    }

    /// <summary>
    /// Builds a SQL filter with a leading space so it can be appended to a query. It returns an
    /// empty string for root users and for users who may see all employees or only those in charge.
    /// Otherwise the center and department filters are joined with AND, e.g. " WHERE
    /// e.IdCentro='C1' AND e.IdUbicacion='D1'". When neither applies, the user is limited to their
    /// own row.
    /// </summary>
    public static string GetPrivilegeConditions(string tableName)
    {
      string cond = string.Empty;

      if (!UserInfo.Root &&
          !ActivePrivileges.CanSeeEmployeesAll &&
          !ActivePrivileges.CanSeeEmployeesInCharge)
      {
        if (ActivePrivileges.CanSeeEmployeesCenter)
        {
          cond = tableName + ".IdCentro='" + EscapeSql(ActivePrivileges.EmployeeCenter) + "'";
        }

        if (ActivePrivileges.CanSeeEmployeesDepartment)
        {
          if (cond != string.Empty)
          {
            cond += " AND ";
          }

          cond += tableName + ".IdUbicacion='" + EscapeSql(ActivePrivileges.EmployeeDepartment) + "'";
        }

        if (cond != string.Empty)
        {
          cond = " WHERE " + cond;
        }

        else
        {
          cond = " WHERE " + tableName + ".Codigo='" + EscapeSql(ActivePrivileges.EmployeeCode) + "'";
        }
      }

      return cond;
    }

    /// <summary>
    /// A code counts as visible only when in-charge mode applies to a non-root user; the scan then
    /// runs over the Employees list built by LoadEmployeesOf.
    /// </summary>
    public static bool IsInEmployees(string code)
    {
      if (ActivePrivileges.CanSeeEmployeesInCharge &&
          !UserInfo.Root)
      {
        for (int i = 0; i <= ActivePrivileges.Employees.Count - 1; i++)
        {
          if (ActivePrivileges.Employees[i].Code == code)
          {
            return true;
          }
        }

        return false;
      }

      return true;
    }

    /// <summary>
    /// Every enabled scope must match. For example, with both center C1 and department D2 enabled,
    /// an employee in C1 and D3 fails the department check. When no scope is enabled, only the
    /// user's own code passes.
    /// </summary>
    public static bool CanSeeEmployee(string code, string departmentId, string centerId)
    {
      if (UserInfo.Root || ActivePrivileges.CanSeeEmployeesAll)
        return true;

      if (ActivePrivileges.CanSeeEmployeesCenter)
      {
        if (ActivePrivileges.EmployeeCenter != centerId)
          return false;
      }

      if (ActivePrivileges.CanSeeEmployeesDepartment)
      {
        if (ActivePrivileges.EmployeeDepartment != departmentId)
          return false;
      }

      if (ActivePrivileges.CanSeeEmployeesInCharge)
      {
        if (!IsInEmployees(code))
          return false;
      }

      if (!ActivePrivileges.CanSeeEmployeesCenter &&
          !ActivePrivileges.CanSeeEmployeesDepartment &&
          !ActivePrivileges.CanSeeEmployeesInCharge)
      {
        if (ActivePrivileges.EmployeeCode != code)
          return false;
      }

      return true;
    }

    /// <summary>
    /// A profile is visible if at least one employee in charge uses it; outside in-charge mode
    /// every profile is visible. CanSeeCalendar and CanSeeWorkday apply the same rule to their own
    /// fields.
    /// </summary>
    public static bool CanSeeProfile(string code)
    {
      if (ActivePrivileges.CanSeeEmployeesInCharge &&
          !UserInfo.Root)
      {
        for (int i = 0; i <= ActivePrivileges.Employees.Count - 1; i++)
        {
          
          if (ActivePrivileges.Employees[i].ProfileId == code)
          {
            return true;
          }  
        }

        return false;
      }

      return true;
    }

    public static bool CanSeeCalendar(string code)
    {
      if (ActivePrivileges.CanSeeEmployeesInCharge &&
          !UserInfo.Root)
      {
        for (int i = 0; i <= ActivePrivileges.Employees.Count - 1; i++)
        {

          if (ActivePrivileges.Employees[i].CalendarId == code)
          {
            return true;
          }
        }

        return false;
      }

      return true;
    }

    public static bool CanSeeWorkday(string code)
    {
      if (ActivePrivileges.CanSeeEmployeesInCharge &&
          !UserInfo.Root)
      {
        for (int i = 0; i <= ActivePrivileges.Employees.Count - 1; i++)
        {

          if (ActivePrivileges.Employees[i].WorkdayId == code)
          {
            return true;
          }
        }

        return false;
      }

      return true;
    }

    /// <summary>
    /// Replaces Enterprise.Employees with the basic fields of each employee, ordered by code,
    /// without passwords, privileges or access data.
    /// </summary>
    public static bool LoadUsers(ref EnterpriseInfo Enterprise)
    {
      IDB idb = IDB.Create("SELECT Codigo, Nombre, Apellidos, IdPerfil, IdHorario, IdCalendario  FROM EMPLEADOS" + Enterprise.Code + " ORDER BY Codigo");

      Enterprise.Employees = new List<EmployeeInfo>();
      EmployeeInfo info = new EmployeeInfo();
      while (idb.Read())
      {
        info.Code = idb.GetString("Codigo");
        info.ProfileId = idb.GetString("IdPerfil");
        info.WorkdayId = idb.GetString("IdHorario");
        info.CalendarId = idb.GetString("IdCalendario");
        info.Name = idb.GetString("Nombre");
        info.Surname = idb.GetString("Apellidos");
        Enterprise.Employees.Add(info);
      }
      idb.CloseReader();

      return !idb.HasErrors;
    }

    /// <summary>
    /// Builds a dictionary keyed by terminal id, with one entry per row of the access table where
    /// Publico = 0. Tipo 0 takes the three slot ids from the group named in Opcion1, Tipo 1 takes
    /// them straight from Opcion1 to Opcion3, and any other Tipo leaves the mode and slot ids at
    /// their defaults.
    /// </summary>
    private static void ObtainAccessConfFromDb(ref EmployeeInfo info, string szCompanyId)
    {
      IDB idb = IDB.Create("SELECT * FROM PERFILES_ACCESOS" + szCompanyId + " WHERE IdPerfil = '" + EscapeSql(info.Code) + "' AND Publico = 0");

      info.AccessConf = new Dictionary<string, CommonData.AccessSettings.UserAccessSettings>();
      while (idb.Read())
      {
        CommonData.AccessSettings.UserAccessSettings userAccess = new CommonData.AccessSettings.UserAccessSettings();
        userAccess.TimeZones = new List<TimeSlot>();
        userAccess.DeviceId = idb.GetString("IdTerminal");
        // Any non-zero Acceso value grants access.
        userAccess.HasAccess = (idb.GetInt("Acceso") == 0 ? 0 : 1) != 0;
        int accessType = idb.GetInt("Tipo");

        IDB slotIdb = IDB.Create();

        if (accessType == 0)
        {
          userAccess.AccessMode = CommonData.AccessSettings.AccessMode.GroupSlots;
          userAccess.GroupId = idb.GetString("Opcion1");
          
          // The group code is converted to an integer before it is placed in the query. If no
          // group row is found, the slot ids keep their defaults.
          slotIdb.Query("SELECT IdFranja1, IdFranja2, IdFranja3 FROM TERMINALES_GRUPOS" + szCompanyId + " WHERE Codigo = '" + Utils.Conversor.StringToInt(userAccess.GroupId) + "'");
          if (slotIdb.Read())
          {
            userAccess.SlotId1 = slotIdb.GetString("IdFranja1");
            userAccess.SlotId2 = slotIdb.GetString("IdFranja2");
            userAccess.SlotId3 = slotIdb.GetString("IdFranja3");
          }
          slotIdb.CloseReader();
        }
        
        else if (accessType == 1)
        {
          userAccess.AccessMode = CommonData.AccessSettings.AccessMode.UserSlots;
          userAccess.SlotId1 = idb.GetString("Opcion1");
          userAccess.SlotId2 = idb.GetString("Opcion2");
          userAccess.SlotId3 = idb.GetString("Opcion3");
        }

        string[] aSlotId = new string[3];
        aSlotId[0] = userAccess.SlotId1;
        aSlotId[1] = userAccess.SlotId2;
        aSlotId[2] = userAccess.SlotId3;

        slotIdb = IDB.Create();
        // Each slot id is looked up for this terminal. Slots with no matching row are skipped, so
        // TimeZones holds from zero to three entries.
        for (int i = 0; i < aSlotId.Length; i++)
        {
          slotIdb.Query("SELECT * FROM TERMINALES_FRANJAS" + szCompanyId + " WHERE (Codigo = '" + EscapeSql(aSlotId[i]) + "' AND IdTerminal = '" + EscapeSql(userAccess.DeviceId) + "')");
          if (slotIdb.Read())
          {
            TimeSlot timeSlot = new TimeSlot();
            for (int day = 0; day < DaysInWeek; day++)
            {
              if (slotIdb.HasRows)
              {
                timeSlot.SetStartStopTime(day, slotIdb.GetString("Desde" + (day + 1).ToString()), slotIdb.GetString("Hasta" + (day + 1).ToString()));
              }
            }
            userAccess.TimeZones.Add(timeSlot);
          }
        }
        slotIdb.CloseReader();
        // A second row for the same IdTerminal makes Dictionary.Add throw ArgumentException.
        info.AccessConf.Add(userAccess.DeviceId, userAccess);
      }
      idb.CloseReader();
    }

    /// <summary>
    /// Replaces the terminal list. CanCommunicate stays at its default until SetActivePrivileges
    /// applies the privileges_terminals rows.
    /// </summary>
    public static bool LoadTerminals(ref EnterpriseInfo Enterprise)
    {
      IDB idb = IDB.Create("SELECT Codigo, Descripcion FROM TERMINALES" + Enterprise.Code + " ORDER BY Codigo");

      Enterprise.Terminals = new List<TerminalPrivileges>();
      while (idb.Read())
      {
        TerminalPrivileges info = new TerminalPrivileges();
        info.Code = idb.GetString("Codigo");
        info.Description = idb.GetString("Descripcion");
        Enterprise.Terminals.Add(info);
      }
      idb.CloseReader();

      return !idb.HasErrors;
    }

    /// <summary>
    /// Root users reach every terminal. Other users need the terminal in ActivePrivileges.Terminals
    /// with CanCommunicate set.
    /// </summary>
    public static bool IsInTerminals(string code)
    {
      if (UserInfo.Root)
      {
        return true;
      }

      for (int i = 0; i <= ActivePrivileges.Terminals.Count - 1; i++)
      {
        if (ActivePrivileges.Terminals[i].CanCommunicate && ActivePrivileges.Terminals[i].Code == code)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// An unknown id yields an empty name with a true result, as long as the query had no error.
    /// The plain name passed to SetUserName is empty, so a name that fails to decrypt comes back
    /// empty and is not rewritten.
    /// </summary>
    public static bool GetUserName(string userId, out string userName)
    {
      IDB idb = IDB.Create("SELECT id, name FROM users WHERE id = '" + EscapeSql(userId) + "'");
      if (idb.Read())
      {
        userName = SetUserName(idb.GetLong("id").ToString(), string.Empty, idb.GetData("name").ToString());
      }
      else
      {
        userName = string.Empty;
      }

      idb.CloseReader();

      return !idb.HasErrors;
    }

    /// <summary>
    /// A row matches on the name hash when the user belongs to the company with privilege_software
    /// = 1, or is root. The stored hash must equal passwordHash. Success also requires a non-empty
    /// decrypted name, although UserInfo is filled before that test.
    /// </summary>
    public static bool SetActiveUser(string userName, string userHash, string passwordHash, string companyId)
    {
      string szQuery;
      bool bResult = false;

      IDB idb = IDB.Create();
      szQuery = string.Format("SELECT id, name, pass, root FROM users WHERE namehash = '{0}' AND ((companyId = '{1}' AND privilege_software = 1) OR root = 1)", EscapeSql(userHash), EscapeSql(companyId));
      idb.Query(szQuery);
      if (idb.Read())
      {
        if (idb.GetString("pass") == passwordHash)
        {
          long id = idb.GetLong("id");
          UserInfo.Id = id.ToString();
          UserInfo.User = SetUserName(idb.GetLong("id").ToString(), userName, idb.GetData("name").ToString());
          UserInfo.Root = idb.GetBool("root");
          UserInfo.Password = passwordHash;
          bResult = UserInfo.User != string.Empty;
        }
        else
        {
          // A wrong password is reported through error code "1". A missing user with no query
          // error is reported through the InvalidIdPwd text instead.
          IDB.Err.Code = "1";
        }
      }
      else if (!idb.HasErrors)
      {
        IDB.Err.Description = GeneralTexts.InvalidIdPwd;
      }

      idb.CloseReader();
      return bResult;
    }

    /// <summary>
    /// Returns the decrypted stored name. If decryption throws and a plain name was supplied, that
    /// name is encrypted and saved into users.Name for this id, then returned as is.
    /// </summary>
    private static string SetUserName(string userId, string decryptedUserName, string encryptedUserName)
    {
      try
      {
        return Utils.Encryption.Decrypt(encryptedUserName);
      }
      catch
      {
        if (decryptedUserName != string.Empty)
        {
          string[] aFields = new string[] { "Name" };
          string[] aValues = new string[] { Utils.Encryption.Encrypt(decryptedUserName) };
          IDB.Save("users", aFields, aValues, "Id = " + userId);
        }
        return decryptedUserName;
      }
    }

    /// <summary>
    /// Root users get an empty EnterpriseInfo, since every check short-circuits on Root. Other
    /// users get their configuration, then terminals, then their own center and department, then
    /// terminal flags, then their employees in charge. Terminals must be loaded before the flags
    /// loop, which matches rows against that list.
    /// </summary>
    public static bool SetActivePrivileges()
    {
      bool continuar = true;
      if (UserInfo.Root)
      {
        ActivePrivileges = new EnterpriseInfo();
      }
      else
      {
        IDB idb = IDB.Create();
        var config = frmPrivilegeManager.ReadPrivileges(Convert.ToInt64(UserInfo.Id));
        continuar = !idb.HasErrors;

        // When no configuration is returned, nothing else is loaded and ActivePrivileges keeps its
        // previous value.
        if (config != null)
        {
          ActivePrivileges.Load(config);
          idb.CloseReader();

          if (continuar)
          {
            continuar = LoadTerminals(ref ActivePrivileges);
          }

          if (continuar)
          {
            idb.Query("SELECT IdCentro, IdUbicacion FROM EMPLEADOS" + ActivePrivileges.Code + " WHERE Codigo='" + EscapeSql(ActivePrivileges.EmployeeCode) + "'");
            continuar = !idb.HasErrors;
          }

          if (idb.Read())
          {
            ActivePrivileges.EmployeeCenter = idb.GetString("IdCentro");
            ActivePrivileges.EmployeeDepartment = idb.GetString("IdUbicacion");
          }
          idb.CloseReader();

          IDB idbt = IDB.Create();

          if (continuar)
          {
            idbt.Query("SELECT code,cancommunicate FROM privileges_terminals WHERE id='" + EscapeSql(UserInfo.Id) + "'");
            continuar = !idbt.HasErrors;
          }

          while (idbt.Read())
          {
            for (int i = 0; i <= ActivePrivileges.Terminals.Count - 1; i++)
            {
              if (idbt.GetString("code") == ActivePrivileges.Terminals[i].Code)
              {
                TerminalPrivileges privTerm = ActivePrivileges.Terminals[i];
                privTerm.CanCommunicate = idbt.GetBool("cancommunicate");
                ActivePrivileges.Terminals[i] = privTerm;
              }
            }
          }
          idbt.CloseReader();

          // The employee list is rebuilt from the user's own employee code, so it includes the
          // user.
          if (continuar && ActivePrivileges.CanSeeEmployeesInCharge)
          {
            ActivePrivileges.Employees = new List<EmployeeInfo>();
            LoadEmployeesOf(ActivePrivileges.EmployeeCode);
          }
        }
        idb.CloseReader();

        // The result is recomputed from idb's error state alone after all steps.
        continuar = !idb.HasErrors;
        if (!continuar)
        {
          MessageBox.Show(IDB.Err.Description, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      return continuar;
    }

    /// <summary>
    /// Stores the given login and password in UserInfo's static fields.
    /// </summary>
    public static void ConnectData(string login, string password)
    {
      UserInfo.ConnectLogin = login;
      UserInfo.ConnectPassword = password;
    }
  }
}
