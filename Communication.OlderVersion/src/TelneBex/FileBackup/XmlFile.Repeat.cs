/*
 * Writes a list of employee device records to an XML file and reads them back. GenerateBackup
 * builds an Empleados root with one Empleado element per record, holding Code, Card, Alias,
 * Passwd, Privileges, Enabled, a Fingerprints list and an optional Photo, then saves it to the
 * filename held by the base class. RestoreBackup loads that file and rebuilds the records by
 * matching child element names, so the order of the elements inside a record does not matter. Both
 * methods use the single XmlDocument created in the constructor.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Windows.Forms;

using Utils;
using NorreTra;
using Communication.DeviceClasses;
using BrabeTro;






namespace TelneBex.FileBackup
{
    internal class XmlFile : FileBackup
    {
        private XmlDocument m_doc;

        public XmlFile(string filename) : base(filename)
        {
            m_doc = new XmlDocument();
            // With no resolver, loading a file does not fetch external resources such as a DTD the
            // file refers to.
            m_doc.XmlResolver = null;
        }

        /// <summary>
        /// Gera o arquivo de backup.
        /// </summary>
        /// <param name="data">Array contendo os dados do equipamento.</param>
        /// <returns>Retorna false se ocorrer algum problema durante a criação.</returns>        
        public override bool GenerateBackup(List<EmployeeDeviceInfo> data)
        {
            XmlNode nodeEmployees, nodeEmployee, nodeFingerprints, nodePhoto;
            
            // The root is appended to the document owned by this instance, and an XmlDocument
            // accepts only one root element, so GenerateBackup expects an instance that has not
            // written or loaded a document yet.
            nodeEmployees = m_doc.CreateElement("Empleados");
            m_doc.AppendChild(nodeEmployees);

            foreach (var i in data)
            {
                nodeEmployee = m_doc.CreateElement("Empleado");
                nodeEmployees.AppendChild(nodeEmployee);

                XmlNode nodeCode = m_doc.CreateElement("Code");
                XmlNode nodeCard = m_doc.CreateElement("Card");
                XmlNode nodeAlias = m_doc.CreateElement("Alias");
                XmlNode nodePasswd = m_doc.CreateElement("Passwd");
                XmlNode nodePrivileges = m_doc.CreateElement("Privileges");
                XmlNode nodeEnabled = m_doc.CreateElement("Enabled");

                nodeCode.InnerText = i.Code;
                nodeCard.InnerText = i.Card;
                nodeAlias.InnerText = i.Alias;
                nodePasswd.InnerText = i.Password;
                // Privileges is written as decimal text and Enabled as "True" or "False", the
                // forms Convert.ToInt32 and Convert.ToBoolean parse back in RestoreBackup.
                nodePrivileges.InnerText = i.Privileges.ToString();
                nodeEnabled.InnerText = i.Enabled.ToString();

                nodeEmployee.AppendChild(nodeCode);
                nodeEmployee.AppendChild(nodeCard);
                nodeEmployee.AppendChild(nodeAlias);
                nodeEmployee.AppendChild(nodePasswd);
                nodeEmployee.AppendChild(nodePrivileges);
                nodeEmployee.AppendChild(nodeEnabled);


                // The Fingerprints element is written even for an employee with no templates, so
                // restoring that employee gives an empty list.
                nodeFingerprints = m_doc.CreateElement("Fingerprints");
                nodeEmployee.AppendChild(nodeFingerprints);

                // Assinaturas digitais.
                foreach (FingerprintTemplate j in i.Fingerprints)
                {
                    XmlNode nodeFingerprint = m_doc.CreateElement("Fingerprint");
                    XmlNode nodeTemplate = m_doc.CreateElement("Template");
                    XmlNode nodeFingerId = m_doc.CreateElement("FingerId");
                    XmlNode nodeBiokeyVersion = m_doc.CreateElement("BiokeyVersion");
                    XmlNode nodeEmployeeId = m_doc.CreateElement("EmployeeId");
                    
                    nodeTemplate.InnerText = j.Template;
                    nodeFingerId.InnerText = j.FingerId.ToString();
                    nodeBiokeyVersion.InnerText = j.BiokeyVersion;
                    // Each fingerprint repeats the employee's Code, which RestoreBackup reads into
                    // the template's EmployeeId.
                    nodeEmployeeId.InnerText = i.Code;

                    nodeFingerprint.AppendChild(nodeTemplate);
                    nodeFingerprint.AppendChild(nodeFingerId);
                    nodeFingerprint.AppendChild(nodeBiokeyVersion);
                    nodeFingerprint.AppendChild(nodeEmployeeId);

                    nodeFingerprints.AppendChild(nodeFingerprint);
                }

                // Foto, caso tiver.
                if (i.FaceTemplate != null && i.FaceTemplate.Length != 0)
                {
                    // Photo is added only for a non-empty FaceTemplate, so an empty template is
                    // not written and FaceTemplate stays unset after a restore.
                    nodePhoto = m_doc.CreateElement("Photo");
                    nodePhoto.InnerText = i.FaceTemplate;
                    nodeEmployee.AppendChild(nodePhoto);
                }
            }

            // Save creates or overwrites the file; the method returns true once Save completes,
            // and a failure comes out as an exception instead of false.
            m_doc.Save(m_filename);

            return true;
        }
        
        /// <summary>
        /// Abre o arquivo XML com os dados do funcionários.
        /// </summary>
        /// <returns>Retorna os dados lidos do arquivo.</returns>
        public override List<EmployeeDeviceInfo> RestoreBackup()
        {
            // Load replaces whatever the document held, and a missing file or malformed XML throws
            // here instead of giving an empty list.
            m_doc.Load(m_filename); // abre o arquivo

            List<EmployeeDeviceInfo> result = new List<EmployeeDeviceInfo>();
            EmployeeDeviceInfo d;

            // percorre os funcionários no arquivo xml
            foreach (XmlNode node in m_doc.DocumentElement.ChildNodes)
            {
                // Every child of the root becomes one record, whatever its element name.
                d = new EmployeeDeviceInfo();

                // percorre as propriedades de cada funcionário
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    // Elements with other names are skipped, and a record field with no matching
                    // element keeps the value EmployeeDeviceInfo starts with.
                    switch (node2.Name)
                    {
                        case "Code":
                            d.Code = node2.InnerText;
                            break;
                        case "Card":
                            d.Card = node2.InnerText;
                            break;
                        case "Alias":
                            d.Alias = node2.InnerText;
                            break;
                        case "Passwd":
                            d.Password = node2.InnerText;
                            break;
                        case "Privileges":
                            // Convert.ToInt32 throws on empty or non-numeric text, so one bad
                            // Privileges value stops the whole restore.
                            d.Privileges = Convert.ToInt32(node2.InnerText);
                            break;
                        case "Enabled":
                            // Convert.ToBoolean accepts "True" and "False" in any letter case and
                            // throws on other text such as "1".
                            d.Enabled = Convert.ToBoolean(node2.InnerText);
                            break;
                        case "Fingerprints":

                            // A new list is built for each Fingerprints element and replaces the
                            // record's list once all its children are read.
                            List<FingerprintTemplate> fl = new List<FingerprintTemplate>();
                            
                            // cria o a classe para armazenar os dados da biométrica
                            foreach (XmlNode n1 in node2.ChildNodes)
                            {
                                // Each child of Fingerprints becomes one template, whatever its
                                // element name; a template with no matching children is still
                                // added with default values.
                                FingerprintTemplate f = new FingerprintTemplate();

                                // percorre cada atributo da biométrica
                                foreach (XmlNode n2 in n1.ChildNodes)
                                {
                                    switch (n2.Name)
                                    {
                                        case "Template":
                                            f.Template = n2.InnerText;
                                            break;
                                        case "FingerId":
                                            f.FingerId = Conversor.StringToInt(n2.InnerText);
                                            break;
                                        case "BiokeyVersion":
                                            f.BiokeyVersion = n2.InnerText;
                                            break;
                                        case "EmployeeId":
                                            f.EmployeeId = n2.InnerText;
                                            break;
                                    }
                                }

                                fl.Add(f);
                            }                            
                            d.Fingerprints = fl;
                            break;
                        case "Photo":
                            // The Photo text goes back into FaceTemplate as it was written.
                            d.FaceTemplate = node2.InnerText;
                            break;
                    }
                }

                result.Add(d);
            }

            return result;
        }
    }
}
