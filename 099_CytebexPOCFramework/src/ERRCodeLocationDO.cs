/*
 * Holds an error's segment ID, segment sequence, field position and error code as four strings.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class ERRCodeLocationDO : BaseISMessageDO
    {
        public string SegmentID { get; set; }
        public string SegmentSequence { get; set; }
        public string FieldPosition { get; set; }
        public string CodeIdentifyingError { get; set; }
    }
}
