using Cytebex.POC.Framework;
using Cytebex.POC.DM.TestResultsServerUIService;


namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    /// <summary>
    /// Class QualityCheckDetailDTO
    /// </summary>
    public class QualityCheckDetailDTO
    {
        /// <summary>
        /// Gets or sets the test record.
        /// </summary>
        /// <value>The test record.</value>
        public TestRecordDTO TestRecord { get; set; }
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        public QCodeDTO QCode { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="QualityCheckDetailDTO"/> class.
        /// </summary>
        public QualityCheckDetailDTO()
        {
            // Both members start as fresh default objects rather than null, so callers can read
            // TestRecord and QCode without null checks.
            TestRecord = new TestRecordDTO();
            // This QCode shows "-" for its code, cause and description until replaced.
            QCode = new QCodeDTO();
        }
    }
}
