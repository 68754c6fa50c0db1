using System;
using System.Collections.Generic;
using System.IO;
using BrabeTro;
using Communication.DeviceClasses;
using FileBackupManager = TelneBex.FileBackup.FileBackupManager;
using Xunit;

namespace Tests.Communication
{
    /// <summary>
    /// The terminal maintenance form's backup of a terminal's employees (frmTerminalManteinance: GenerateBackup and
    /// m_cmdSelectBackup_Click), through FileBackupManager as the form calls it.
    /// </summary>
    public class EmployeeBackupTests : IDisposable
    {
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "backup-" + Guid.NewGuid().ToString("N") + ".bak");

        public void Dispose()
        {
            if (File.Exists(m_file)) File.Delete(m_file);
        }

        [Fact]
        public void TheEmployeesOfABackupComeBackWithTheirFingerprintsBiometriesAndPhoto()
        {
            var ana = new EmployeeDeviceInfo("1")
            {
                Code = "000000012", Card = "4455", Alias = "Ana", Password = "321", Privileges = 3, Enabled = true,
                FaceTemplate = "PHOTO",
            };
            ana.Fingerprints.Add(new FingerprintTemplate(6, "FP6", "000000012", "10"));
            ana.Biometries.Add(new BiometryTemplate("000000012", 1, 6, 0, 0, "10.0", "BIO", 1));
            var luis = new EmployeeDeviceInfo("1") { Code = "000000013", Card = "", Alias = "Luis", Password = "", Privileges = 0, Enabled = false };

            Assert.True(FileBackupManager.SaveBackup(m_file).GenerateBackup(new List<EmployeeDeviceInfo> { ana, luis }));
            List<EmployeeDeviceInfo> restored = FileBackupManager.OpenBackup(m_file).RestoreBackup();

            Assert.Equal(2, restored.Count);
            var a = restored[0];
            Assert.Equal(("000000012", "4455", "Ana", "321", 3, true, "PHOTO"), (a.Code, a.Card, a.Alias, a.Password, a.Privileges, a.Enabled, a.FaceTemplate));
            var fp = Assert.Single(a.Fingerprints);
            Assert.Equal((6, "FP6", "000000012", "10.0"), (fp.FingerId, fp.Template, fp.EmployeeId, fp.BiokeyVersion));
            var bio = Assert.Single(a.Biometries);
            Assert.Equal(("000000012", 1, 6, "10.0", "BIO", 1), (bio.EmployeeId, bio.Tipo, bio.Numero, bio.Algoritmo, bio.Cadena, bio.BajoCoaccion));
            var l = restored[1];
            Assert.Equal(("000000013", "Luis", false), (l.Code, l.Alias, l.Enabled));
            Assert.Empty(l.Fingerprints);
            Assert.Null(l.FaceTemplate);
        }

        /// <summary>
        /// An employee's faces come back from the backup each with its employee, id and template.
        /// </summary>
        [Fact]
        public void TheFacesOfABackupComeBackWithTheirEmployee()
        {
            var ana = new EmployeeDeviceInfo("1") { Code = "000000012", Card = "", Alias = "Ana", Password = "", Privileges = 0, Enabled = true };
            ana.Faces.Add(new FaceTemplate("000000012", 3, "FACE3", 5));

            Assert.True(FileBackupManager.SaveBackup(m_file).GenerateBackup(new List<EmployeeDeviceInfo> { ana }));
            var face = Assert.Single(Assert.Single(FileBackupManager.OpenBackup(m_file).RestoreBackup()).Faces);

            Assert.Equal(("000000012", 3, "FACE3"), (face.EmployeeId, face.FaceId, face.Template));
        }

        /// <summary>
        /// A backup that is not XML is the older fixed-width text: one line a fingerprint, the employee's columns
        /// repeated; consecutive lines of one employee make one employee.
        /// </summary>
        [Fact]
        public void AnOlderTextBackupGroupsTheLinesOfEachEmployee()
        {
            File.WriteAllLines(m_file, new[]
            {
                "00012C0000004455P  Carmen  12300" + "1" + "F03TPLA",
                "00012C0000004455P  Carmen  12300" + "1" + "F05TPLB",
                "00013C0000000000P    Luis     00" + "0",
            });

            List<EmployeeDeviceInfo> restored = FileBackupManager.OpenBackup(m_file).RestoreBackup();

            Assert.Equal(2, restored.Count);
            Assert.Equal(("00012", "  Carmen", "  123", 0, true), (restored[0].Code, restored[0].Name, restored[0].Password, restored[0].Privileges, restored[0].Enabled));
            Assert.Equal(new[] { (3, "TPLA"), (5, "TPLB") },
                restored[0].Fingerprints.ConvertAll(f => (f.FingerId, f.Template)).ToArray());
            Assert.Equal(("00013", false), (restored[1].Code, restored[1].Enabled));
            Assert.Empty(restored[1].Fingerprints);
        }

        /// <summary>
        /// In the older text backup the card follows the code, and an employee without fingerprints
        /// carries the face after the "C" marker where a fingerprint line has its "F".
        /// </summary>
        [Fact]
        public void AnOlderTextBackupGivesBackTheCardAndTheFaceOfAnEmployeeWithoutFingerprints()
        {
            File.WriteAllLines(m_file, new[] { "00013C0000000077P    Luis     00" + "0" + "CFACE13" });

            var luis = Assert.Single(FileBackupManager.OpenBackup(m_file).RestoreBackup());

            Assert.Equal(("0000000077", "FACE13"), (luis.Card, luis.FaceTemplate));
            Assert.Empty(luis.Fingerprints);
        }
    }
}
