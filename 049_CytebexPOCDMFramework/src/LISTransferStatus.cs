/*
 * The status of one transfer message with order number, patient name, flag and acknowledgement
 * time, all as strings.
 */
namespace Cytebex.POC.DM.Framework
{
    public class LISTransferStatus
    {
        public string Message { get; set; }
        public string OrderNumber { get; set; }
        public string PatientFullName { get; set; }
        public string TransferMessageId { get; set; }
        public string FlagConstant { get; set; }
        public string MessageAckTime { get; set; }
    }
}
