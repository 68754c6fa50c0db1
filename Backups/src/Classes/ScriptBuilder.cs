/*
 * Writes SQL statements into one .sql file per table, under a folder tree built from a base path,
 * a name and each table's database group. AddScript is the entry point. The first call creates the
 * folders and the file, and a later call with a different table closes the current file and opens
 * the next one. Statements wait in a buffer of up to 500 before being written. Finish must follow
 * the last AddScript so the remaining buffer, the final COMMIT and the tuple-count footer are
 * written and the file is closed. GetScripts lists the .sql files produced.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using BD;
using ExtensionMethods;

namespace Backups.Classes {
    public class ScriptBuilder: IDisposable {
        #region Constants
        /// <summary>
        /// ManageBuffer flushes when the buffer holds exactly this many entries, checked before
        /// each add, so the 501st statement starts a fresh batch.
        /// </summary>
        private const int BufferSize = 500;
        /// <summary>
        /// Interval, in statements written for one table, at which FlushBuffer writes an
        /// intermediate COMMIT; with full batches of 500, this is reached after 20 flushes.
        /// </summary>
        private const int AutoCommit = 10000;
        #endregion

        #region Members
        /// <summary>
        /// Writer for the current table's file; null until the first AddScript and replaced by
        /// CreateFile on every table change.
        /// </summary>
        private StreamWriter m_writer;

        private string m_name;
        private string m_path;
        private string m_fullPath;
        /// <summary>
        /// Set only when CreateBaseFolder actually creates the folder; if the folder already
        /// existed, it stays default(DateTime).
        /// </summary>
        private DateTime m_creationDate;
        /// <summary>
        /// Table whose file is open; null means nothing has been written yet, which selects
        /// ManageBuffer's first branch and makes Finish return early.
        /// </summary>
        private DbTable m_table;

        /// <summary>
        /// Statements pending for the current table; ManageBuffer keeps duplicates out of it until
        /// the next flush.
        /// </summary>
        private ICollection<string> m_buffer;
        /// <summary>
        /// Statements written for the current table across all its flushes; it drives the periodic
        /// COMMIT and the footer total, and is reset after each footer.
        /// </summary>
        private int m_tableCounter;
        #endregion

        #region Ctor.
        public ScriptBuilder(string name, string path) {
            m_name = name;
            m_path = path;

            // Root folder that is created on the first script and scanned by GetScripts.
            m_fullPath = Path.Combine(m_path, m_name);
        }
        #endregion

        #region Properties
        public string BasePath {
            get { return m_path; }
        }

        public string Name {
            get { return m_name; }
        }

        public string FullPath {
            get { return m_fullPath; }
        }

        public DateTime CreationDate {
            get { return m_creationDate; }
        }

        protected bool HasTableLoaded { get { return m_table != null; } }
        protected bool MustFlushBuffer { get { return m_buffer != null && m_buffer.Count == BufferSize; } }
        #endregion

        #region IDisposable
        /// <summary>
        /// Only references are dropped here and the writer is not closed, so closing the open file
        /// is left to Finish.
        /// </summary>
        public void Dispose() {
            m_writer = null;
            m_buffer = null;
            m_table = null;
            m_name = null;
            m_path = null;
        }
        #endregion

        #region Code injection
        public void AddScript(DbTable table, string script) {
            // A null table or a null or empty script is ignored without creating any folder or
            // file.
            if (table == null || string.IsNullOrEmpty(script)) return;

            // Elimina los retornos de carro
            script.ReplaceOcurrences(Environment.NewLine, "");

            // Añade el carácter ';' para delimitar cada comando
            if (!script.EndsWith(";")) {
                script += ";";
            }

            // Añade el script en el buffer
            this.ManageBuffer(table, script);
        }

        /// <summary>
        /// Does nothing if no script was ever added, since m_writer and m_buffer are still null.
        /// </summary>
        public void Finish() {
            if (!HasTableLoaded) return;

            // Escribe el contenido del buffer antes de salir
            this.FlushBuffer(true);

            // Cierra el ultimo fichero abierto
            m_writer.Dispose();
        }

        private void CreateBaseFolder() {
            DateTime now = DateTime.Now;
            if (!Directory.Exists(m_fullPath)) {
                Directory.CreateDirectory(m_fullPath);
                m_creationDate = now;
            }
        }

        private void CreateFile(DbTable table) {
            // Each database group gets its own subfolder, so a table's file lands at base path,
            // name, group, table name.
            string path = Path.Combine(m_path, m_name, table.DatabaseGroup.ToString());
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);

            if (m_writer != null) {
                // The previous table's file is closed before the writer is replaced, so only one
                // file is open at a time.
                m_writer.Close();
            }

            // File.CreateText overwrites an existing file, so a table that comes back after
            // another table starts its file over.
            string file = Path.Combine(path, table.TableName.ToLowerInvariant() + ".sql");
            m_writer = File.CreateText(file);
            // Each write goes straight to disk instead of waiting for Close.
            m_writer.AutoFlush = true;
            m_table = table;
        }

        private void WriteHeader() {
            // The asterisk rule matches the name's length; for example, a nine-letter table name
            // gets nine asterisks above and below it.
            string members = new string('*', m_table.TableName.Length);

            m_writer.WriteLine();
            m_writer.WriteLine("--" + members);
            m_writer.WriteLine("--" + m_table.TableName);
            m_writer.WriteLine("--" + members);
        }

        /// <summary>
        /// There are three cases: with no table loaded, it creates the folder, file and header and
        /// starts an empty buffer; on a table change, it closes out the old table and opens the new
        /// file; on the same table with a full buffer, it writes the batch without a footer.
        /// </summary>
        private void ManageBuffer(DbTable table, string script) {
            if (!HasTableLoaded) {
                CreateBaseFolder();
                CreateFile(table);
                WriteHeader();

                this.ResetBuffer();
            }
            else if (HasChangedTable(table)) {
                // The old table's batch and footer must go out before CreateFile swaps m_writer to
                // the new file.
                FlushBuffer(true);

                CreateFile(table);
                WriteHeader();
            }
            else if (MustFlushBuffer) {
                FlushBuffer(false);
            }

            // Duplicates are only caught within the current batch; the same statement in a later
            // batch is written again.
            if (!m_buffer.Contains(script)) {
                m_buffer.Add(script);
            }
        }

        /// <summary>
        /// Any table that compares unequal to the loaded one counts as a change.
        /// </summary>
        private bool HasChangedTable(DbTable table) {
            return m_table != table;
        }

        private void ResetBuffer() {
            if (m_buffer == null) m_buffer = new List<string>();
            else m_buffer.Clear();
        }

        /// <summary>
        /// It writes the batch one statement per line, adds its size to the running count, writes
        /// COMMIT at each multiple of AutoCommit, and with footer set also closes the table with
        /// COMMIT and the total.
        /// </summary>
        private void FlushBuffer(bool footer) {
            // Escribe la información
            m_writer.Write(string.Join(Environment.NewLine, m_buffer));
            m_writer.WriteLine();

            // "Commitamos" la tabla actual
            m_tableCounter += m_buffer.Count;
            // For example, 20 flushes of 500 bring the counter to 10000, and a COMMIT follows that
            // batch.
            if (m_tableCounter % ScriptBuilder.AutoCommit == 0) m_writer.WriteLine("COMMIT;");
            if (footer) {
                m_writer.WriteLine("COMMIT;");
                WriteFooter();
                // Reset after the footer so the next table's total starts from zero.
                m_tableCounter = 0;
            }

            // Reinicia el buffer
            this.ResetBuffer();
        }

        private void WriteFooter() {
            // For example, 1200 statements give "TOTAL 1200 TUPLES", which is 17 characters and so
            // gets 17 asterisks above and below.
            string footerText = string.Format("TOTAL {0} TUPLES", m_tableCounter);
            string members = new string('*', footerText.Length);

            m_writer.WriteLine();
            m_writer.WriteLine("--" + members);
            m_writer.WriteLine("--" + footerText);
            m_writer.WriteLine("--" + members);
        }

        /// <summary>
        /// Returns null when the root folder does not exist yet; otherwise it returns every .sql
        /// file in all group subfolders.
        /// </summary>
        public string[] GetScripts() {
            string[] result = null;
            if (Directory.Exists(m_fullPath)) {
                string pattern = "*.sql";
                result = Directory.GetFiles(m_fullPath, pattern, SearchOption.AllDirectories);
            }
            return result;
        }
        #endregion
    }
}
