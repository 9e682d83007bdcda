/*
 * Root of the operator-events message: one Header and any number of OperatorEvent elements. It
 * also holds the date format used by the header and event items and the string names for event
 * types.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.DM.OperatorManagement
{
    /// <summary>
    /// Used to serialize external operator events body
    /// </summary>    
    [Serializable]
    [XmlRoot("OperatorCompetencyInfo", Namespace = "", IsNullable = false)]
    public class OperatorCompetencyInfo
    {
        public const string MessageName = "OperatorCompetencyInfo";
        /// <summary>
        /// Used by HeaderItem and EventContentItem when writing their time strings.
        /// </summary>
        public const string DateTimeFormatString = "yyyy-MM-ddTHH:mm:ss.FFzzz";

        [XmlElement("Header")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// Each OperatorEvent element sits directly under the root, with no wrapping list element.
        /// </summary>
        [XmlElement("OperatorEvent")]
        public List<OperatorEventItem> OperatorEvents { get; set; }
    }

    public class OperatorEventTypes
    {
        public static string Add { get { return "Add"; } }
        public static string Update { get { return "Update"; } }
        public static string Delete { get { return "Delete"; } }
        public static string Competency { get { return "Competency"; } }
    }
}
