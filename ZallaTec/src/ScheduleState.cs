/*
 * Wraps a schedule identifier and serializes it as a small XML document.
 */
using System.Xml;

namespace ZallaTec
{
    public struct ScheduleState
    {
        public string Id;
        public ScheduleState(string szId)
        {
            this.Id = szId;
        }
        /// <summary>
        /// For Id "7" this returns
        /// &lt;ScheduleState&gt;&lt;Id&gt;7&lt;/Id&gt;&lt;/ScheduleState&gt;; InnerText escapes
        /// characters such as &lt; and &amp;.
        /// </summary>
        public string GenerateScheduleDoc()
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml("<ScheduleState/>");
            var elem = xmlDocument.CreateElement("Id");
            elem.InnerText = this.Id;
            xmlDocument.DocumentElement.AppendChild(elem);
            return xmlDocument.OuterXml;
        }
    };
}
