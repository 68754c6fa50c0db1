/*
 * Writes employees to a fixed-width text file, one line per employee or per fingerprint, and reads
 * such a file back into employee records. Every line repeats the employee's code, card, name,
 * password, privileges and enabled flag. A fingerprint line adds "F", a two-digit finger id and
 * the template; a face template adds "C" and its text. RestoreBackup groups consecutive lines with
 * the same code and name into one employee, so the reader depends on the writer's field widths and
 * on one employee's lines being adjacent.
 */
using System.Collections.Generic;
using System.IO;
using BrabeTro;

namespace TelneBex.FileBackup
{
    public class File : FileBackup
    {
        public File(string filename) : base(filename) { }

        /// <summary>
        /// Returns false when the file cannot be opened; otherwise it writes every employee and
        /// returns true.
        /// </summary>
        public override bool GenerateBackup(List<Communication.DeviceClasses.EmployeeDeviceInfo> data)
        {
            StreamWriter sw;
            if (Utils.Functions.OpenFile(m_filename, out sw))
            {
                string line;

                foreach (Communication.DeviceClasses.EmployeeDeviceInfo emp in data)
                {
                    // PadLeft pads but never truncates, so a value longer than its width shifts
                    // every later field away from the offsets RestoreBackup reads.
                    line = emp.Code.PadLeft(CommonData.CodeLenghts.CodeLengths.EmployeeId, '0');
                    line += "C" + emp.Card.PadLeft(CommonData.CodeLenghts.CodeLengths.BadgeNumber, '0');
                    line += "P" + emp.Name.PadLeft(8) + emp.Password.PadLeft(5) +
                            emp.Privileges.ToString().PadLeft(2, '0') + Utils.Conversor.BoolToString(emp.Enabled);
                    // An employee without fingerprints gets a single line, with the face template
                    // appended to it when there is one.
                    if (emp.Fingerprints.Count == 0)
                    {
                        if (emp.FaceTemplate != null)
                        {
                            line += "C" + emp.FaceTemplate.ToString();
                        }
                        sw.WriteLine(line);
                    }
                    else
                        foreach (FingerprintTemplate huellaActual in emp.Fingerprints)
                        {
                            string fingerLine = line + "F" + huellaActual.FingerId.ToString().PadLeft(2, '0') +
                                   huellaActual.Template;

                            // si el template es del primer dedo y existe el template facial lo grabo también
                            if (huellaActual.FingerId == emp.Fingerprints[0].FingerId && emp.FaceTemplate != null)
                            {
                                sw.WriteLine(line + "C" + emp.FaceTemplate.ToString());
                            }

                            sw.WriteLine(fingerLine);
                        }
                }
                sw.Close();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns null when the file cannot be opened; otherwise it returns the employees in file
        /// order.
        /// </summary>
        public override List<Communication.DeviceClasses.EmployeeDeviceInfo> RestoreBackup()
        {
            StreamReader sr;
            if (Utils.Functions.OpenFile(m_filename, out sr))
            {
                List<Communication.DeviceClasses.EmployeeDeviceInfo> lista = new List<Communication.DeviceClasses.EmployeeDeviceInfo>();
                string actualLine = string.Empty;
                string szUserCode = "";
                string szPreviousEmpName = "";
                List<BrabeTro.FingerprintTemplate> currentFingers = null;
                while (sr.Peek() != -1)
                {
                    Communication.DeviceClasses.EmployeeDeviceInfo persona = new Communication.DeviceClasses.EmployeeDeviceInfo();

                    // Lets the Windows Forms message loop run between lines so the UI stays
                    // responsive on large files.
                    System.Windows.Forms.Application.DoEvents();
                    actualLine = sr.ReadLine();
                    // Fields sit at fixed offsets: code 0-4, card 6-15, name 17-24, password 25-29,
                    // privileges 30-31, enabled 32, the "F" marker 33, finger id 34-35 and the
                    // template from 36.
                    persona.Code = actualLine.Substring(0, 5);
                    persona.Card = actualLine.Substring(6, 10);
                    persona.Name = actualLine.Substring(17, 8).TrimStart();
                    // Every line gets a new record and finger list. Both are kept only when the
                    // line starts a new employee; otherwise they are discarded and the line's data
                    // goes to currentFingers.
                    List<BrabeTro.FingerprintTemplate> listaFingers = new List<BrabeTro.FingerprintTemplate>();
                    persona.Fingerprints = listaFingers;
                    // A line starts a new employee when its code or name differs from the previous
                    // starting line. For example, two lines with code 00012 and the same name
                    // yield one employee with two fingerprints.
                    if (szPreviousEmpName != persona.Name || szUserCode != persona.Code)
                    {
                        szUserCode = persona.Code;
                        szPreviousEmpName = persona.Name;
                        persona.Password = actualLine.Substring(25, 5).TrimStart();
                        persona.Privileges = Utils.Conversor.StringToInt(actualLine.Substring(30, 2));
                        persona.Enabled = Utils.Conversor.StringToBool(actualLine.Substring(32, 1));
                        lista.Add(persona);
                        currentFingers = listaFingers;
                    }
                    // A longer line carries a fingerprint ("F") or the face template ("C"), which
                    // goes to the employee of the latest starting line; the face has a line of its
                    // own.
                    if (actualLine.Length > 33 && actualLine[33] == 'F') //Datos de huellas
                    {
                        FingerprintTemplate huella = new FingerprintTemplate();
                        huella.FingerId = Utils.Conversor.StringToInt(actualLine.Substring(34, 2));
                        huella.Template = actualLine.Substring(36);
                        currentFingers.Add(huella);
                    }
                    else if (actualLine.Length > 33 && actualLine[33] == 'C')
                        lista[lista.Count - 1].FaceTemplate = actualLine.Substring(34);
                }
                sr.Close();

                return lista;
            }
            if (sr != null)
                sr.Dispose();
            return null;
        }
    }
}
