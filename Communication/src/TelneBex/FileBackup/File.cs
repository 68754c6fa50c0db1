/*
 * Reads and writes employee backups as fixed-width text lines. GenerateBackup writes one line per
 * fingerprint, each repeating the employee's code, card, name, password, privileges and enabled
 * flag; it adds a face line when there are fingerprints and writes a single base line when there
 * are none. RestoreBackup reads the same columns back and merges consecutive lines with the same
 * code and name into one employee. Every field must stay at its padded width, because the reader
 * finds fields by fixed offsets.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Communication.DeviceClasses;
using CommonData.CodeLenghts;

namespace TelneBex.FileBackup
{
    public class File : FileBackup
    {
        public File(string filename) : base(filename)
        {
        }

        #region FileBackup Members

        public override bool GenerateBackup(List<EmployeeDeviceInfo> data)
        {
            string line, fingerprintLine;
            StreamWriter sw;
            // Returns false without writing anything when the file cannot be opened.
            if (Utils.Functions.OpenFile(m_filename, out sw))
            {
                foreach (EmployeeDeviceInfo empDenvInfo in data)
                {
                    // Code and card are zero-padded to their configured lengths. The name is
                    // space-padded to 8, the password to 5, and privileges are zero-padded to 2,
                    // so privileges 3 becomes "03".
                    line = empDenvInfo.Code.PadLeft(CodeLengths.EmployeeId, '0');
                    line += ("C" + empDenvInfo.Card.PadLeft(CodeLengths.BadgeNumber, '0'));
                    line += ("P" + empDenvInfo.Name.PadLeft(8) + empDenvInfo.Password.PadLeft(5) +
                             empDenvInfo.Privileges.ToString().PadLeft(2, '0') +
                             Utils.Conversor.BoolToString(empDenvInfo.Enabled));
                    if (empDenvInfo.Fingerprints.Count > 0)
                    {
                        foreach (BrabeTro.FingerprintTemplate fp in empDenvInfo.Fingerprints)
                        {
                            fingerprintLine = line;
                            fingerprintLine += ("F" + fp.FingerId.ToString().PadLeft(2, '0') + fp.Template);
                            // The face template gets a line of its own, written with the first
                            // fingerprint, so it appears once per employee when there are fingerprints.
                            if (fp.FingerId == empDenvInfo.Fingerprints[0].FingerId && empDenvInfo.FaceTemplate != null)
                                sw.WriteLine(line + "C" + empDenvInfo.FaceTemplate);
                            sw.WriteLine(fingerprintLine);
                        }
                    }
                    else
                    {
                        // With no fingerprints, the face template goes on the base line itself,
                        // which puts its C marker where the reader checks for F or C.
                        if (empDenvInfo.FaceTemplate != null)
                            line += ("C" + empDenvInfo.FaceTemplate);
                        sw.WriteLine(line);
                    }
                }
                sw.Close();
                return true;
            }
            else
                return false;
        }

        public override List<EmployeeDeviceInfo> RestoreBackup()
        {
            StreamReader sr;
            // Stays null, and null is returned, when the file cannot be opened. An empty file
            // gives an empty list.
            List<EmployeeDeviceInfo> lst = null;
            string line;
            // Holds the name and code of the employee added last. A line starts a new employee
            // when either differs, so only consecutive lines merge, and a repeat later in the file
            // adds a second entry.
            string sGoalUsr = "";
            string sUsrCod = "";
            List<BrabeTro.FingerprintTemplate> currentFps = null;
            EmployeeDeviceInfo currentEmp = null;
            if (Utils.Functions.OpenFile(m_filename, out sr))
            {
                lst = new List<EmployeeDeviceInfo>();
                line = string.Empty;
                while (sr.Peek() != -1)
                {
                    // A fresh object is made for every line. When the line belongs to the current
                    // employee, it is dropped once its code and name have been compared.
                    EmployeeDeviceInfo empInfo = new EmployeeDeviceInfo(null, null);
                    // Handles pending window messages between lines so the UI keeps responding
                    // during a long read.
                    Application.DoEvents();
                    line = sr.ReadLine();
                    // Column layout read back: code 0-4, card 6-15, name 17-24, password 25-29, privileges
                    // 30-31, enabled flag 32, finger id 34-35, template from 36 onward. A line
                    // shorter than 33 characters throws.
                    empInfo.Code = line.Substring(0, 5);
                    empInfo.Name = line.Substring(17, 8);
                    List<BrabeTro.FingerprintTemplate> fps = new List<BrabeTro.FingerprintTemplate>();
                    empInfo.Fingerprints = fps;
                    if (sGoalUsr != empInfo.Name || sUsrCod != empInfo.Code)
                    {
                        sUsrCod = empInfo.Code;
                        sGoalUsr = empInfo.Name;
                        empInfo.Password = line.Substring(25, 5);
                        empInfo.Privileges = Utils.Conversor.StringToInt(line.Substring(30, 2));
                        empInfo.Enabled = Utils.Conversor.StringToBool(line.Substring(32, 1));
                        empInfo.Card = line.Substring(6, CodeLengths.BadgeNumber);
                        // Later fingerprint and face lines for this employee are added through
                        // these references.
                        currentFps = fps;
                        currentEmp = empInfo;
                        lst.Add(empInfo);
                    }
                    // A line longer than 33 characters carries a fingerprint when character 33 is
                    // the F marker. For example, if 34-35 hold "03", that gives finger 3, and the
                    // template is the rest of the line. A C marker there carries the face template.
                    if (line.Length > 33 && line[33] == 'F') //Trae huella??
                    {
                        BrabeTro.FingerprintTemplate fp = new BrabeTro.FingerprintTemplate();
                        fp.FingerId = Utils.Conversor.StringToInt(line.Substring(34, 2));
                        fp.Template = line.Substring(36);
                        currentFps.Add(fp);
                    }
                    else if (line.Length > 33 && line[33] == 'C')
                        currentEmp.FaceTemplate = line.Substring(34);
                }
                sr.Close();
                return lst;
            }
            else
            {
                // Disposes any reader the failed open may still have returned.
                if (sr != null)
                    sr.Dispose();
                return null;
            }
        }

        #endregion FileBackup Members
    }
}
