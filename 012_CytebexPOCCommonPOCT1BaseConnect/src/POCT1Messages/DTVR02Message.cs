using System;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// A single-directive message whose constructor presets the command to SET_TIME, carrying the
    /// time to apply with optional time zone and leap second.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("DTV.R02", Namespace = "", IsNullable = false)]
    public class DTVR02Message
    {
         public DTVR02Message()
         {
             Header = new HeaderItem();
             Directive = new DirectiveItem();
             DeviceTimeSetting = new TimeItem();
             // Same text as CommonPOCT1Definitions.SET_DEVICE_TIME_COMMAND; this relies on the
             // DirectiveItem constructor having already created CommandCode.
             Directive.CommandCode.V = "SET_TIME";
         }

         /// <summary>
         /// It must be the first item present in any message and shall appear only once.
         /// </summary>
         [XmlElementAttribute("HDR")]
         public HeaderItem Header { get; set; }

         /// <summary>
         /// This field is required for this message.
         /// </summary>
         [XmlElementAttribute("DTV")]
         public DirectiveItem Directive { get; set; }

         [XmlElement("TM")]
         public TimeItem DeviceTimeSetting { get; set; }

         /// <summary>
         /// Not created by the constructor, so TZ is omitted from the XML unless a caller assigns
         /// it.
         /// </summary>
         [XmlElement("TZ")]
         public TimeZoneItem DeviceTimeZone { get; set; }

         /// <summary>
         /// Likewise left null, so LS is written only when set.
         /// </summary>
         [XmlElement("LS")]
         public LeapSecondItem DeviceLeapSecond { get; set; }

         /// <summary>
         /// Must stay identical to the XmlRoot name "DTV.R02".
         /// </summary>
         public const string MessageName = "DTV.R02";
    }
}
