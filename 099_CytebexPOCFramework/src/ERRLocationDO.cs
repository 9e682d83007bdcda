/*
 * Holds the parts of an ERR-2 error location, from segment ID down to subcomponent number, as six
 * strings. Leading zeros or blanks pass through without numeric conversion.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class ERRLocationDO : BaseISMessageDO
    {
        #region ERR-2" Number: 1 HL7 length: 75" HL7 data type: ERL" HL7 usage: C

        public string SegmentID { get; set; }
        public string SegmentSequence { get; set; }
        public string FieldPosition { get; set; }
        public string FieldRepetition { get; set; }
        public string ComponentNumber { get; set; }
        public string SubComponentNumber { get; set; }
        #endregion
    }
}
