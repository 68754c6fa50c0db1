/*
 * Stores employee backups as XML under an Empleados root, with one Empleado element per employee
 * holding the basic fields, Fingerprints, Faces, an optional Photo and Biometries. GenerateBackup
 * builds the tree in the document made by the constructor and saves it to the file. RestoreBackup
 * loads the file into that same document and rebuilds the list by matching child element names.
 * Writer and reader use the same names and text forms, so basic fields and templates read back as
 * written. A fingerprint or face takes its EmployeeId from the employee code, while a biometry
 * keeps its own id.
 */
using System.Collections.Generic;
using System.Xml;
using CommonData.CodeLenghts;
using Communication.DeviceClasses;
using System.Windows.Forms;

namespace TelneBex.FileBackup
{
    internal class XmlFile : FileBackup
    {
        #region Atributos

        /// <summary>
        /// One document per instance, filled in place. A second GenerateBackup on the same
        /// instance, or one after RestoreBackup, would append a second root element, which
        /// XmlDocument rejects.
        /// </summary>
        private XmlDocument m_doc;

        #endregion Atributos

        #region Constructores

        public XmlFile(string filename) : base(filename)
        {
            m_doc = new XmlDocument();
        }

        #endregion Constructores

        #region FileBackup Members

        public override bool GenerateBackup(List<EmployeeDeviceInfo> data)
        {
            XmlNode rootNode, empNode, fingerNode, facesNode, bioNode, photoNode;
            string aux;
            // The reader never checks the root name; RestoreBackup only walks the root's children.
            rootNode = m_doc.CreateElement("Empleados");
            m_doc.AppendChild(rootNode);

            // data and each employee's Fingerprints, Faces and Biometries lists are enumerated
            // with no null check, so all must be non-null. An empty list still gives an empty
            // container element.
            foreach (EmployeeDeviceInfo empDenvInfo in data)
            {
                empNode = m_doc.CreateElement("Empleado");
                rootNode.AppendChild(empNode);
                // These element names must match the case labels in RestoreBackup exactly; if one
                // is renamed on either side, that field is silently dropped on restore.
                XmlNode node = m_doc.CreateElement("Code");
                XmlNode node1 = m_doc.CreateElement("Card");
                XmlNode node2 = m_doc.CreateElement("Alias");
                XmlNode node3 = m_doc.CreateElement("Passwd");
                XmlNode node4 = m_doc.CreateElement("Privileges");
                XmlNode node5 = m_doc.CreateElement("Enabled");
                // Values go in as plain text, and XmlDocument escapes characters such as & and <
                // when it saves.
                node.InnerText = empDenvInfo.Code;
                node1.InnerText = empDenvInfo.Card;
                node2.InnerText = empDenvInfo.Alias;
                node3.InnerText = empDenvInfo.Password;
                // Privileges 3 is written as "3" and Enabled true as "True", the forms that
                // Convert.ToInt32 and Convert.ToBoolean parse back in RestoreBackup.
                node4.InnerText = empDenvInfo.Privileges.ToString();
                node5.InnerText = empDenvInfo.Enabled.ToString();
                empNode.AppendChild(node);
                empNode.AppendChild(node1);
                empNode.AppendChild(node2);
                empNode.AppendChild(node3);
                empNode.AppendChild(node4);
                empNode.AppendChild(node5);

                // The Fingerprints element is appended even when the employee has none, so the
                // reader always sets Fingerprints, to an empty list in that case.
                fingerNode = m_doc.CreateElement("Fingerprints");
                empNode.AppendChild(fingerNode);
                foreach (BrabeTro.FingerprintTemplate fp in empDenvInfo.Fingerprints)
                {
                    XmlNode fpNode = m_doc.CreateElement("Fingerprint");
                    XmlNode fpNode1 = m_doc.CreateElement("EmployeeId");
                    XmlNode fpNode2 = m_doc.CreateElement("FingerId");
                    XmlNode fpNode3 = m_doc.CreateElement("BiokeyVersion");
                    XmlNode fpNode4 = m_doc.CreateElement("Template");
                    // Each fingerprint stores the employee's Code as its EmployeeId, not the
                    // template's own field, so restored templates carry the code.
                    fpNode1.InnerText = empDenvInfo.Code;
                    fpNode2.InnerText = fp.FingerId.ToString();
                    fpNode3.InnerText = fp.BiokeyVersion;
                    fpNode4.InnerText = fp.Template;
                    fpNode.AppendChild(fpNode1);
                    fpNode.AppendChild(fpNode2);
                    fpNode.AppendChild(fpNode3);
                    fpNode.AppendChild(fpNode4);
                    fingerNode.AppendChild(fpNode);
                }

                // Faces works like Fingerprints: the container is always written, and each face
                // stores the employee Code, its FaceId and its Template.
                facesNode = m_doc.CreateElement("Faces");
                empNode.AppendChild(facesNode);
                foreach (BrabeTro.FaceTemplate fc in empDenvInfo.Faces)
                {
                    XmlNode fcNode = m_doc.CreateElement("Face");
                    XmlNode fcNode1 = m_doc.CreateElement("EmployeeId");
                    XmlNode fcNode2 = m_doc.CreateElement("FaceId");
                    XmlNode fcNode3 = m_doc.CreateElement("Template");
                    fcNode1.InnerText = empDenvInfo.Code;
                    fcNode2.InnerText = fc.FaceId.ToString();
                    fcNode3.InnerText = fc.Template;
                    fcNode.AppendChild(fcNode1);
                    fcNode.AppendChild(fcNode2);
                    fcNode.AppendChild(fcNode3);
                    facesNode.AppendChild(fcNode);
                }

                // Photo is written only for a non-empty face template. When the element is absent,
                // the reader leaves FaceTemplate unset.
                if (empDenvInfo.FaceTemplate != null && empDenvInfo.FaceTemplate.Length > 0)
                {
                    photoNode = m_doc.CreateElement("Photo");
                    photoNode.InnerText = empDenvInfo.FaceTemplate;
                    empNode.AppendChild(photoNode);
                }

                // Unlike the other templates, each biometry keeps its own EmployeeId. Its numeric
                // fields are written with ToString so Convert.ToInt32 can read them back.
                bioNode = m_doc.CreateElement("Biometries");
                empNode.AppendChild(bioNode);
                foreach (BrabeTro.BiometryTemplate bio in empDenvInfo.Biometries)
                {
                    XmlNode bioTemplateNode = m_doc.CreateElement("Biometry");
                    XmlNode bioTemplateNode1 = m_doc.CreateElement("EmployeeId");
                    XmlNode bioTemplateNode2 = m_doc.CreateElement("Tipo");
                    XmlNode bioTemplateNode3 = m_doc.CreateElement("Numero");
                    XmlNode bioTemplateNode4 = m_doc.CreateElement("Indice");
                    XmlNode bioTemplateNode5 = m_doc.CreateElement("Formato");
                    XmlNode bioTemplateNode6 = m_doc.CreateElement("Algoritmo");
                    XmlNode bioTemplateNode7 = m_doc.CreateElement("Cadena");
                    XmlNode bioTemplateNode8 = m_doc.CreateElement("BajoCoaccion");
                    bioTemplateNode1.InnerText = bio.EmployeeId.ToString();
                    bioTemplateNode2.InnerText = bio.Tipo.ToString();
                    bioTemplateNode3.InnerText = bio.Numero.ToString();
                    bioTemplateNode4.InnerText = bio.Indice.ToString();
                    bioTemplateNode5.InnerText = bio.Formato.ToString();
                    bioTemplateNode6.InnerText = bio.Algoritmo;
                    bioTemplateNode7.InnerText = bio.Cadena;
                    bioTemplateNode8.InnerText = bio.BajoCoaccion.ToString();
                    bioTemplateNode.AppendChild(bioTemplateNode1);
                    bioTemplateNode.AppendChild(bioTemplateNode2);
                    bioTemplateNode.AppendChild(bioTemplateNode3);
                    bioTemplateNode.AppendChild(bioTemplateNode4);
                    bioTemplateNode.AppendChild(bioTemplateNode5);
                    bioTemplateNode.AppendChild(bioTemplateNode6);
                    bioTemplateNode.AppendChild(bioTemplateNode7);
                    bioTemplateNode.AppendChild(bioTemplateNode8);
                    bioNode.AppendChild(bioTemplateNode);
                }
            }

            // Save overwrites the file, and any exception from it propagates, so true is the only
            // value ever returned.
            m_doc.Save(m_filename);
            return true;
        }

        public override List<EmployeeDeviceInfo> RestoreBackup()
        {
            // Load throws for a missing or malformed file and nothing here catches it, whereas the
            // text format returns null on failure.
            m_doc.Load(m_filename);
            EmployeeDeviceInfo empInfo;
            List<EmployeeDeviceInfo> lst = new List<EmployeeDeviceInfo>();
            // Each child of the root becomes one employee, whatever its name.
            foreach (XmlNode node in m_doc.DocumentElement.ChildNodes)
            {
                // Fields whose element is missing keep the value the constructor gave them.
                empInfo = new EmployeeDeviceInfo(null, null);
                // Children are matched by name, so their order does not matter. Unknown names are
                // skipped, and a repeated element overwrites the earlier value.
                foreach (XmlNode child in node.ChildNodes)
                    switch (child.Name)
                    {
                        case "Code":
                            empInfo.Code = child.InnerText;
                            break;

                        case "Card":
                            empInfo.Card = child.InnerText;
                            break;
                        case "Alias":
                            empInfo.Alias = child.InnerText;
                            break;
                        case "Passwd":
                            empInfo.Password = child.InnerText;
                            break;

                        case "Privileges":
                            // Convert.ToInt32 throws on non-numeric or out-of-range text, which
                            // ends the whole restore; "3" gives 3.
                            empInfo.Privileges = System.Convert.ToInt32(child.InnerText);
                            break;

                        case "Enabled":
                            // Accepts "True" or "False" in any letter case, the forms
                            // GenerateBackup writes.
                            empInfo.Enabled = System.Convert.ToBoolean(child.InnerText);
                            break;

                        case "Fingerprints":
                            // A new list is made for each Fingerprints element, so a second such
                            // element replaces the templates of the first instead of adding to
                            // them.
                            List<BrabeTro.FingerprintTemplate> fps = new List<BrabeTro.FingerprintTemplate>();
                            foreach (XmlNode child2 in child.ChildNodes)
                            {
                                // Every Fingerprint child yields a template, even one with no
                                // recognised sub-elements.
                                BrabeTro.FingerprintTemplate fp = new BrabeTro.FingerprintTemplate();
                                foreach (XmlNode child3 in child2.ChildNodes)
                                    switch (child3.Name)
                                    {
                                        case "EmployeeId":
                                            fp.EmployeeId = child3.InnerText;
                                            break;

                                        case "FingerId":
                                            // Finger ids go through Utils.Conversor, while
                                            // Privileges and the biometry numbers use
                                            // Convert.ToInt32.
                                            fp.FingerId = Utils.Conversor.StringToInt(child3.InnerText);
                                            break;

                                        case "BiokeyVersion":
                                            fp.BiokeyVersion = child3.InnerText;
                                            break;

                                        case "Template":
                                            fp.Template = child3.InnerText;
                                            break;
                                    }
                                fps.Add(fp);
                            }
                            empInfo.Fingerprints = fps;
                            break;

                        case "Faces":
                            List<BrabeTro.FaceTemplate> fcs = new List<BrabeTro.FaceTemplate>();
                            foreach (XmlNode child2 in child.ChildNodes)
                            {
                                BrabeTro.FaceTemplate fc = new BrabeTro.FaceTemplate();
                                foreach (XmlNode child3 in child2.ChildNodes)
                                    switch (child3.Name)
                                    {
                                        case "EmployeeId":
                                            fc.EmployeeId = child3.InnerText;
                                            break;

                                        case "FaceId":
                                            fc.FaceId = Utils.Conversor.StringToInt(child3.InnerText);
                                            break;

                                        case "Template":
                                            fc.Template = child3.InnerText;
                                            break;
                                    }
                                fcs.Add(fc);
                            }
                            empInfo.Faces = fcs;
                            break;

                        case "Photo":
                            // The Photo text becomes FaceTemplate, the same field the text format
                            // fills from its C lines.
                            empInfo.FaceTemplate = child.InnerText;
                            break;

                        case "Biometries":
                            List<BrabeTro.BiometryTemplate> bios = new List<BrabeTro.BiometryTemplate>();
                            foreach (XmlNode child2 in child.ChildNodes)
                            {
                                BrabeTro.BiometryTemplate bio = new BrabeTro.BiometryTemplate();
                                foreach (XmlNode child3 in child2.ChildNodes)
                                    switch (child3.Name)
                                    {
                                        case "EmployeeId":
                                            bio.EmployeeId = child3.InnerText;
                                            break;

                                        case "Tipo":
                                            // Tipo, Numero, Indice, Formato and BajoCoaccion all
                                            // go through Convert.ToInt32, so non-numeric text in
                                            // any of them throws.
                                            bio.Tipo = System.Convert.ToInt32(child3.InnerText);
                                            break;

                                        case "Numero":
                                            bio.Numero = System.Convert.ToInt32(child3.InnerText);
                                            break;

                                        case "Indice":
                                            bio.Indice = System.Convert.ToInt32(child3.InnerText);
                                            break;

                                        case "Formato":
                                            bio.Formato = System.Convert.ToInt32(child3.InnerText);
                                            break;

                                        case "Algoritmo":
                                            bio.Algoritmo = child3.InnerText;
                                            break;

                                        case "Cadena":
                                            bio.Cadena = child3.InnerText;
                                            break;

                                        case "BajoCoaccion":
                                            bio.BajoCoaccion = System.Convert.ToInt32(child3.InnerText);
                                            break;
                                    }
                                bios.Add(bio);
                            }
                            empInfo.Biometries = bios;
                            break;
                    }
                // Added even when none of its children matched, so an unexpected element under the
                // root still yields an employee with default fields.
                lst.Add(empInfo);
            }
            return lst;
        }

        #endregion FileBackup Members
    }
}
