/*
 * Holds one HL7 message type name as a compile-time constant.
 */
namespace Cytebex.POC.Framework {
    public class HL7MessageType{
        public const string ORURQC = "ORURQC";
    }
}
