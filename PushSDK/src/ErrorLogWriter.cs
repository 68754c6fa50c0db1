using CommonData.Log;
using PushSDK.Texts;
using System;
using System.IO;
using System.Xml;

namespace PushSDK
{
    public class ErrorLogWriter
    {
        private string m_file;
        private XmlDocument m_doc;
        private static object m_lock;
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
                XmlNode m_root, m_cur_node;
                XmlNode m_date, m_ex, m_ip, m_msg, m_stack, m_termid, m_termsn, m_pet, m_rep;
                try
                {
                    m_doc.Load(m_file);
                }
                catch (Exception)
                {
                }
                if (m_doc.HasChildNodes)
                {
                    m_root = m_doc.FirstChild;
                }
                else
                {
                    m_root = m_doc.CreateElement(LOG);
                }
                m_cur_node = m_doc.CreateElement(ENTRY);
                if (!String.IsNullOrEmpty(info.Date))
                {
                    m_date = m_doc.CreateElement(DATE);
                    m_date.InnerText = info.Date;
                    m_cur_node.AppendChild(m_date);
                }
                if (!String.IsNullOrEmpty(info.DeviceIP))
                {
                    m_ip = m_doc.CreateElement(IP);
                    m_ip.InnerText = info.DeviceIP;
                    m_cur_node.AppendChild(m_ip);
                }
                if (!String.IsNullOrEmpty(info.DeviceID))
                {
                    m_termid = m_doc.CreateElement(TERMINALID);
                    m_termid.InnerText = info.DeviceID;
                    m_cur_node.AppendChild(m_termid);
                }
                if (!String.IsNullOrEmpty(info.DeviceSN))
                {
                    m_termsn = m_doc.CreateElement(TERMINALSN);
                    m_termsn.InnerText = info.DeviceSN;
                    m_cur_node.AppendChild(m_termsn);
                }
                if (!String.IsNullOrEmpty(info.Message))
                {
                    m_msg = m_doc.CreateElement(MESSAGE);
                    m_msg.InnerText = info.Message;
                    m_cur_node.AppendChild(m_msg);
                }
                if (!String.IsNullOrEmpty(info.Petition))
                {
                    m_pet = m_doc.CreateElement(PETITION);
                    m_pet.InnerText = info.Petition;
                    m_cur_node.AppendChild(m_pet);
                }
                if (!String.IsNullOrEmpty(info.Exception))
                {
                    m_ex = m_doc.CreateElement(EXCEPTION);
                    m_ex.InnerText = info.Exception;
                    m_cur_node.AppendChild(m_ex);
                }
                if (!String.IsNullOrEmpty(info.StackTrace))
                {
                    m_stack = m_doc.CreateElement(STACKTRACE);
                    m_stack.InnerText = info.StackTrace;
                    m_cur_node.AppendChild(m_stack);
                }
                if (!String.IsNullOrEmpty(info.CommandReport))
                {
                    m_rep = m_doc.CreateElement(COMMANDREPORT);
                    m_rep.InnerText = info.CommandReport;
                    m_cur_node.AppendChild(m_rep);
                }
                if (m_root.HasChildNodes && (m_root.ChildNodes.Count >= MAXLOGCOUNT))
                    m_root.RemoveChild(m_root.FirstChild);
                m_root.AppendChild(m_cur_node);
                if (!m_doc.HasChildNodes)
                    m_doc.AppendChild(m_root);
                try
                {
                    m_doc.Save(m_file);
                }
                catch (Exception exc)
                {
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
                LogData m_info = new LogData();
                try
                {
                    m_doc.Load(m_file);
                    if (m_doc.HasChildNodes)
                    {
                        XmlNode m_root, m_cur_node;
                        m_root = m_doc.FirstChild;
                        XmlNodeList m_nodes = m_root.SelectNodes(String.Format("descendant::{0}[contains({1},'{2}')]", ENTRY, TERMINALSN, deviceSN));
                        m_cur_node = m_nodes[m_nodes.Count - 1];
                        foreach (XmlNode element in m_cur_node.ChildNodes)
                        {
                            switch (element.Name)
                            {
                                case DATE:
                                    m_info.Date = element.InnerText;
                                    break;
                                case EXCEPTION:
                                    m_info.Exception = element.InnerText;
                                    break;
                                case IP:
                                    m_info.DeviceIP = element.InnerText;
                                    break;
                                case MESSAGE:
                                    m_info.Message = element.InnerText;
                                    break;
                                case STACKTRACE:
                                    m_info.StackTrace = element.InnerText;
                                    break;
                                case TERMINALID:
                                    m_info.DeviceID = element.InnerText;
                                    break;
                                case TERMINALSN:
                                    m_info.DeviceSN = element.InnerText;
                                    break;
                                case PETITION:
                                    m_info.Petition = element.InnerText;
                                    break;
                                case COMMANDREPORT:
                                    m_info.CommandReport = element.InnerText;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                catch (Exception) { }
                return m_info;
            }
        }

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
        private const int MAXLOGCOUNT = 200;
    }
}
