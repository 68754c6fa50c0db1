using System.Collections.Generic;
using Communication.DeviceClasses;

using Utils;
using NorreTra;
using BrabeTro;
using Application = System.Windows.Forms.Application;







namespace TelneBex.FileBackup
{
    /// <summary>
    /// A fixed-width text backup: one line per fingerprint, or a single line for an employee with
    /// no fingerprints. The employee fields are repeated on every line.
    /// </summary>
    public class File : FileBackup
    {
        /// <summary>
        /// Construtor padrao da classe File(Extensão ZKT).
        /// </summary>
        /// <param name="filename">Nome do arquivo.</param>
        public File(string filename) : base(filename)
        {
        }

        /// <summary>
        /// Gera o arquivo de carga com os dados dos usuários.
        /// </summary>
        /// <param name="data">Dados dos usuários.</param>
        /// <returns>Retorna false se houver algum problema na geração do arquivo de carga.</returns>        
        public override bool GenerateBackup(List<EmployeeDeviceInfo> data)
        {
            string linha;
            string backupData;

            System.IO.StreamWriter sw;

            if (Functions.OpenFile(m_filename, out sw))
            {
                foreach (EmployeeDeviceInfo d in data)
                {
                    // PadLeft never truncates, so values longer than their width shift every later
                    // column and break RestoreBackup's fixed offsets.
                    linha = d.Code.PadLeft(CodeLengths.EmployeeId, '0');
                    linha += "C" + d.Card.PadLeft(CodeLengths.BadgeNumber, '0');
                    // The name is right-aligned in 8 characters, for example "Ana" becomes "
                    // Ana". RestoreBackup trims the padding off again.
                    linha += "P" + d.Name.PadLeft(8) + d.Password.PadLeft(5) + d.Privileges.ToString().PadLeft(2, '0') + Conversor.BoolToString(d.Enabled);

                    if (d.Fingerprints.Count != 0)
                    {
                        foreach (var fingerprint in d.Fingerprints)
                        {
                            backupData = linha;

                            backupData += "F" + fingerprint.FingerId.ToString().PadLeft(2, '0') + fingerprint.Template;

                            // The face template gets a line of its own, written with the first
                            // fingerprint, so it appears once per employee.
                            if (fingerprint.FingerId == d.Fingerprints[0].FingerId && d.FaceTemplate != null)
                            {
                                sw.WriteLine(linha + "C" + d.FaceTemplate);
                            }

                            sw.WriteLine(backupData);
                        }
                    }
                    else
                    {
                        if (d.FaceTemplate != null)
                        {
                            linha += "C" + d.FaceTemplate;
                        }

                        sw.WriteLine(linha);
                    }
                }

                sw.Close();

                return true;
            }
            return false;
        }
               
        /// <summary>
        /// Abre o arquivo para leitura e devolve os dados dos usuários.
        /// </summary>
        /// <returns>
        /// Retorna null se ocorrer algum erro.
        /// </returns>
        public override List<EmployeeDeviceInfo> RestoreBackup()
        {
            System.IO.StreamReader sr;
            FingerprintTemplate fingerprint;
            List<FingerprintTemplate> fList = null;
            List<EmployeeDeviceInfo> result = null;

            string aux = "";
            string aux2 = "";

            if (Functions.OpenFile(m_filename, out sr))
            {
                result = new List<EmployeeDeviceInfo>();

                string linha = string.Empty;

                // Lines for the same employee must be consecutive: a new record starts whenever
                // the code or name differs from the previous line.
                while (sr.Peek() != -1)
                {
                    EmployeeDeviceInfo d = new EmployeeDeviceInfo();
                    Application.DoEvents();
                    linha = sr.ReadLine();
                    // Fixed offsets: code at 0-4, name at 17-24, password at 25-29, privileges at
                    // 30-31, enabled at 32, and a marker at 33. A fingerprint follows with its id
                    // at 34-35 and the template from 36 on. A line shorter than 33 characters
                    // throws ArgumentOutOfRangeException.
                    d.Code = linha.Substring(0, 5);
                    // The card number is read back from 6-15. A face template has a line with no
                    // fingerprint.
                    d.Card = linha.Substring(6, 10);
                    d.Name = linha.Substring(17, 8).TrimStart();

                    if ((aux != d.Name) || (aux2 != d.Code))
                    {
                        fList = new List<FingerprintTemplate>();
                        d.Fingerprints = fList;

                        aux2 = d.Code;
                        aux = d.Name;
                        d.Password = linha.Substring(25, 5).TrimStart();
                        d.Privileges = Conversor.StringToInt(linha.Substring(30, 2));
                        d.Enabled = Conversor.StringToBool(linha.Substring(32, 1));
                        result.Add(d);
                    }

                    // A line longer than 33 carries either a fingerprint ("F") or a face
                    // template ("C").
                    if (linha.Length > 33)
                    {
                        if (linha[33] == 'C')
                        {
                            result[result.Count - 1].FaceTemplate = linha.Substring(34);
                        }
                        else
                        {
                            fingerprint = new FingerprintTemplate()
                            {
                                FingerId = Conversor.StringToInt(linha.Substring(34, 2)),
                                Template = linha.Substring(36)
                            };

                            fList.Add(fingerprint);
                        }
                    }
                }

                sr.Close();

                return result;
            }

            // On this path the open failed, and sr is whatever OpenFile left in its out parameter.
            if (sr != null) sr.Dispose();

            return null;
        }
    }
}
