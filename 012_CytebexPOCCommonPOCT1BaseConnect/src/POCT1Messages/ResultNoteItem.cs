/*
 * Binds the RSN structure of a result note: five HL7 V3 typed values, each serialized as a child
 * element under the dotted RSN. name given in its XmlElement. Prompt and Content are text, Id is a
 * coded value, and Chartable and Entry are coded simple values whose legal codes the remarks list.
 * Because XmlSerializer omits reference members that are null, any property left unset produces no
 * element at all.
 */
using System;
using Cytebex.POC.Common.HL7V3DataTypes;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a result note structure.
    /// </summary>
    /// <remarks>
    /// Result note (RSN) – Structure
    ///     RSN.torrelix_prompt(element name="torrelix_prompt"   type="ST" )
    ///     RSN.torrelix_content(element name="torrelix_content"  type="ST")
    ///     RSN.torrelix_id(element name="torrelix_id"  type="CV")
    ///     RSN.torrelix_chartable(element name="torrelix_chartable" type="CS")
    ///     RSN.torrelix_entry(element name="torrelix_entry" type="CS")
    /// </remarks>
    [Serializable, XmlRoot(Namespace = "", IsNullable = false)]
    public class ResultNoteItem
    {
        /// <summary>
        /// Creates nothing, so all five properties start null and a new note serializes with no
        /// child elements until values are assigned; readers must check each property before use.
        /// </summary>
        public ResultNoteItem()
        {
        }

        /// <summary>
        /// Note prompt
        /// </summary>
        /// <remarks>
        ///     element name="torrelix_prompt"   type="ST" 
        /// </remarks>
        [XmlElement("RSN.torrelix_prompt")]
        public HL7V3_ST Prompt { get; set; }

        /// <summary>
        /// Descriptive text for note
        /// </summary>
        /// <remarks>
        ///     element name="torrelix_content"  type="ST"
        /// </remarks>
        [XmlElement("RSN.torrelix_content")]
        public HL7V3_ST Content { get; set; }

        /// <summary>
        /// Unique identifier of note within set.
        /// </summary>
        /// <remarks>
        ///     element name="torrelix_id"  type="CV"
        /// </remarks>
        [XmlElement("RSN.torrelix_id")]
        public HL7V3_CV Id { get; set; }

        /// <summary>
        /// Character set being used for torrelix_contents
        /// </summary>
        /// <remarks>
        ///     element name="torrelix_chartable" type="CS"
        ///     Legal values:
        ///         S = Sensitivity codes specified in CLSI standard AST26-A
        ///         I = Identification codes specified in CLSI standard AST5-A
        /// </remarks>
        [XmlElement("RSN.torrelix_chartable")]
        public HL7V3_CS Chartable { get; set; }

        /// <summary>
        /// Manual or automatic entry.
        /// </summary>
        /// <remarks>
        ///     element name="torrelix_entry" type="CS" 
        ///     0 = manual
        ///     1 = automatic
        /// </remarks>
        [XmlElement("RSN.torrelix_entry")]
        public HL7V3_CS Entry { get; set; }
    }
}
