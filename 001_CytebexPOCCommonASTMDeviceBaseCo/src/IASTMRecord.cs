/*
 * Minimal record contract: a record type ID and a sequence number.
 */
namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public interface IASTMRecord
    {
        string RecordTypeID { get; set; }

        string SequenceNum { get; set; }
    }
}
