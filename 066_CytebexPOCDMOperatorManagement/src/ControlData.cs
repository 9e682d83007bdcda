/*
 * Plain XML-serializable data classes for parts of an operator-events message: device model, event
 * content, header and note. EventContentItem and HeaderItem each keep one DateTimeOffset field and
 * expose it twice. The string property is the one mapped to XML, written with
 * OperatorCompetencyInfo.DateTimeFormatString and parsed back on read. The typed property reads
 * and writes the same field directly. ControlData holds nothing beyond an empty constructor.
 */
using System;
using System.Xml.Serialization;

namespace Cytebex.POC.DM.OperatorManagement
{
    public class ControlData
    {
        public ControlData()
        {

        }
    }

    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class DeviceModelItem
    {
        [XmlElement("name")]
        public string Name { get; set; }
    }

    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class EventContentItem
    {
        /// <summary>
        /// Backing field shared by EventTimeString and EventTime, so setting either one changes
        /// what the other returns.
        /// </summary>
        private DateTimeOffset _eventTime;

        [XmlElement("eventTime")]
        public string EventTimeString 
        { 
            get
            {
                // FF drops trailing zero fraction digits, and zzz writes the offset as a signed
                // hours:minutes value.
                return _eventTime.ToString(OperatorCompetencyInfo.DateTimeFormatString);
            }

            set
            {
                // DateTimeOffset.Parse uses the current culture; text it can't read throws
                // FormatException and null throws ArgumentNullException, which fails the whole
                // deserialization.
                _eventTime = DateTimeOffset.Parse(value);
            }
        }

        [XmlElement("eventCode")]
        public string EventCode { get; set; }

        [XmlElement("criteriaName")]
        public string CriteriaName { get; set; }

        [XmlElement("criteriaVersion")]
        public string CriteriaVersion { get; set; }

        [XmlElement("status")]
        public string Status { get; set; }

        [XmlElement("creatorID")]
        public string CreatorID { get; set; }

        [XmlElement("extraInfo")]
        public string ExtraInfo { get; set; }

        public DateTimeOffset EventTime
        {
            get { return _eventTime; }
            set { _eventTime = value; }
        }
    }

    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class HeaderItem
    {
        /// <summary>
        /// Backing field shared by CreationTimeString and CreationTime.
        /// </summary>
        private DateTimeOffset _creationTime;

        [XmlElement("creationTime")]
        public string CreationTimeString
        {
            get
            {
                return _creationTime.ToString(OperatorCompetencyInfo.DateTimeFormatString);
            }

            set
            {
                // Same parsing rules as EventTimeString: unreadable text throws and aborts
                // deserialization.
                _creationTime = DateTimeOffset.Parse(value);
            }
        }

        [XmlElement("source")]
        public string Source { get; set; }

        [XmlElement("version")]
        public string Version { get; set; }

        public DateTimeOffset CreationTime
        {
            get { return _creationTime; }
            set { _creationTime = value; }
        }
    }

    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class NoteItem
    {
        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("value")]
        public string Value { get; set; }
    }
}
