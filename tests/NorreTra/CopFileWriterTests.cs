/*
 * Writes punches with CopFileWriter into a temporary folder and checks the file name, the header
 * lines and each body line. NewWriter fixes the settings: the name pattern [tn]_yyyyMM.cop, the
 * ids 001 and 7, padding widths 6, 3 and 4, no mirror folder, and a stamp of 2 March 2024, so
 * every file is named 7_202403.cop. Dispose removes the folder with everything written into it.
 */
using System;
using System.IO;
using System.Linq;
using BrabeTro;
using Utils;
using Xunit;

namespace Tests.NorreTra
{
    /// <summary>
    /// The conversion of a terminal's punch into a line of the .cop file (Utils.CopFileWriter), as the
    /// communication writes each downloaded punch: the file named from the stamp, the version header,
    /// padded ids and workcode, and the in/out mode written as the entry or exit char.
    /// </summary>
    public class CopFileWriterTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "coptests_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(m_folder)) Directory.Delete(m_folder, true);
        }

        private CopFileWriter NewWriter(string bodyFormat)
        {
            // The widths show up in the lines: employee 42 becomes 000042, the first argument 2
            // becomes 002, and workcode 3 becomes 0003.
            return new CopFileWriter(true, CopFileWriter.DefaultHeader, bodyFormat, "[tn]_yyyyMM.cop", "001", "7",
                6, 3, 4, string.Empty, new DateTime(2024, 3, 2, 10, 0, 0), null, m_folder);
        }

        [Fact]
        public void APunchBecomesAPaddedLineOfTheStampsFileAfterTheHeaders()
        {
            var writer = NewWriter(CopFileWriter.DefaultBody);

            // The time 081530 keeps its seconds, and the optional 365 fills the last field.
            Assert.True(writer.WriteLine("2", "42", "20240302", "081530", "3", 0, "", "365"));
            // Differently padded inputs come out the same. The four-digit time 1745 gains 00
            // seconds, and the non-numeric workcode VAC is written as it is.
            Assert.True(writer.WriteLine("02", "0042", "20240302", "1745", "VAC", 1));

            Assert.Equal(Path.Combine(m_folder, "7_202403.cop"), writer.FileName);
            string[] lines = File.ReadAllLines(writer.FileName);
            Assert.Equal(4, lines.Length);
            Assert.Equal("<PSD Copy File v.2.0>", lines[0]);
            // Only the length of the second header line is checked.
            Assert.Equal(12, lines[1].Length);
            // An empty or missing value in either of the last two fields is written as 255.
            Assert.Equal("000042\t20240302\t081530\t002\t0003\t255\t365", lines[2]);
            Assert.Equal("000042\t20240302\t174500\t002\tVAC\t255\t255", lines[3]);
        }

        [Fact]
        public void TheInOutModeIsWrittenAsTheEntryOrExitCharAndOtherwiseAsItsNumber()
        {
            // A body of only [io] makes each line the mode alone.
            var writer = NewWriter("[io]");
            writer.EntryChar = "E";
            writer.ExitChar = "S";

            // Modes 0 and 4 give the entry char, and 1 and 5 give the exit char. Mode 7 falls back
            // to its number.
            foreach (int mode in new[] { 0, 1, 4, 5, 7 })
                writer.WriteLine("1", "1", "20240302", "0800", "0", mode);
            // With EntryChar empty, mode 1 is written as 1 even though ExitChar is still set.
            writer.EntryChar = string.Empty;
            writer.WriteLine("1", "1", "20240302", "0800", "0", 1);

            // Lines holds the text written so far; its first line is skipped before comparing.
            Assert.Equal(new[] { "E", "S", "E", "S", "7", "1" }, writer.Lines.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Skip(1));
        }

        [Fact]
        public void AnOldFormatFileWithoutTheVersionHeaderIsLeftAndTheLinesGoToItsSibling()
        {
            Directory.CreateDirectory(m_folder);
            string old = Path.Combine(m_folder, "7_202403.cop");
            // This file has no version header.
            File.WriteAllText(old, "020320240800\r\n");

            var writer = NewWriter(CopFileWriter.DefaultBody);
            writer.WriteLine("2", "42", "20240302", "081530", "3");

            // The old file is left untouched. The writer uses the name with (1) before the
            // extension and starts that file with the header.
            Assert.Equal("020320240800\r\n", File.ReadAllText(old));
            Assert.Equal(Path.Combine(m_folder, "7_202403(1).cop"), writer.FileName);
            string[] lines = File.ReadAllLines(writer.FileName);
            Assert.Equal("<PSD Copy File v.2.0>", lines[0]);
            Assert.Equal("000042\t20240302\t081530\t002\t0003\t255\t255", lines[2]);
        }

        /// <summary>
        /// The mirror folder's file keeps the punches it already holds when this machine's file is
        /// missing (deleted, or a new machine): the new lines are added after them.
        /// </summary>
        [Fact]
        public void TheMirrorsEarlierPunchesStayWhenTheLocalFileIsMissing()
        {
            string mirror = Path.Combine(m_folder, "mirror");
            Directory.CreateDirectory(mirror);
            // The mirror copy already holds a version header, a second header line and one punch
            // from 1 March.
            string earlier = "<PSD Copy File v.2.0>\r\n010320240800\r\n000042\t20240301\t080000\t002\t0003\t255\t255\r\n";
            File.WriteAllText(Path.Combine(mirror, "7_202403.cop"), earlier);

            var writer = new CopFileWriter(true, CopFileWriter.DefaultHeader, CopFileWriter.DefaultBody, "[tn]_yyyyMM.cop", "001", "7",
                6, 3, 4, mirror, new DateTime(2024, 3, 2, 10, 0, 0), null, m_folder);
            writer.WriteLine("2", "42", "20240302", "081530", "3");

            string[] lines = File.ReadAllLines(Path.Combine(mirror, "7_202403.cop"));
            // The mirror's three earlier lines stay first, and the new punch is appended after
            // them.
            Assert.Equal(earlier.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries), lines.Take(3));
            Assert.Equal("000042\t20240302\t081530\t002\t0003\t255\t255", lines.Last());
        }

        [Fact]
        public void TheFileNameOfACopFormatQuotesTheTerminalAndCompany()
        {
            var format = CopFormat.Default;
            format.FileName = "[comp]-[tn]-yyyyMMdd.cop";

            // [comp] takes the first argument and [tn] the second, inserted as given, and yyyyMMdd
            // becomes 20240302.
            Assert.Equal("Hy1-d7-20240302.cop", format.GetFilename("Hy1", "d7", new DateTime(2024, 3, 2)));
        }
    }
}
