/*
 * Saves and restores employee records as an XML document with a root Empleados element and one
 * Empleado per employee. Each Empleado holds Code, Card, Alias, Passwd, Privileges, Enabled, a
 * Fingerprints list and, when present, a Photo with the face template. Both methods work through
 * the single XmlDocument held by the instance, with external resolution switched off. Unlike the
 * fixed-width format, it stores Alias rather than Name and keeps each template's BiokeyVersion.
 * Restoring picks fields by element name, so their order does not matter.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using BrabeTro;

namespace TelneBex.FileBackup
{
    class XmlFile : FileBackup
    {
        /// <summary>
        /// Shared by both methods. GenerateBackup appends the root to it, so it expects the empty
        /// document the constructor creates; RestoreBackup's Load replaces whatever the document
        /// held.
        /// </summary>
        private XmlDocument m_doc;

        public XmlFile(string filename)
            : base(filename)
        {
            m_doc = new XmlDocument();
            // A null resolver stops the document from fetching external DTDs or entities while
            // loading.
            m_doc.XmlResolver = null;
        }

        /// <summary>
        /// Builds the whole tree in memory and saves it over the file in one step. It either
        /// returns true or throws; it never returns false.
        /// </summary>
        public override bool GenerateBackup(List<Communication.DeviceClasses.EmployeeDeviceInfo> data)
        {
            XmlNode empleadosNode = m_doc.CreateElement("Empleados");
            m_doc.AppendChild(empleadosNode);
            foreach (Communication.DeviceClasses.EmployeeDeviceInfo emp in data)
            {
                XmlNode empleadoNode = m_doc.CreateElement("Empleado");
                empleadosNode.AppendChild(empleadoNode);
                XmlNode codeNode = m_doc.CreateElement("Code");
                XmlNode cardNode = m_doc.CreateElement("Card");
                XmlNode aliasNode = m_doc.CreateElement("Alias");
                XmlNode passwdNode = m_doc.CreateElement("Passwd");
                XmlNode privilegesNode = m_doc.CreateElement("Privileges");
                XmlNode enabledNode = m_doc.CreateElement("Enabled");
                codeNode.InnerText = emp.Code;
                cardNode.InnerText = emp.Card;
                aliasNode.InnerText = emp.Alias;
                passwdNode.InnerText = emp.Password;
                privilegesNode.InnerText = emp.Privileges.ToString();
                // bool.ToString gives True or False, which Convert.ToBoolean reads back
                // case-insensitively.
                enabledNode.InnerText = emp.Enabled.ToString();

                empleadoNode.AppendChild(codeNode);
                empleadoNode.AppendChild(cardNode);
                empleadoNode.AppendChild(aliasNode);
                empleadoNode.AppendChild(passwdNode);
                empleadoNode.AppendChild(privilegesNode);
                empleadoNode.AppendChild(enabledNode);

                XmlNode fingerprintsNode = m_doc.CreateElement("Fingerprints");
                empleadoNode.AppendChild(fingerprintsNode);
                // Each template repeats its owner's code as EmployeeId, alongside the finger id
                // and BiokeyVersion. An employee with an empty list still gets an empty
                // Fingerprints element.
                foreach (FingerprintTemplate huella in emp.Fingerprints)
                {
                    XmlNode fingerprintNode = m_doc.CreateElement("Fingerprint");
                    XmlNode templateNode = m_doc.CreateElement("Template");
                    XmlNode fingerIdNode = m_doc.CreateElement("FingerId");
                    XmlNode BiokeyVersionNode = m_doc.CreateElement("BiokeyVersion");
                    XmlNode EmployeeIdNode = m_doc.CreateElement("EmployeeId");
                    templateNode.InnerText = huella.Template;
                    fingerIdNode.InnerText = huella.FingerId.ToString();
                    BiokeyVersionNode.InnerText = huella.BiokeyVersion;
                    EmployeeIdNode.InnerText = emp.Code;
                    fingerprintNode.AppendChild(templateNode);
                    fingerprintNode.AppendChild(fingerIdNode);
                    fingerprintNode.AppendChild(BiokeyVersionNode);
                    fingerprintNode.AppendChild(EmployeeIdNode);
                    fingerprintsNode.AppendChild(fingerprintNode);
                }
                // Photo is written only for a non-empty face template, so a restored employee
                // without one keeps the default FaceTemplate.
                if (emp.FaceTemplate != null && emp.FaceTemplate.Length > 0)
                {
                    XmlNode PhotoNode = m_doc.CreateElement("Photo");
                    PhotoNode.InnerText = emp.FaceTemplate;
                    empleadoNode.AppendChild(PhotoNode);
                }
            }
            m_doc.Save(m_filename);
            return true;
        }



        /// <summary>
        /// Loads the file and turns each child of the root into an employee, in document order.
        /// Elements with unknown names are ignored, and a missing field keeps the record's default
        /// value.
        /// </summary>
        public override System.Collections.Generic.List<Communication.DeviceClasses.EmployeeDeviceInfo> RestoreBackup()
        {
            m_doc.Load(m_filename);
            List<Communication.DeviceClasses.EmployeeDeviceInfo> lista = new List<Communication.DeviceClasses.EmployeeDeviceInfo>();
            Communication.DeviceClasses.EmployeeDeviceInfo empleado;
            foreach (XmlNode empleadoNode in m_doc.DocumentElement.ChildNodes)
            {
                empleado = new Communication.DeviceClasses.EmployeeDeviceInfo();
                foreach (XmlNode propiedad in empleadoNode.ChildNodes)
                {
                    switch (propiedad.Name)
                    {
                        case "Code":
                            empleado.Code = propiedad.InnerText;
                            break;
                        case "Card":
                            empleado.Card = propiedad.InnerText;
                            break;
                        case "Alias":
                            empleado.Alias = propiedad.InnerText;
                            break;
                        case "Passwd":
                            empleado.Password = propiedad.InnerText;
                            break;
                        case "Privileges":
                            // Convert.ToInt32 throws on non-numeric text, so a malformed
                            // Privileges element aborts the whole restore.
                            empleado.Privileges = Convert.ToInt32(propiedad.InnerText);
                            break;
                        case "Enabled":
                            empleado.Enabled = Convert.ToBoolean(propiedad.InnerText);
                            break;
                        case "Fingerprints":

                            // A fresh list replaces Fingerprints. It holds one template per
                            // Fingerprint child, each filled by element name in the same way as
                            // the employee fields.
                            List<FingerprintTemplate> huellasLista = new List<FingerprintTemplate>();
                            foreach (XmlNode huellaNode in propiedad.ChildNodes)
                            {
                                FingerprintTemplate huellaActual = new FingerprintTemplate();
                                foreach (XmlNode prop in huellaNode.ChildNodes)
                                {
                                    switch (prop.Name)
                                    {
                                        case "Template":
                                            huellaActual.Template = prop.InnerText;
                                            break;
                                        case "FingerId":
                                            huellaActual.FingerId = Utils.Conversor.StringToInt(prop.InnerText);
                                            break;
                                        case "BiokeyVersion":
                                            huellaActual.BiokeyVersion = prop.InnerText;
                                            break;
                                        case "EmployeeId":
                                            huellaActual.EmployeeId = prop.InnerText;
                                            break;
                                    }
                                }
                                huellasLista.Add(huellaActual);
                            }
                            empleado.Fingerprints = huellasLista;
                            break;
                        case "Photo":
                            empleado.FaceTemplate = propiedad.InnerText;
                            break;
                    }
                }
                lista.Add(empleado);
            }
            return lista;
        }
    }
}
