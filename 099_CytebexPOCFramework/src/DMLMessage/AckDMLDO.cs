using System;

namespace Cytebex.POC.Framework.DMLMessage
{
    /// <summary>
    /// Each property maps to the HL7 field named in its comment. AckControlID holds the control ID
    /// of the message being acknowledged.
    /// </summary>
    public class AckDMLDO : BaseISMessageDO
    {
        //MSA-1
        public AckTypeCode TypeCode { get; set; }

        //ERR-5
        public String ErrorDescription { get; set; }

        //ERR-3
        public ErrorDetailCode ErrorDetailCode { get; set; }

        //MSA-2: We can find which message by this id
        public String AckControlID { get; set; }

    }
}
