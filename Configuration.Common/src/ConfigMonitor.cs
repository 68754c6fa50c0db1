using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Configuration.Common
{
    /// <summary>
    /// Monitors changes in configuration from app.exe.configuration file
    /// </summary>
    public class ConfigMonitor : IDisposable
    {

        #region Private fields

        private string[] m_sectionsToRefresh;
        private Action<string> m_refreshAction;

        /// <summary>
        /// File monitor
        /// </summary>
        private FileSystemWatcher m_watcher;
        /// <summary>
        /// Timestamp of last change
        /// </summary>
        private DateTime m_lastChange;

        #endregion Private fields

        #region Congiguration monitor management

        /// <summary>
        /// Monitors configuration changes
        /// </summary>
        public ConfigMonitor(string[] sectionsToRefresh, Action<string> refreshAction)
        {
            // Both arguments are checked up front because the change handler uses them without any
            // null checks.
            m_sectionsToRefresh = sectionsToRefresh ?? throw new ArgumentNullException(nameof(sectionsToRefresh));

            m_refreshAction = refreshAction ?? throw new ArgumentNullException(nameof(refreshAction));

            m_lastChange = DateTime.MinValue;
            // The config file of the running executable, for example "C:\svc\App.exe" gives
            // "C:\svc\App.exe.config".
            string filePath = $"{Assembly.GetEntryAssembly().Location}.config";
            // When there is no config file, no watcher is created, so changes are never reported
            // and Dispose does nothing.
            if (File.Exists(filePath))
            {
                m_watcher = new FileSystemWatcher(Path.GetDirectoryName(filePath), Path.GetFileName(filePath));
                // Events are raised on a thread-pool thread, so refreshAction must tolerate
                // running alongside readers of the sections.
                m_watcher.EnableRaisingEvents = true;
                m_watcher.Changed += WatcherOnChanged;
            } // End if
        } // End of constructor 

        private void WatcherOnChanged(object sender, FileSystemEventArgs e)
        {
            if (MustRefreshSections(e))
            {
                // Every listed section is refreshed, not just the one that changed, because the
                // watcher only reports that the file changed.
                if (m_sectionsToRefresh.Any() == true)
                    foreach (string section in m_sectionsToRefresh)
                    {
                        try
                        {
                            m_refreshAction.Invoke(section);
                        }
                        catch (ConfigurationErrorsException)
                        {
                            // A malformed section keeps its previous values until the file is saved again.
                        }
                    }
                // The timestamp is taken after the refresh, so the 5-second window counts from
                // when the reload finished.
                m_lastChange = DateTime.Now;
            } // At least one section must be refreshed
        } // End of WatcherOnChanged

        /// <summary>
        /// Checks if has to refresh app settings
        /// </summary>
        private bool MustRefreshSections(FileSystemEventArgs file)
        {
            // A single save usually raises several Changed events. Within 5 seconds of the last
            // refresh, or while the writer still holds the file, the event is dropped, and that
            // change is only picked up by a later event.
            return (DateTime.Now - m_lastChange).TotalSeconds > 5 && !IsFileLocked(file.FullPath);
        } // End of method: MustRefreshSections

        private bool IsFileLocked(string filePath)
        {
            FileStream fileStream = null;
            try
            {
                // If it can be opened for reading, the writer has released it. Any IOException
                // counts as locked.
                fileStream = File.OpenRead(filePath);
                return false;
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                fileStream?.Close();
            }
        }

        #endregion Congiguration monitor management

        #region IDisposable implementation

        public void Dispose()
        {
            if (m_watcher == null)
                return;

            // Events are stopped and the handler detached before disposal, so no callback runs on
            // a disposed watcher.
            m_watcher.EnableRaisingEvents = false;
            m_watcher.Changed -= WatcherOnChanged;
            m_watcher.Dispose();
        } // End of method: Dispose

        #endregion IDisposable implementation

    } // End of class ConfigMonitor
} // End of namespace: Configuration.Common
