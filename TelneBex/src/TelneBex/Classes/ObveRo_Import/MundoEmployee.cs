/*
 * Holds one imported spreadsheet row: an employee code and its inclusive date range.
 */
using System;

namespace TelneBex.Classes.ObveRo_Import
{
    public class MundoEmployee
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string EmployeeId { get; set; }
    }
}
