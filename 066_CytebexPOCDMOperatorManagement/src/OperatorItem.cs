/*
 * Operator data inside an event, with each property mapped to a camelCase child element;
 * DeviceModel elements repeat directly under it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.DM.OperatorManagement
{
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class OperatorItem
    {
        [XmlElement("operatorID")]
        public string OperatorID { get; set; }

        [XmlElement("firstName")]
        public string FirstName { get; set; }

        [XmlElement("lastName")]
        public string LastName { get; set; }

        [XmlElement("middleInitial")]
        public string MiddleInitial { get; set; }

        [XmlElement("homeDept")]
        public string HomeDepartment { get; set; }

        [XmlElement("homeFacility")]
        public string HomeFacility { get; set; }

        [XmlElement("workPhone")]
        public string WorkPhome { get; set; }

        [XmlElement("extension")]
        public string Extension { get; set; }

        [XmlElement("cellPhone")]
        public string CellPhome { get; set; }

        [XmlElement("homePhone")]
        public string HomePhone { get; set; }

        [XmlElement("email")]
        public string EMail { get; set; }

        /// <summary>
        /// Read as an xsd:boolean, so "true", "false", "1" or "0"; other text fails
        /// deserialization.
        /// </summary>
        [XmlElement("isManager")]
        public bool IsManager { get; set; }

        [XmlElement("managerID")]
        public string ManagerID { get; set; }

        [XmlElement("alternativeOperatorID")]
        public string AlternativeOperatorID { get; set; }

        [XmlElement("password")]
        public string Password { get; set; }

        /// <summary>
        /// Each DeviceModel element sits directly under the operator element, with no wrapping list
        /// element.
        /// </summary>
        [XmlElement("DeviceModel")]
        public List<DeviceModelItem> DeviceModels { get; set; }
    }
}
