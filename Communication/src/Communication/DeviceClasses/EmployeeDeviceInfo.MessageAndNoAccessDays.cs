using System;
using Utils;

namespace Communication.DeviceClasses
{
  /// <summary>
  /// Structure representing a message for a biometric device
  /// </summary>
  public struct MessageDeviceInfo
  {
    /// Identificador único del Empleado
    public string EmployeeId
    {
       get { return m_employeeId; }
       set { m_employeeId = value; }
    }

    /// <summary>
    /// Mensaje a enviar a terminales
    /// </summary>
    public string MessageBody
    {
        get { return m_messageBody; }
        set { m_messageBody = value; }
    }
    /// Identificador único del Empleado
    private string m_employeeId;

    /// <summary>
    /// Mensaje a enviar a terminales
    /// </summary>
    private string m_messageBody;
  }

  /// <summary>
  /// A blocked period for an employee; the fields are public and nothing checks that StartDate
  /// precedes EndDate.
  /// </summary>
  public struct NoAccessDays
  {
     public DateTime StartDate;
     public DateTime EndDate;

     public NoAccessDays(DateTime startDate, DateTime endDate)
     {
       StartDate = startDate;
       EndDate = endDate;
     }

     /// <summary>
     /// Builds the period from database-formatted strings through Conversor; the true flag is
     /// passed the same way for both ends.
     /// </summary>
     public NoAccessDays(string szStartDateDb, string szEndDateDb)     
     {
       StartDate = Conversor.StringToDate(szStartDateDb, true);
       EndDate = Conversor.StringToDate(szEndDateDb, true);
     }
  }
}
