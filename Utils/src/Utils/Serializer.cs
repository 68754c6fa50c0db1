using Newtonsoft.Json;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Utils
{
    /// <summary>
    /// Clase pública estática para la serialización-deserialización.
    /// </summary>
    /// <typeparam name="T"> Puede especificar cualquier clase. </typeparam>
    public static class Serializer<T> where T : class
    {
        /// <summary>
        /// Serializa datos en formato XML.
        /// </summary>
        /// <param name="objeto"> Objeto a serializar. </param>
        /// <returns> Cadena serializada. </returns>
        public static string SerializeXML(T objeto)
        {
            // XmlSerializer needs T to have a public parameterless constructor and writes only
            // public members.
            XmlSerializer objXmlSerial = new XmlSerializer(typeof(T));
            StringWriter objStringWriter = new StringWriter();
            objXmlSerial.Serialize(objStringWriter, objeto);
            string resultado = objStringWriter.ToString();
            objStringWriter.Close();
            return resultado;
        }

        /// <summary>
        /// Deserializa cadenas en formato XML.
        /// </summary>
        /// <param name="xml"> Cadena en formato XML. </param>
        /// <returns> Objeto de clase T. </returns>
        public static T DeserializeXML(string xml)
        {
            T result;

            using (TextReader reader = new StringReader(xml))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // The cast throws if the root element does not match T, and malformed XML raises
                // an InvalidOperationException.
                result = (T)serializer.Deserialize(reader);
            }

            return result;
        }

        /// <summary>
        /// Serializa en formato XML.
        /// </summary>
        /// <param name="objeto"></param>
        /// <returns> Cadena en formato XML. </returns>
        public static string Serialize(T objeto)
        {
            // DataContractSerializer output is not interchangeable with SerializeXML; read it back
            // only with Deserialize.
            DataContractSerializer objContractSerializer = new DataContractSerializer(typeof(T));
            string result;

            using (StringWriter stringWriter = new StringWriter())
            {
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter))
                {
                    // Indented output is for readability only; ReadObject accepts it the same as
                    // compact text.
                    xmlTextWriter.Formatting = System.Xml.Formatting.Indented;
                    objContractSerializer.WriteObject(xmlTextWriter, objeto);
                    // The XML writer buffers, so it is flushed before the underlying StringWriter
                    // is read, or the text may come back truncated.
                    xmlTextWriter.Flush();
                    result = stringWriter.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// Deserializa del formato XML.
        /// </summary>
        /// <param name="xml"> Cadena en formato XML. </param>
        /// <returns> Objeto de clase T. </returns>
        public static T Deserialize(string xml)
        {
            T result;

            using (StringReader stringReader = new StringReader(xml))
            {
                using (XmlTextReader xmlTextReader = new XmlTextReader(stringReader))
                {
                    // DTDs are refused and the resolver cleared so the input cannot pull in
                    // external entities or files while being read.
                    xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
                    xmlTextReader.XmlResolver = null;
                    DataContractSerializer objContractSerializer = new DataContractSerializer(typeof(T));
                    result = (T)objContractSerializer.ReadObject(xmlTextReader);
                }
            }

            return result;
        }

        /// <summary>
        /// Serializa en formato JSON.
        /// </summary>
        /// <param name="objeto"></param>
        /// <returns> Cadena en formato JSON. </returns>
        public static string SerializeJSON(T objeto)
        {
            // A null argument yields the text "null", which DeserializeJSON turns back into null.
            return JsonConvert.SerializeObject(objeto, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Deserializa en formato JSON.
        /// </summary>
        /// <param name="json"> Cadena en formato JSON. </param>
        /// <returns> Objeto de clase T. </returns>
        public static T DeserializeJSON(string json)
        {
            // A null or empty string throws; the literal "null" returns null rather than an
            // object.
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
