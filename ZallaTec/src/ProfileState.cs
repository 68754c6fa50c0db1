/*
 * Holds one profile's settings as in-memory lists and turns each kind of setting into an XML
 * string. Each kind has up to three entry points: one serialises the stored list, one with bEmpty
 * writes the same elements with blank text, and one reads the settings from the database for a
 * user and company. The database forms read the user's private rows (Publico = 0) and the
 * profile's public rows (Publico = 1), keep only the private ones, and return null when the
 * database reports an error. The private Generate*Xml helpers build the documents, taking element
 * names from LogHeaderManager.GetDatabaseHeader.
 */
#region "Referencias"
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Database.Enterprise.Punches;
using Utils;
using BD;

using TelneBex.Reports;
using TelneBex.ChangeLog;
#endregion


namespace ZallaTec
{
  /// <summary>
  /// The list fields are references, so copying a ProfileState value copies only the references,
  /// and changes made to a list through one copy show in the other. A default-initialised value has
  /// every list null, so the overloads that serialise the fields need the string constructor to
  /// have run first.
  /// </summary>
  public struct ProfileState
  {

    #region "Campos"

    /// <summary>
    /// This is the profile key that public rows (Publico = 1) are matched against in every database
    /// overload. It is quoted through EscapeSql before it goes into the SQL text.
    /// </summary>
    public string Id;

    /// <summary>
    /// Payroll entries serialised by the parameterless and bEmpty GeneratePayrollDoc overloads. The
    /// constructor sets it to a new empty list.
    /// </summary>
    public List<PayrollState> m_payrollStates;
    #endregion

    /// <summary>
    /// Writes the stored breaks with their real values. An empty list gives a document that holds
    /// only the BreaksState root.
    /// </summary>
    public string GenerateBreaksDoc()
    {
      return GenerateBreaksXml(m_breaks, false);
    }

    /// <summary>
    /// When bEmpty is true, every child element is still written but with empty text, so the output
    /// keeps the shape and count of the filled one; for example, two stored breaks give two
    /// entries, each with two empty children.
    /// </summary>
    public string GenerateBreaksDoc(bool bEmpty)
    {
      return GenerateBreaksXml(m_breaks, bEmpty);
    }

    public string GenerateBreaksDoc(string szUser, string szCompanyId)
    {
      // The query selects the user's private rows and this profile's public rows, with private
      // rows first. szCompanyId is appended to every table name to pick that company's tables.
      string szSql = string.Format("SELECT p.IdTipoDia, t.Descripcion AS TipoDia, p.IdInterrupcion, i.Descripcion AS Interrupcion, p.Publico FROM (PERFILES_INTERRUPCIONES{0} p INNER JOIN TIPO_DIA{0} t ON t.Codigo = p.IdTipoDia) INNER JOIN INTERRUPCIONES{0} i ON p.IdInterrupcion = i.Codigo WHERE (p.IdPerfil = '{1}' AND p.Publico = 0) OR (p.IdPerfil = '{2}'AND p.Publico = 1) ORDER BY p.Publico, p.IdTipoDia", szCompanyId, EscapeSql(szUser), EscapeSql(Id));
      IDB db = IDB.Create();
      db.Query(szSql);
      List<BreakItem> list = new List<BreakItem>();
      while (db.Read())
      {
        // Day type and break are each stored as code and description joined by a dash; for
        // example, code 2 with description Weekend gives "2-Weekend".
        string szIdType = db.GetString("IdTipoDia") + "-" + db.GetString("TipoDia");
        string szId = db.GetString("IdInterrupcion") + "-" + db.GetString("Interrupcion");
        // Only private rows reach the list; public rows are read and dropped, so the document
        // describes the user's own breaks.
        if (db.GetBool("Publico") == false)
          list.Add(new BreakItem(szIdType, szId));
      }
      // The reader is closed before HasErrors is checked, so it is released on both paths. On an
      // error the method returns null rather than a partial document.
      db.CloseReader();
      string szXml = null;
      if (db.HasErrors == false)
        szXml = GenerateBreaksXml(list, false);
      return szXml;
    }

    public string GeneratePayrollDoc()
    {
      return GeneratePayrollXml(m_payrollStates, false);
    }

    public string GeneratePayrollDoc(bool bEmpty)
    {
      return GeneratePayrollXml(m_payrollStates, bEmpty);
    }

    public string GeneratePayrollDoc(string szUser, string szCompanyId)
    {
      IDB db = IDB.Create();
      // This uses the same private/public selection as the breaks query, also ordered by cost code
      // within each day type.
      string szSql = string.Format("SELECT p.IdTipoDia, t.Descripcion AS Dia, p.IdCoste, c.Descripcion AS Coste, p.Publico FROM (PERFILES_COSTES{0} p INNER JOIN TIPO_DIA{0} t ON t.Codigo = p.IdTipoDia) INNER JOIN COSTES{0} c ON p.IdCoste = c.Codigo WHERE (p.IdPerfil = '{1}' AND p.Publico = 0) OR (p.IdPerfil = '{2}' AND p.Publico = 1) ORDER BY p.Publico, p.IdTipoDia, p.IdCoste", szCompanyId, EscapeSql(szUser), EscapeSql(Id));
      db.Query(szSql);
      List<PayrollState> list = new List<PayrollState>();
      while (db.Read())
      {
        string szIdType = db.GetString("IdTipoDia") + "-" + db.GetString("Dia");
        string szPayroll = db.GetString("IdCoste") + "-" + db.GetString("Coste");
        if (!db.GetBool("Publico"))
          list.Add(new PayrollState(szIdType, szPayroll));
      }

      // When the query succeeded but returned no rows, one placeholder entry with
      // Idioma.Miscelanea.None in both fields is added, so the document holds one Payroll element
      // instead of a bare root. HasRows is tested before the reader is closed.
      if (!db.HasRows && !db.HasErrors)
        list.Add(new PayrollState(Idioma.Miscelanea.None, Idioma.Miscelanea.None));

      db.CloseReader();
      string szXml = null;
      if (!(db.HasErrors))
        szXml = GeneratePayrollXml(list, false);
      return szXml;
    }

    public string GenerateRoundingDoc(string szUser, string szCompanyId)
    {
      // Rows are ordered by day type and then by start time. Tipo tells entry and exit rules
      // apart.
      string szSql = string.Format("SELECT p.Tipo, p.Desde, p.Hasta, p.Redondeada, p.IdTipoDia, t.Descripcion, p.Publico FROM PERFILES_E_S{0} p INNER JOIN TIPO_DIA{0} t ON t.Codigo = p.IdTipoDia WHERE (p.IdPerfil = '{1}' AND p.Publico = 0) OR (p.IdPerfil = '{2}' AND p.Publico = 1) ORDER BY p.Publico, p.IdTipoDia, p.Desde", szCompanyId, EscapeSql(szUser), EscapeSql(Id));
      IDB db = IDB.Create();
      db.Query(szSql);
      List<PunchRounding> list = new List<PunchRounding>();
      while (db.Read())
      {
        string szIdType = db.GetString("IdTipoDia") + "-" + db.GetString("Descripcion");
        // The three strings are converted to times of day with Conversor.StringToTime, in the
        // order start of range, end of range, then the rounded time.
        TimeSpan tod1 = Conversor.StringToTime(db.GetString("Desde"));
        TimeSpan tod2 = Conversor.StringToTime(db.GetString("Hasta"));
        TimeSpan tod3 = Conversor.StringToTime(db.GetString("Redondeada"));
        // Tipo 1 maps to the localised Exit text and every other value to Entry. The item stores
        // the text, not the number.
        string szType = db.GetInt("Tipo") == 1 ? TelneBex.Idioma.Reporte.Exit : TelneBex.Idioma.Reporte.Entry;
        if (db.GetBool("Publico") == false)
          list.Add(new PunchRounding(szIdType, tod1, tod2, tod3, szType));
      }
      db.CloseReader();
      string szXml = null;
      if (db.HasErrors == false)
        szXml = GenerateRoundingXml(list, false);
      return szXml;
    }

    /// <summary>
    /// Writes the stored punch roundings with their real values.
    /// </summary>
    public string GenerateRoundingDoc()
    {
      return GenerateRoundingXml(m_punchRoundings, false);
    }

    public string GenerateRoundingDoc(bool bEmpty)
    {
      return GenerateRoundingXml(m_punchRoundings, bEmpty);
    }

    public string GenerateNoAccessDaysDoc()
    {
      return GenerateNoAccessDaysXml(m_noAccessDays, false);
    }

    public string GenerateNoAccessDaysDoc(bool bEmpty)
    {
      return GenerateNoAccessDaysXml(m_noAccessDays, bEmpty);
    }

    public string GenerateNoAccessDaysDoc(string szUser, string szCompanyId)
    {
      // Date ranges come straight from one table with no join, ordered by start date within each
      // visibility group.
      string szSql = string.Format("SELECT Desde, Hasta, Publico FROM PERFILES_SIN_ACCESO{0} WHERE (IdPerfil = '{1}' AND Publico = 0) OR (IdPerfil = '{2}' AND Publico = 1) ORDER BY Publico, Desde", szCompanyId, EscapeSql(szUser), EscapeSql(Id));
      // This IDB.Create overload is given the SQL text, and rows are read without a separate Query
      // call.
      IDB db = IDB.Create(szSql);

      List<NoAccessDaysItem> list = new List<NoAccessDaysItem>();
      while (db.Read())
      {
        // Both bounds are parsed with Conversor.StringToDate.
        DateTime date1 = Conversor.StringToDate(db.GetString("Desde"));
        DateTime date2 = Conversor.StringToDate(db.GetString("Hasta"));
        if (db.GetBool("Publico") == false)
          list.Add(new NoAccessDaysItem(date1, date2));
      }
      db.CloseReader();
      string szXml = null;
      if (db.HasErrors == false)
        szXml = GenerateNoAccessDaysXml(list, false);
      return szXml;
    }

    public string GenerateAccrualsDoc()
    {
      return GenerateAccrualsXml(m_acrrueds, false);
    }

    public string GenerateAccrualsDoc(bool bEmpty)
    {
      return GenerateAccrualsXml(m_acrrueds, bEmpty);
    }

    public string GenerateAccrualsDoc(string szUser, string szCompanyId)
    {
      int nOccurs = 0;
      int nTime;
      string szSql = string.Format("SELECT p.IdAcumulador, a.Descripcion AS Acumulador, p.VecesPermitidas, p.TiempoPermitido, p.Periodo, p.Publico FROM (PERFILES_SALDOS{0} p INNER JOIN ACUMULADORES{0} a ON a.Codigo = p.IdAcumulador) WHERE (p.IdPerfil = '{1}' AND p.Publico = 0) OR (p.IdPerfil = '{2}' AND p.Publico = 1) ORDER BY p.Publico, p.IdAcumulador, p.Periodo", szCompanyId, EscapeSql(szUser), EscapeSql(Id));
      IDB db = IDB.Create();
      db.Query(szSql);
      List<AccrualItem> list = new List<AccrualItem>();
      while (db.Read())
      {
        // VecesPermitidas is stored as read, so zero stays 0.
        if (db.GetInt("VecesPermitidas") != 0)
          nOccurs = db.GetInt("VecesPermitidas");
        else
          nOccurs = 0;
        // A TiempoPermitido of 0 becomes -1 in the item, while any other value is kept; for
        // example, 0 gives -1 and 30 gives 30.
        if (db.GetInt("TiempoPermitido") != 0)
          nTime = db.GetInt("TiempoPermitido");
        else
          nTime = -1;
        string szAccrual = db.GetString("IdAcumulador") + "-" + db.GetString("Acumulador");
        // Periodo is cast to Period and turned into display text by ReportUtil.SetTerm.
        string szTerm = ReportUtil.SetTerm((Period)db.GetInt("Periodo"));
        if (db.GetBool("Publico") == false)
          list.Add(new AccrualItem(szAccrual, nOccurs, nTime, szTerm));
      }
      db.CloseReader();
      string szXml = null;
      if (db.HasErrors == false)
        szXml = GenerateAccrualsXml(list, false);
      return szXml;
    }

    public string GenerateAutoEventDoc()
    {
      return GenerateAutoEventXml(m_autoEvents, false);
    }

    public string GenerateAutoEventDoc(bool bEmpty)
    {
      return GenerateAutoEventXml(m_autoEvents, bEmpty);
    }

    public string GenerateAutoEventDoc(string szUser, string szCompanyId)
    {
      // The placeholders are swapped here: {1} takes the profile Id with Publico = 1 and {2} takes
      // the user with Publico = 0. That gives the same selection as the other queries.
      string szSql = string.Format("SELECT p.Desde, p.Hasta, p.Tipo, p.IdTipoDia, t.Descripcion AS TipoDia, p.IdIncidencia, i.Descripcion AS Incidencia, p.Publico FROM (PERFILES_INCIDENCIAS{0} p INNER JOIN TIPO_DIA{0} t ON t.Codigo = p.IdTipoDia) INNER JOIN INCIDENCIAS{0} i ON p.IdIncidencia = i.Codigo WHERE (p.IdPerfil = '{1}' AND p.Publico = 1) OR (p.IdPerfil = '{2}'AND p.Publico = 0) ORDER BY p.Publico, p.IdTipoDia, p.Desde", szCompanyId, EscapeSql(Id), EscapeSql(szUser));
      IDB db = IDB.Create();
      db.Query(szSql);
      List<AutoEventItem> list = new List<AutoEventItem>();
      while (db.Read())
      {
        string szIdType = db.GetString("IdTipoDia") + "-" + db.GetString("TipoDia");
        TimeSpan tod1 = Conversor.StringToTime(db.GetString("Desde"));
        TimeSpan tod2 = Conversor.StringToTime(db.GetString("Hasta"));
        string szId = db.GetString("IdIncidencia") + "-" + db.GetString("Incidencia");
        // As with roundings, Tipo 1 becomes the Exit text and anything else becomes Entry.
        string szType = db.GetInt("Tipo") == 1 ? TelneBex.Idioma.Reporte.Exit : TelneBex.Idioma.Reporte.Entry;
        if (db.GetBool("Publico") == false)
          list.Add(new AutoEventItem(szIdType, tod1, tod2, szId, szType));
      }
      db.CloseReader();
      string szXml = null;
      if (db.HasErrors == false)
        szXml = GenerateAutoEventXml(list, false);
      return szXml;
    }

    /// <summary>
    /// Each AutoEvent element holds its children in a fixed order: day type, start time, end time,
    /// incidence, then the entry/exit value.
    /// </summary>
    private string GenerateAutoEventXml(List<AutoEventItem> autoEvents, bool bEmpty)
    {
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml("<AutoEventState/>");
      foreach (AutoEventItem autoEvent in autoEvents)
      {
        XmlElement xmlElement1 = xmlDoc.CreateElement("AutoEvent");
        // Tag names come from LogHeaderManager.GetDatabaseHeader, so they follow the log header
        // definitions rather than being fixed in this method.
        XmlElement xmlElement2 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_DayTypeCode));
        xmlElement2.InnerText = bEmpty ? string.Empty : autoEvent.DayType;
        XmlElement xmlElement3 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_PunchTimeFrom));
        // TimeSpan.ToString writes the time in hh:mm:ss form; for example, eight thirty becomes
        // 08:30:00.
        xmlElement3.InnerText = bEmpty ? string.Empty : autoEvent.From.ToString();
        XmlElement xmlElement4 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_PunchTimeTo));
        xmlElement4.InnerText = bEmpty ? string.Empty : autoEvent.To.ToString();
        XmlElement xmlElement5 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_IncidenceCode));
        xmlElement5.InnerText = bEmpty ? string.Empty : autoEvent.Event;
        XmlElement xmlElement6 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_IsEntry));
        xmlElement6.InnerText = bEmpty ? string.Empty : autoEvent.IsEntry.ToString();
        xmlElement1.AppendChild(xmlElement2);
        xmlElement1.AppendChild(xmlElement3);
        xmlElement1.AppendChild(xmlElement4);
        xmlElement1.AppendChild(xmlElement5);
        xmlElement1.AppendChild(xmlElement6);
        xmlDoc.DocumentElement.AppendChild(xmlElement1);
      }
      return xmlDoc.OuterXml;
    }

    /// <summary>
    /// Writes the stored only-access time slots with their real values.
    /// </summary>
    public string GenerateOnlyAccessDoc()
    {
      return GenerateOnlyAccessXml(m_onlyAccessTimeSlots, false);
    }

    public string GenerateOnlyAccessDoc(bool bEmpty)
    {
      return GenerateOnlyAccessXml(m_onlyAccessTimeSlots, bEmpty);
    }

    /// <summary>
    /// Writes the stored access items with their real values.
    /// </summary>
    public string GenerateAccessDoc()
    {
      return GenerateAccessXml(m_accesss, false);
    }

    public string GenerateAccessDoc(bool bEmpty)
    {
      return GenerateAccessXml(m_accesss, bEmpty);
    }

    public string GenerateAccessDoc(string szUser, string szCompanyId)
    {
      // A LEFT OUTER JOIN is used, so access rows are kept even when no terminal matches
      // IdTerminal; in that case the code and description read back for the terminal are those of
      // a missing match.
      string szSql = string.Format("SELECT p.Acceso, p.Tipo, p.Opcion1, p.Opcion2, p.Opcion3, t.Codigo, t.Descripcion, t.Tipo AS TipoTerminal, p.Publico FROM PERFILES_ACCESOS{0} AS p LEFT OUTER JOIN TERMINALES{0} AS t ON p.IdTerminal=t.Codigo WHERE (p.IdPerfil='{1}' AND p.Publico=0) OR (p.IdPerfil='{2}' AND p.Publico=1) ORDER BY p.Publico, p.IdTerminal", szCompanyId, EscapeSql(szUser), EscapeSql(Id));
      IDB db = IDB.Create();
      db.Query(szSql);
      // bFine starts as the query's success. After that, the SetGroup calls on each row set it, so
      // after the loop it holds the result of the last row read. If no row is read, it keeps the
      // query's state.
      bool bFine = !db.HasErrors;
      List<AccessItem> list = new List<AccessItem>();

      while (db.Read())
      {
        string szId = db.GetString("Codigo") + "-" + db.GetString("Descripcion");
        // ReportUtil.SetType builds the access-kind text from Tipo and the Acceso flag.
        string szType = ReportUtil.SetType(db.GetInt("Tipo"), db.GetBool("Acceso"));
        string szGroup1 = string.Empty, szGroup2 = string.Empty, szGroup3 = string.Empty;
        // Each of the three options is turned into group text by ReportUtil.SetGroup, which fills
        // the ref string and returns success. A later option is resolved only if the earlier one
        // succeeded, so after a failure the remaining groups stay empty.
        bFine = ReportUtil.SetGroup(db.GetInt("Tipo"), db.GetString("Codigo"), db.GetString("Opcion1"), ref szGroup1);
        if (bFine)
          bFine = ReportUtil.SetGroup(db.GetInt("Tipo"), db.GetString("Codigo"), db.GetString("Opcion2"), ref szGroup2);
        if (bFine)
          bFine = ReportUtil.SetGroup(db.GetInt("Tipo"), db.GetString("Codigo"), db.GetString("Opcion3"), ref szGroup3);
        if (db.GetBool("Publico") == false)
          list.Add(new AccessItem(szId, szType, szGroup1, szGroup2, szGroup3));
      }
      db.CloseReader();
      string szXml = null;
      // When bFine is false, no XML is built: the IDB.Err description is shown in an error message
      // box and null is returned.
      if (bFine)
        szXml = GenerateAccessXml(list, false);
      else
        MessageBox.Show(IDB.Err.Description, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      return szXml;
    }

    public string GenerateOnlyAccessDoc(string szUser, string szCompanyId)
    {
      // As in the auto-event query, {1} is the profile Id with Publico = 1 and {2} is the user
      // with Publico = 0.
      string szSql = string.Format("SELECT p.Desde, p.Hasta, p.IdTipoDia, t.Descripcion AS TipoDia, p.Publico FROM (PERFILES_FORZAR_ACCESO{0} p INNER JOIN TIPO_DIA{0} t ON t.Codigo = p.IdTipoDia) WHERE (p.IdPerfil = '{1}' AND p.Publico = 1) OR (p.IdPerfil = '{2}' AND p.Publico = 0) ORDER BY p.Publico, p.IdTipoDia, p.Desde", szCompanyId, EscapeSql(Id), EscapeSql(szUser));
      IDB db = IDB.Create();
      db.Query(szSql);
      List<OnlyAccessItem> list = new List<OnlyAccessItem>();
      while (db.Read())
      {
        string szIdType = db.GetString("IdTipoDia") + "-" + db.GetString("TipoDia");
        TimeSpan tod1 = Conversor.StringToTime(db.GetString("Desde"));
        TimeSpan tod2 = Conversor.StringToTime(db.GetString("Hasta"));
        if (db.GetBool("Publico") == false)
          list.Add(new OnlyAccessItem(szIdType, tod1, tod2));
      }
      db.CloseReader();
      string szXml = null;
      if (db.HasErrors == false)
        szXml = GenerateOnlyAccessXml(list, false);
      return szXml;
    }

    /// <summary>
    /// There is no bEmpty form for absence; the stored state is always written with its values.
    /// </summary>
    public string GenerateAbsenceDoc()
    {
      return GenerateAbsenceXml(m_absenceActivity);
    }

    public string GenerateAbsenceDoc(string szUser, string szCompanyId)
    {
      IDB db = IDB.Create();
      // The user's private row is tried first. Only when there is none is the reader closed and
      // the profile's public row queried instead, so private settings take precedence.
      db.Query(string.Format("SELECT AsignacionCostes, AusenciaIncidencia FROM PERFILES_VARIOS{0} WHERE (IdPerfil = '{1}' AND Publico = 0)", szCompanyId, EscapeSql(szUser)));
      if (db.HasRows == false)
      {
        db.CloseReader();
        db.Query(string.Format("SELECT AsignacionCostes, AusenciaIncidencia FROM PERFILES_VARIOS{0} WHERE (IdPerfil = '{1}' AND Publico = 1)", szCompanyId, EscapeSql(Id)));
      }
      // Starting from a default state means that when neither query finds a row, the default
      // values are serialised. Each row read replaces the state, so if several rows come back the
      // last one wins.
      AbsenceActivityState state = new AbsenceActivityState();
      while (db.Read())
        state = new AbsenceActivityState(db.GetString("AusenciaIncidencia") == "S004", db.GetString("AusenciaIncidencia"));
      db.CloseReader();
      string szXml = null;
      // As elsewhere, a database error makes the method return null.
      if (db.HasErrors == false)
        szXml = GenerateAbsenceXml(state);
      return szXml;
    }

    /// <summary>
    /// Each NoAccessItem holds its start and end dates under the from/to punch-time header names.
    /// </summary>
    private string GenerateNoAccessDaysXml(List<NoAccessDaysItem> noAccessDays, bool bEmpty)
    {
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml("<NoAccessDaysState/>");
      foreach (NoAccessDaysItem noAccessDay in noAccessDays)
      {
        XmlElement xmlElement1 = xmlDoc.CreateElement("NoAccessItem");
        XmlElement xmlElement2 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_PunchTimeFrom));
        // ToShortDateString follows the current culture, so the date text depends on the machine's
        // regional settings.
        xmlElement2.InnerText = bEmpty ? string.Empty : noAccessDay.DateFrom.ToShortDateString();
        XmlElement xmlElement3 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_PunchTimeTo));
        xmlElement3.InnerText = bEmpty ? string.Empty : noAccessDay.DateTo.ToShortDateString();
        xmlElement1.AppendChild(xmlElement2);
        xmlElement1.AppendChild(xmlElement3);
        xmlDoc.DocumentElement.AppendChild(xmlElement1);
      }
      return xmlDoc.OuterXml;
    }

    /// <summary>
    /// Each BreakSate element holds the day type and then the break code.
    /// </summary>
    private string GenerateBreaksXml(List<BreakItem> breaks, bool bEmpty)
    {
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml("<BreaksState/>");
      foreach (BreakItem breakItem1 in breaks)
      {
        XmlElement xmlElement1 = xmlDoc.CreateElement("BreakSate");
        XmlElement xmlElement2 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_DayTypeCode));
        xmlElement2.InnerText = bEmpty ? string.Empty : breakItem1.DayType;
        XmlElement xmlElement3 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_BreakCode));
        xmlElement3.InnerText = bEmpty ? string.Empty : breakItem1.Break;
        xmlElement1.AppendChild(xmlElement2);
        xmlElement1.AppendChild(xmlElement3);
        xmlDoc.DocumentElement.AppendChild(xmlElement1);
      }
      return xmlDoc.OuterXml;
    }

    /// <summary>
    /// This writes a single state, not a list, so the document always has exactly two children:
    /// AssignAbsence, written by bool.ToString as True or False, and the incidence code.
    /// </summary>
    private string GenerateAbsenceXml(AbsenceActivityState abs)
    {

      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml("<AbsenceState/>");
      XmlElement xmlElement1 = xmlDoc.CreateElement("AssignAbsence");
      xmlElement1.InnerText = abs.AssignAbsence.ToString();
      XmlElement xmlElement2 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_IncidenceCode));
      xmlElement2.InnerText = abs.EventId;
      xmlDoc.DocumentElement.AppendChild(xmlElement1);
      xmlDoc.DocumentElement.AppendChild(xmlElement2);
      return xmlDoc.OuterXml;
    }

    private string GenerateAccessXml(List<AccessItem> accs, bool bEmpty)
    {
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml("<AccessState/>");
      foreach (AccessItem acc in accs)
      {
        XmlElement xmlElement1 = xmlDoc.CreateElement("AccessItem");
        // All three slot elements get the same tag name from SH_Slot, so a reader can tell them
        // apart only by their order.
        XmlElement xmlElement2 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_Terminal));
        xmlElement2.InnerText = bEmpty ? string.Empty : acc.Terminal;
        XmlElement xmlElement3 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_AccessType));
        xmlElement3.InnerText = bEmpty ? string.Empty : acc.AccessType;
        XmlElement xmlElement4 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_Slot));
        xmlElement4.InnerText = bEmpty ? string.Empty : acc.Slot1;
        XmlElement xmlElement5 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_Slot));
        xmlElement5.InnerText = bEmpty ? string.Empty : acc.Slot2;
        XmlElement xmlElement6 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_Slot));
        xmlElement6.InnerText = bEmpty ? string.Empty : acc.Slot3;
        xmlElement1.AppendChild(xmlElement2);
        xmlElement1.AppendChild(xmlElement3);
        xmlElement1.AppendChild(xmlElement4);
        xmlElement1.AppendChild(xmlElement5);
        xmlElement1.AppendChild(xmlElement6);
        xmlDoc.DocumentElement.AppendChild(xmlElement1);
      }
      return xmlDoc.OuterXml;
    }

    /// <summary>
    /// Each OnlyAccessItem holds the day type followed by the start and end times of the slot.
    /// </summary>
    private string GenerateOnlyAccessXml(List<OnlyAccessItem> onlyAccessTimeSlots, bool bEmpty)
    {
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml("<OnlyAccessState/>");

      foreach (OnlyAccessItem onlyAccessTimeSlot in onlyAccessTimeSlots)
      {

        XmlElement xmlElement1 = xmlDoc.CreateElement("OnlyAccessItem");
        XmlElement xmlElement2 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_DayTypeCode));
        xmlElement2.InnerText = bEmpty ? string.Empty : onlyAccessTimeSlot.DayType;
        XmlElement xmlElement3 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_PunchTimeFrom));
        xmlElement3.InnerText = bEmpty ? string.Empty : onlyAccessTimeSlot.From.ToString();
        XmlElement xmlElement4 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_PunchTimeTo));
        xmlElement4.InnerText = bEmpty ? string.Empty : onlyAccessTimeSlot.To.ToString();
        xmlElement1.AppendChild(xmlElement2);
        xmlElement1.AppendChild(xmlElement3);
        xmlElement1.AppendChild(xmlElement4);
        xmlDoc.DocumentElement.AppendChild(xmlElement1);
      }
      return xmlDoc.OuterXml;
    }

    /// <summary>
    /// Each Payroll element holds the day type and then the payroll code. The None placeholder
    /// added by the database overload is written like any other entry.
    /// </summary>
    private string GeneratePayrollXml(List<PayrollState> payrollStates, bool bEmpty)
    {
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml("<PayrollState/>");
      foreach (PayrollState payrollState in payrollStates)
      {
        XmlElement xmlElement1 = xmlDoc.CreateElement("Payroll");
        XmlElement xmlElement2 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_DayTypeCode));
        xmlElement2.InnerText = bEmpty ? string.Empty : payrollState.DayType;
        XmlElement xmlElement3 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_PayRollCode));
        xmlElement3.InnerText = bEmpty ? string.Empty : payrollState.Payroll;
        xmlElement1.AppendChild(xmlElement2);
        xmlElement1.AppendChild(xmlElement3);
        xmlDoc.DocumentElement.AppendChild(xmlElement1);
      }
      return xmlDoc.OuterXml;
    }

    /// <summary>
    /// Each PunchRounding element holds, in order: day type, start time, end time, rounded time,
    /// and the entry/exit value.
    /// </summary>
    private string GenerateRoundingXml(List<PunchRounding> roundings, bool bEmpty)
    {
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml("<RoundingState/>");
      foreach (PunchRounding rounding in roundings)
      {
        XmlElement xmlElement1 = xmlDoc.CreateElement("PunchRounding");
        XmlElement xmlElement2 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_DayTypeCode));
        xmlElement2.InnerText = bEmpty ? string.Empty : rounding.DayType;
        XmlElement xmlElement3 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_PunchTimeFrom));
        xmlElement3.InnerText = bEmpty ? string.Empty : rounding.TimeFrom.ToString();
        XmlElement xmlElement4 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_PunchTimeTo));
        xmlElement4.InnerText = bEmpty ? string.Empty : rounding.TimeTo.ToString();
        XmlElement xmlElement5 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_PunchTimeRounding));
        xmlElement5.InnerText = bEmpty ? string.Empty : rounding.TimeRoundUp.ToString();
        XmlElement xmlElement6 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_IsEntry));
        xmlElement6.InnerText = bEmpty ? string.Empty : rounding.IsEntry.ToString();
        xmlElement1.AppendChild(xmlElement2);
        xmlElement1.AppendChild(xmlElement3);
        xmlElement1.AppendChild(xmlElement4);
        xmlElement1.AppendChild(xmlElement5);
        xmlElement1.AppendChild(xmlElement6);
        xmlDoc.DocumentElement.AppendChild(xmlElement1);
      }
      return xmlDoc.OuterXml;
    }

    /// <summary>
    /// The time allowed is written as stored, so an unset time read from the database appears as
    /// -1.
    /// </summary>
    private string GenerateAccrualsXml(List<AccrualItem> accruals, bool bEmpty)
    {
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml("<AccrualsState/>");
      foreach (AccrualItem accrual in accruals)
      {
        XmlElement xmlElement1 = xmlDoc.CreateElement("Accrual");
        XmlElement xmlElement2 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_AccrualName));
        xmlElement2.InnerText = bEmpty ? string.Empty : accrual.Name;
        XmlElement xmlElement3 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_OccursAllowed));
        xmlElement3.InnerText = bEmpty ? string.Empty : accrual.OccursAllowed.ToString();
        XmlElement xmlElement4 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_TimeAllowed));
        xmlElement4.InnerText = bEmpty ? string.Empty : accrual.TimeAllowed.ToString();
        XmlElement xmlElement5 = xmlDoc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.SH_AccrualFrequency));
        xmlElement5.InnerText = bEmpty ? string.Empty : accrual.Frequency;
        xmlElement1.AppendChild(xmlElement2);
        xmlElement1.AppendChild(xmlElement3);
        xmlElement1.AppendChild(xmlElement4);
        xmlElement1.AppendChild(xmlElement5);
        xmlDoc.DocumentElement.AppendChild(xmlElement1);
      }
      return xmlDoc.OuterXml;
    }

    /// <summary>
    /// Each single quote is doubled so the value can sit inside a quoted SQL literal; for example,
    /// a'b becomes a''b. A null value stays null, which string.Format writes as empty text.
    /// </summary>
    private static string EscapeSql(string szValue)
    {
      return szValue == null ? null : szValue.Replace("'", "''");
    }

    #region "Inicialización"

    /// <summary>
    /// Every list is created empty and the absence state is set to its default, so all the Doc
    /// overloads can run on a new profile and produce root-only documents.
    /// </summary>
    public ProfileState(string szId)
    {
      m_payrollStates = new List<PayrollState>();
      m_punchRoundings = new List<PunchRounding>();
      m_noAccessDays = new List<NoAccessDaysItem>();
      m_acrrueds = new List<AccrualItem>();
      m_autoEvents = new List<AutoEventItem>();
      m_onlyAccessTimeSlots = new List<OnlyAccessItem>();
      m_accesss = new List<AccessItem>();
      m_breaks = new List<BreakItem>();
      m_absenceActivity = new AbsenceActivityState();
      Id = szId;
    }

    #endregion
    /// <summary>
    /// Punch roundings serialised by the parameterless and bEmpty GenerateRoundingDoc overloads.
    /// </summary>
    public List<PunchRounding> m_punchRoundings;

    public List<NoAccessDaysItem> m_noAccessDays;
    public List<AccrualItem> m_acrrueds;
    public List<AutoEventItem> m_autoEvents;
    public List<OnlyAccessItem> m_onlyAccessTimeSlots;
    public List<AccessItem> m_accesss;
    public List<BreakItem> m_breaks;
    public AbsenceActivityState m_absenceActivity;
  }
}
