using System;
using System.IO;
using System.Linq;
using ExtensionMethods;
using NorreTra.Exceptions;
using ZallaTec.Clases;
using Xunit;

namespace Tests.NorreTra
{
    /// <summary>
    /// The employee import file (ZallaTec.Clases.ImportEmployee), read as the import form reads it
    /// (GetAllEmployeeData(fileName)): a header line naming the fields, then one employee a line.
    /// </summary>
    public class ImportEmployeeTests : IDisposable
    {
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "import_" + Guid.NewGuid().ToString("N") + ".csv");

        public void Dispose()
        {
            if (File.Exists(m_file)) File.Delete(m_file);
        }

        /// <summary>
        /// Header names match in any case and order; codes are padded, a card too but an empty one
        /// stays empty, missing activity, privileges and night shift get their defaults, and a
        /// second line with the same code is dropped.
        /// </summary>
        [Fact]
        public void TheFilesEmployeesAreReadWithPaddedCodesAndDefaults()
        {
            File.WriteAllLines(m_file, new[] { "nombre;CODIGO;Apellidos;Tarjeta", "Ann;7;Smith;123", "Bob;8;Jones;", "Ann again;007;Smith;9" });

            var employees = new ImportEmployee().GetAllEmployeeData(m_file);

            Assert.Equal(2, employees.Count);
            var ann = employees[0];
            Assert.Equal("7".PadLeft(CommonData.CodeLenghts.CodeLengths.EmployeeId, '0'), ann.Code);
            Assert.Equal("Ann", ann.Name);
            Assert.Equal("Smith", ann.LastName);
            Assert.Equal("123".PadLeft(CommonData.CodeLenghts.CodeLengths.BadgeNumber, '0'), ann.Card);
            Assert.Equal("0", ann.Privileges);
            Assert.Equal(true.ToStringExt(), ann.Active);
            Assert.Equal(false.ToStringExt(), ann.NightShift);
            Assert.Equal(string.Empty, employees[1].Card);
        }

        /// <summary>
        /// An unknown header name rejects the file, and a line with another number of columns than
        /// the header stops the reading with BadNumberColumnsException.
        /// </summary>
        [Fact]
        public void AnUnknownFieldOrALineOfOtherColumnsIsRefused()
        {
            File.WriteAllLines(m_file, new[] { "Codigo;Shoe size", "1;44" });
            Assert.Throws<ArgumentOutOfRangeException>(() => new ImportEmployee().GetAllEmployeeData(m_file));

            File.WriteAllLines(m_file, new[] { "Codigo;Nombre", "1;Ann", "2;Bob;extra" });
            Assert.Throws<BadNumberColumnsException>(() => new ImportEmployee().GetAllEmployeeData(m_file));
        }
    }
}
