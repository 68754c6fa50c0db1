using System;
using System.IO;

namespace Communication
{
    /// <summary>
    /// Appends one line per punch to a terminal's export file: terminal, employee, date, time,
    /// event, in/out state and card, separated by semicolons.
    /// </summary>
    public class FileExportWriter
    {
        private readonly string m_path;

        public FileExportWriter(string path)
        {
            m_path = path;
        }

        public bool WriteLine(string deviceId, string employeeId, string date, string time, string eventId, int inOutState, string card)
        {
            try
            {
                File.AppendAllText(m_path, string.Join(";", deviceId, employeeId, date, time, eventId, inOutState, card) + Environment.NewLine);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
