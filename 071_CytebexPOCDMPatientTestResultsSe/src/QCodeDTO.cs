using System;
using Cytebex.POC.DM.TestResultsServerUIService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.PatientTestResultsServerUIService;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    /// <summary>
    /// Class QCodeDTO
    /// </summary>
    public class QCodeDTO
    {
        /// <summary>
        /// Placeholder shown in place of a missing value, so the screen never shows a null or empty
        /// string.
        /// </summary>
        private const string NOT_AVAILABLE = "-";

        /// <summary>
        /// Gets or sets the QC code.
        /// </summary>
        /// <value>The QC code.</value>
        public string QualityCode { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the cause.
        /// </summary>
        /// <value>The cause.</value>
        public string Cause { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="QCodeDTO" /> class.
        /// </summary>
        public QCodeDTO()
        {
            // Type is not set here, so it keeps its default.
            QualityCode = NOT_AVAILABLE;
            Cause = NOT_AVAILABLE;
            Description = NOT_AVAILABLE;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QCodeDTO"/> class.
        /// </summary>
        /// <param name="codeDO">The code lookup data object.</param>
        public QCodeDTO(QCCLookupDO codeDO)
        {
            // codeDO must not be null, or reading its members throws a NullReferenceException.
            // Null and empty values both become "-".
            QualityCode = string.IsNullOrEmpty(codeDO.QCCCode) ? NOT_AVAILABLE : codeDO.QCCCode;
            Cause = string.IsNullOrEmpty(codeDO.Cause) ? NOT_AVAILABLE : codeDO.Cause;
            Description = string.IsNullOrEmpty(codeDO.Description) ? NOT_AVAILABLE : codeDO.Description;
        }
    }

}
