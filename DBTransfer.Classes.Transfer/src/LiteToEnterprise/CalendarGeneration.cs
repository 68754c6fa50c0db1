/*
 * Builds one calendar row for each day in the enterprise database. The range starts on the first
 * of January of the year of the earliest punch in the origin database and stops before the first
 * of January of the current year. GenerateCalendars gets that start from
 * GetEarliestDateOfEmployeePunchFromDB and gives each day a type from SetDayType. It then saves
 * every row through one CalendarioRepository in the caller's transaction.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.Constants;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using EnterpriseRepository.Classes.Repository;
using LiteRepository.Classes.Repository;
using System;
using System.Linq;
using DrasaNix;

namespace DBTransfer.Classes.Transfer.LiteToEnterprise
{
  internal class CalendarGeneration
  {
    private readonly DbSettings m_enterpriseDbSettings;
    private readonly DbSettings m_originDbSettings;
    #region Private Members
    
    private Mes m_calendar;
    #endregion

    #region Constructor
    public CalendarGeneration(DbSettings liteSettings, DbSettings enterpriseDbSettings)
    {
      m_enterpriseDbSettings = enterpriseDbSettings;
      m_originDbSettings = liteSettings;
      m_calendar = new Mes();
    }
    #endregion

    internal void GenerateCalendars(TELVORIA transaction)
    {
      DateTime earliestEmployeeDate;
      DateTime firstDateOfTheYear;
      Calendario calendarEntity;
      CalendarioRepository repository;
      earliestEmployeeDate = GetEarliestDateOfEmployeePunchFromDB();
      // Going back to the first of January means the first year is covered in full, even when the
      // earliest punch comes late in that year.
      firstDateOfTheYear = new DateTime(earliestEmployeeDate.Year, 1, 1);      
      repository = new CalendarioRepository(m_enterpriseDbSettings);
      // The end bound is exclusive, so the current year gets no rows. If the earliest punch is in
      // the current year, the loop does not run and SaveChanges is called with nothing added here.
      // For example, a first punch three years back yields three full years of days.
      for (var currentDate = firstDateOfTheYear; currentDate < new DateTime(DateTime.Today.Year, 1, 1); currentDate = currentDate.AddDays(1))
      {
        // Every day gets the same zero-filled calendar id and the same fixed flags, and differs
        // only by Fecha and day type.
        calendarEntity = new Calendario
        {
          Fecha = currentDate,
          IdCalendario = string.Empty.PadLeft(CodeLengths.CalendarId, '0'),
          IdHorario = string.Empty,
          IdIncidencia = string.Empty,
          IdTipoDia = SetDayType(currentDate.DayOfWeek),
          IdVariante = string.Empty,
          Observaciones = string.Empty,
          Publico = 1,
          TipoVariante = 1
        };
        repository.Add(calendarEntity);
      }
      repository.SaveChanges(transaction);
    }

    /// <summary>
    /// Saturday and Sunday each get their own code, and any other value falls through the default
    /// branch to "1".
    /// </summary>
    private string SetDayType(DayOfWeek day)
    {
      switch (day)
      {
        case DayOfWeek.Sunday:
          return "4";
        case DayOfWeek.Saturday:
          return "3" ;
        case DayOfWeek.Monday:
        case DayOfWeek.Tuesday:
        case DayOfWeek.Wednesday:
        case DayOfWeek.Thursday:
        case DayOfWeek.Friday: 
        default:
          return "1";
      }
    }

    private DateTime GetEarliestDateOfEmployeePunchFromDB()
    {
      LiteFichajesRepository repository;
      repository = new LiteFichajesRepository(m_originDbSettings);
      var fichajesDates = repository.Select();
      // With no punches at all, the current moment is used, which leaves the generation range
      // empty.
      if (fichajesDates.Count() <= 0)
      {
        return DateTime.Now;
      }
      return fichajesDates.Min(x => x.Fecha);
    }
  }
}
