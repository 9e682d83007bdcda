namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    // The basic ASTM DTO
    // The base class for astm records
    public class ASTMBaseRecordDTO : IASTMRecord
    {
        // Initialize "RecordTypeID"
        public ASTMBaseRecordDTO()
        {
            // Starts empty so a record whose mapping does not set RecordTypeID matches no record
            // type in the parser.
            RecordTypeID = string.Empty;
        }

        /// <summary> 
        /// Gets or sets the record id.
        /// </summary>
        public string RecordTypeID { get; set; }
        /// <summary>
        /// Gets or sets the Sequence Number.
        /// </summary>
        public string SequenceNum { get; set; }
    }

}
