/*
 * Converts objects to and from XML text with XmlSerializer; each call builds a new serializer for
 * the type, and text written by SerializeToString can be read back by SerializeFromString for the
 * same type.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Cytebex.POC.Framework
{
    public class CommonXmlSerializer
    {
        public static string SerializeToString(Object obj)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps the default xsi and xsd
            // declarations off the root element.
            ns.Add("", "");

            // The runtime type is used, so a derived object is written with its own members; a
            // null obj fails here.
            XmlSerializer xmlSer = new XmlSerializer(obj.GetType());

            using (System.IO.StringWriter stringWriter = new System.IO.StringWriter())
            {
                xmlSer.Serialize(stringWriter, obj, ns);
                return stringWriter.ToString(); 
            }

        }

        public static T SerializeFromString<T>(string xml)
        {
            XmlSerializer xmlSer = new XmlSerializer(typeof(T));

            using (StringReader stringReader = new StringReader(xml))
            {
                return (T)xmlSer.Deserialize(stringReader);               
            }

        }
    }
}
