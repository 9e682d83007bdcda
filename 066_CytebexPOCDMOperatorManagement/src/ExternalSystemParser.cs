/*
 * Validates an operator-events XML string against an XSD embedded in this assembly and
 * deserializes it into OperatorCompetencyInfo. Validation runs while the serializer pulls nodes
 * through the validating XmlReader, so schema errors surface from Deserialize rather than earlier.
 * Every failure is caught, its message is put into the ref errorMessage and the method returns
 * null, so callers must check the result for null. The serializer is kept in a static field and
 * reused by all instances.
 */
using System;
using System.Text;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.NotificationMgr;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace Cytebex.POC.DM.OperatorManagement
{
    public class ExternalSystemParser
    {     
        /// <summary>
        /// Created the first time the inner try reaches it, then reused by every later call and
        /// every instance.
        /// </summary>
        private static XmlSerializer operCompetencySerializer;
        /// <summary>
        /// On success errorMessage is never written, so whatever value the caller passed in stays
        /// unchanged.
        /// </summary>
        public OperatorCompetencyInfo DeserializeExternalOperatorEventsWithSchema(string externalOperEventsXml, ref string errorMessage)
        {
            OperatorCompetencyInfo operCompetencyInfo = null;
            try
            {
                // create reader
                Assembly _assembly = Assembly.GetExecutingAssembly();
                // The resource name is the assembly's default namespace plus the folder path of
                // the embedded xsd; it must match exactly or schema setup fails.
                Stream _textStreamReader = _assembly.GetManifestResourceStream("Cytebex.POC.DM.OperatorManagement.External_System.OprEvtSchema.xsd");

                XmlReaderSettings settings = new XmlReaderSettings();
                // The null target namespace lets the schema's own targetNamespace be used.
                settings.Schemas.Add(null, new XmlTextReader(_textStreamReader));
                settings.ValidationType = ValidationType.Schema;
                settings.DtdProcessing = DtdProcessing.Ignore;
                // AllowXmlAttributes lets xml:-prefixed attributes pass validation even if the
                // schema doesn't declare them.
                settings.ValidationFlags = System.Xml.Schema.XmlSchemaValidationFlags.ReportValidationWarnings |
                    System.Xml.Schema.XmlSchemaValidationFlags.AllowXmlAttributes;
                settings.IgnoreProcessingInstructions = true;
                settings.IgnoreWhitespace = true;
                settings.IgnoreComments = true;

                // serialization to objects
                try
                {
                    // The string is turned into UTF-8 bytes so the reader gets a stream; GetBytes
                    // writes no byte-order mark even though the constructor flag is true.
                    UTF8Encoding encodeUtf8 = new UTF8Encoding(true);
                    var stream = new MemoryStream(encodeUtf8.GetBytes(externalOperEventsXml));
                    XmlReader reader = XmlReader.Create(stream, settings);
                    // Names the expected root element; it matches the XmlRoot already declared on
                    // OperatorCompetencyInfo.
                    XmlRootAttribute xRoot = new XmlRootAttribute();
                    xRoot.ElementName = "OperatorCompetencyInfo";
                    xRoot.IsNullable = false;
                   
                    // A serializer built with a root override is not cached by the framework, so
                    // it is built once and kept in a static field.
                    if (operCompetencySerializer == null)
                        operCompetencySerializer = new XmlSerializer(typeof(OperatorCompetencyInfo), xRoot);
                    XmlSerializer xSerializer = operCompetencySerializer;                   
                    operCompetencyInfo = (OperatorCompetencyInfo)xSerializer.Deserialize(reader);                 
                }
                catch (System.Xml.Schema.XmlSchemaException xmlSchEx)
                {
                    // Schema failures are recorded and logged as warnings; operCompetencyInfo
                    // stays null.
                    errorMessage = xmlSchEx.Message;
                    Cytebex.POC.Framework.TraceLog.LogWarning("Warning", string.Format("Operator Events Schema Exception: {0}", xmlSchEx.Message));
                }
                catch (Exception ex)
                {
                    // Any other failure, including one wrapped by the serializer, is recorded and
                    // logged the same way.
                    errorMessage = ex.Message;
                    Cytebex.POC.Framework.TraceLog.LogWarning("Warning", string.Format("Operator Events Schema Exception: {0}", ex.Message));
                }
            }
            catch (Exception ex)
            {
                // Failures while building the reader settings, such as loading the schema, are
                // recorded here but not logged.
                errorMessage = ex.Message;
            }
            return operCompetencyInfo;            
        }         
    }
}
