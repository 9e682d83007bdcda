/*
 * Serialises and parses the DTV.R02 message, whose directive is preset to the SET_TIME command
 * code. It carries a header, the directive, a time item, and time zone and leap second items that
 * WriteXml adds only when they validate. The leap second item also needs a non-zero cumulative
 * count to be written. ReadXml walks the children with a small state machine that enforces the
 * order HDR, DTV, TM, TZ, LS and throws on any other node before the closing DTV.R02 tag.
 */
using System;
using System.Xml;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.POCT1Messages
{
    public class DTVR02Message : POCT1Message
    {
        public DTVR02Message()
        {
            // The command code is fixed here so callers only need to fill in the time items.
            DirectiveItem di = new DirectiveItem();
            di.CommandCode.V = "SET_TIME";
            Directive = di;
            DeviceTimeSetting = new TimeItem();
            DeviceTimeZone = new TimeZoneItem();
            DeviceLeapSecond = new LeapSecondItem();
        }

        public DirectiveItem Directive { get; set; }
        public TimeItem DeviceTimeSetting { get; set; }
        public TimeZoneItem DeviceTimeZone { get; set; }
        public LeapSecondItem DeviceLeapSecond { get; set; }
        public override bool Validate()
        {
            // Validate requires all five items, while WriteXml treats the time zone and leap
            // second as optional.
            bool status = Header.Validate();
            status &= Directive.Validate();
            status &= DeviceTimeSetting.Validate();
            status &= DeviceTimeZone.Validate();
            status &= DeviceLeapSecond.Validate();

            return status;
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartDocument();
            writer.WriteStartElement("DTV.R02");
            Header.WriteXml(writer);
            Directive.WriteXml(writer);
            DeviceTimeSetting.WriteXml(writer);

            if (DeviceTimeZone.Validate())
            {
                DeviceTimeZone.WriteXml(writer);
            }

            // A valid leap second item with Cumulative 0 is left out: Cumulative 37 writes the LS
            // element, Cumulative 0 does not.
            if (DeviceLeapSecond.Validate() && DeviceLeapSecond.Cumulative.V != 0)
            {
                DeviceLeapSecond.WriteXml(writer);
            }

            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        public override void ReadXml(XmlReader reader)
        {
            // tag holds the only element accepted next. Each case advances it, so the sequence is
            // HDR, DTV, TM, TZ, LS, and after LS no further element matches.
            string tag = "HDR";

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == tag)
                {
                    switch (reader.Name)
                    {
                        case "HDR":
                            Header.ReadXml(reader);
                            tag = "DTV";
                            break;

                        case "DTV":
                            Directive.ReadXml(reader);
                            tag = "TM";
                            break;

                        case "TM":
                            DeviceTimeSetting.ReadXml(reader);
                            tag = "TZ";
                            break;

                        case "TZ":
                            DeviceTimeZone.ReadXml(reader);
                            tag = "LS";
                            break;

                        case "LS":
                            DeviceLeapSecond.ReadXml(reader);
                            tag = string.Empty;
                            break;
                    }
                }
                else
                {
                    // Any node other than the expected element throws unless it is the closing
                    // DTV.R02 tag. Trailing items may be absent, so a message ending after TM is
                    // accepted. Items cannot be skipped: TZ missing with LS present throws,
                    // because LS arrives while tag is still TZ.
                    if (reader.NodeType != XmlNodeType.EndElement || reader.Name != "DTV.R02")
                    {
                        throw new Exception("DTV.R02 Message elements out of order");
                    }
                }
            }
        }
    }
}
