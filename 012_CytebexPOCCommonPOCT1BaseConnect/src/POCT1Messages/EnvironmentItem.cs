using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Specifics for sending an environment item in POCT1 Message
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class EnvironmentItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentItem"/> class.
        /// </summary>
        public EnvironmentItem()
        {
            // Every environment field starts as an empty HL7V3_ST, so each ENV element is written
            // even when the device reports nothing for it.
            Temperature = new HL7V3_ST();
            // Pressure uses the same string type as the others, so no unit or numeric check
            // happens at this level.
            Pressure = new HL7V3_ST();
            Battery = new HL7V3_ST();
            CLEW = new HL7V3_ST();
            PrefName = new HL7V3_ST();
            PrefGuid = new HL7V3_ST();
            MMAppName = new HL7V3_ST();
            // Set all eight fields here; a field left null drops its element from the serialized
            // ENV item.
            CoreSoftwareName = new HL7V3_ST();
        }

        /// <summary>
        /// Gets or sets the temperature field
        /// </summary>
        [XmlElement("ENV.torrelix_amb_temperature")]
        public HL7V3_ST Temperature { get; set; }
        /// <summary>
        /// Gets or sets the pressure field
        /// </summary>
        [XmlElement("ENV.torrelix_calc_pressure")]
        public HL7V3_ST Pressure { get; set; }
        /// <summary>
        /// Gets or sets the battery field
        /// </summary>
        [XmlElement("ENV.torrelix_battery_charge")]
        public HL7V3_ST Battery { get; set; }
        /// <summary>
        /// Gets or sets the CLEW field
        /// </summary>
        [XmlElement("ENV.torrelix_CLEW_name")]
        public HL7V3_ST CLEW { get; set; }
        /// <summary>
        /// Gets or sets the preference name field
        /// </summary>
        [XmlElement("ENV.torrelix_pref_name")]
        public HL7V3_ST PrefName { get; set; }
        /// <summary>
        /// Gets or sets the preference guid
        /// </summary>
        [XmlElement("ENV.torrelix_pref_guid")]
        public HL7V3_ST PrefGuid { get; set; }
        /// <summary>
        /// Gets or sets the mm app name field
        /// </summary>
        [XmlElement("ENV.torrelix_mm_app_name")]
        public HL7V3_ST MMAppName { get; set; }
        /// <summary>
        /// Gets or sets the core software name field
        /// </summary>
        [XmlElement("ENV.torrelix_core_sftw_name")]
        public HL7V3_ST CoreSoftwareName { get; set; }
    }
}
