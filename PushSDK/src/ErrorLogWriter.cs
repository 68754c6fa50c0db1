/*
 * Keeps a capped XML error log on disk. SaveInfo reloads the file, builds an ENTRY element with
 * one child per non-empty LogData field, drops the oldest entry once MAXLOGCOUNT is reached, and
 * saves. GetLastErrorForDevice reloads the file and reads back the newest entry whose TERMINALSN
 * contains the given serial. The Path setter, SaveInfo and GetLastErrorForDevice all lock on one
 * static object, so every instance in the process is serialized together. Each of them reads the
 * file fresh rather than relying on what m_doc held before.
 */
using CommonData.Log;
using PushSDK.Texts;
using System;
using System.IO;
using System.Xml;

namespace PushSDK
{
    public class ErrorLogWriter
    {
        /// <summary>
        /// Path used for every load and save. The Path setter assigns it even when the file does
        /// not exist yet, so the first SaveInfo creates the file.
        /// </summary>
        private string m_file;
        private XmlDocument m_doc;
        /// <summary>
        /// Static, so all writers share one lock; the first constructor call creates it.
        /// </summary>
        private static object m_lock;
        /// <summary>
        /// Write-only. Loading checks that an existing file parses. A missing file is accepted so
        /// the log can start empty. Any other failure, such as malformed XML or a missing directory
        /// (DirectoryNotFoundException is not a FileNotFoundException), is wrapped in
        /// OpenErrorLogException, and m_file keeps its previous value.
        /// </summary>
        public string Path
        {
            set
            {
                lock (m_lock)
                {
                    try
                    {
                        m_doc.Load(value);
                        m_file = value;
                    }
                    catch (FileNotFoundException)
                    {
                        m_file = value;
                    }
                    catch (Exception x)
                    {
                        throw new OpenErrorLogException(ErrorMessages.ErrorOpeningErrorLogFile, x);
                    }
                }
            }
        }

        public ErrorLogWriter(string path)
        {
            if (m_lock == null)
            {
                m_lock = new object();
            }
            // m_doc must exist before Path is assigned, because the setter loads into it.
            m_doc = new XmlDocument();
            this.Path = path;
        }

        /// <summary>
        /// Saves the info.
        /// </summary>
        /// <param name="info">The info.</param>
        public void SaveInfo(LogData info)
        {
            lock (m_lock)
            {
                XmlNode rootNode, entryNode;
                XmlNode dateNode, exceptionNode, ipNode, messageNode, stackTraceNode, terminalIdNode, terminalSNNode, petitionNode, commandReportNode;
                try
                {
                    // Reloads so that entries written by other instances are kept. A failed load
                    // is swallowed, and saving goes on with whatever m_doc then holds.
                    m_doc.Load(m_file);
                }
                catch (Exception)
                {
                }
                // The document's first child is taken as the root. When the document is empty, a
                // new LOG element is created, but it is attached only after the entry has been
                // added to it.
                if (m_doc.HasChildNodes)
                {
                    rootNode = m_doc.FirstChild;
                }
                else
                {
                    rootNode = m_doc.CreateElement(LOG);
                }
                // A field becomes a child element only when it is non-empty, so entries differ in
                // shape and readers must match children by name, not by position.
                entryNode = m_doc.CreateElement(ENTRY);
                if (!String.IsNullOrEmpty(info.Date))
                {
                    dateNode = m_doc.CreateElement(DATE);
                    dateNode.InnerText = info.Date;
                    entryNode.AppendChild(dateNode);
                }
                if (!String.IsNullOrEmpty(info.DeviceIP))
                {
                    ipNode = m_doc.CreateElement(IP);
                    ipNode.InnerText = info.DeviceIP;
                    entryNode.AppendChild(ipNode);
                }
                if (!String.IsNullOrEmpty(info.DeviceID))
                {
                    terminalIdNode = m_doc.CreateElement(TERMINALID);
                    terminalIdNode.InnerText = info.DeviceID;
                    entryNode.AppendChild(terminalIdNode);
                }
                if (!String.IsNullOrEmpty(info.DeviceSN))
                {
                    terminalSNNode = m_doc.CreateElement(TERMINALSN);
                    terminalSNNode.InnerText = info.DeviceSN;
                    entryNode.AppendChild(terminalSNNode);
                }
                if (!String.IsNullOrEmpty(info.Message))
                {
                    messageNode = m_doc.CreateElement(MESSAGE);
                    messageNode.InnerText = info.Message;
                    entryNode.AppendChild(messageNode);
                }
                if (!String.IsNullOrEmpty(info.Petition))
                {
                    petitionNode = m_doc.CreateElement(PETITION);
                    petitionNode.InnerText = info.Petition;
                    entryNode.AppendChild(petitionNode);
                }
                if (!String.IsNullOrEmpty(info.Exception))
                {
                    exceptionNode = m_doc.CreateElement(EXCEPTION);
                    exceptionNode.InnerText = info.Exception;
                    entryNode.AppendChild(exceptionNode);
                }
                if (!String.IsNullOrEmpty(info.StackTrace))
                {
                    stackTraceNode = m_doc.CreateElement(STACKTRACE);
                    stackTraceNode.InnerText = info.StackTrace;
                    entryNode.AppendChild(stackTraceNode);
                }
                if (!String.IsNullOrEmpty(info.CommandReport))
                {
                    commandReportNode = m_doc.CreateElement(COMMANDREPORT);
                    commandReportNode.InnerText = info.CommandReport;
                    entryNode.AppendChild(commandReportNode);
                }
                // Keeps at most MAXLOGCOUNT entries. With 200 entries present, the first and
                // oldest is removed (199) before the new one is appended (200 again).
                if (rootNode.HasChildNodes && (rootNode.ChildNodes.Count >= MAXLOGCOUNT))
                    rootNode.RemoveChild(rootNode.FirstChild);
                rootNode.AppendChild(entryNode);
                // Attaches a newly created root, so a document that was empty ends up with a
                // single LOG element holding the entry.
                if (!m_doc.HasChildNodes)
                    m_doc.AppendChild(rootNode);
                try
                {
                    m_doc.Save(m_file);
                }
                catch (Exception exc)
                {
                    // Save failures are rethrown as SaveErrorLogException, with the underlying
                    // message on a second line after the fixed error text.
                    throw new SaveErrorLogException(string.Format("{0}\r\n{1}", ErrorMessages.ErrorOpeningErrorLogFile, exc.Message), exc);
                }
            }
        }

        /// <summary>
        /// Gets the last error for device.
        /// </summary>
        /// <param name="deviceSN">The device sn.</param>
        /// <returns></returns>
        public LogData GetLastErrorForDevice(string deviceSN)
        {
            lock (m_lock)
            {
                LogData lastError = new LogData();
                try
                {
                    m_doc.Load(m_file);
                    if (m_doc.HasChildNodes)
                    {
                        XmlNode rootNode, entryNode;
                        rootNode = m_doc.FirstChild;
                        // XPath contains() matches substrings, so a serial that is part of a
                        // longer one also matches that device's entries.
                        XmlNodeList deviceEntries = rootNode.SelectNodes(String.Format("descendant::{0}[contains({1},'{2}')]", ENTRY, TERMINALSN, deviceSN));
                        // Entries are appended in order, so the last match is the newest. When
                        // nothing matches, this lookup fails and the catch below returns the empty
                        // LogData.
                        entryNode = deviceEntries[deviceEntries.Count - 1];
                        foreach (XmlNode element in entryNode.ChildNodes)
                        {
                            // Maps element names back onto LogData fields, the reverse of
                            // SaveInfo; unknown names are skipped.
                            switch (element.Name)
                            {
                                case DATE:
                                    lastError.Date = element.InnerText;
                                    break;
                                case EXCEPTION:
                                    lastError.Exception = element.InnerText;
                                    break;
                                case IP:
                                    lastError.DeviceIP = element.InnerText;
                                    break;
                                case MESSAGE:
                                    lastError.Message = element.InnerText;
                                    break;
                                case STACKTRACE:
                                    lastError.StackTrace = element.InnerText;
                                    break;
                                case TERMINALID:
                                    lastError.DeviceID = element.InnerText;
                                    break;
                                case TERMINALSN:
                                    lastError.DeviceSN = element.InnerText;
                                    break;
                                case PETITION:
                                    lastError.Petition = element.InnerText;
                                    break;
                                case COMMANDREPORT:
                                    lastError.CommandReport = element.InnerText;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                catch (Exception) { }
                // A missing file, bad XML or no matching entry all give a LogData with no fields
                // set instead of an exception.
                return lastError;
            }
        }

        /// <summary>
        /// These element names are shared by the writer and the reader; renaming one leaves entries
        /// already on disk unreadable for that field.
        /// </summary>
        private const string DATE = "DATE";
        private const string EXCEPTION = "EXCEPTION";
        private const string IP = "IP";
        private const string MESSAGE = "MESSAGE";
        private const string STACKTRACE = "STACKTRACE";
        private const string TERMINALID = "TERMINALID";
        private const string TERMINALSN = "TERMINALSN";
        private const string LOG = "LOG";
        private const string ENTRY = "ENTRY";
        private const string PETITION = "PETITION";
        private const string COMMANDREPORT = "COMMANDREPORT";
        /// <summary>
        /// Maximum number of ENTRY elements kept under the root.
        /// </summary>
        private const int MAXLOGCOUNT = 200;
    }
}
