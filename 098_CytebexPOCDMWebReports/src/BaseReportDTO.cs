/*
 * Holds the header and footer fields that the report DTOs inherit, all as strings: organization
 * contact details, record total, creator and creation time.
 */
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    ///  ReportDTO class
    ///
    /// it stores all the data for final output
    /// </summary>
    public class BaseReportDTO
    {
        public string CompanyName
        {
            get;
            set;
        }

        public string Address
        {
            get;
            set;
        }

        public string Phone
        {
            get;
            set;
        }

        public string Fax
        {
            get;
            set;
        }

        public string WebAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as a string; QualityCheck.DDO2DTO fills it from the number of records found.
        /// </summary>
        public string TotalRecords
        {
            get;
            set;
        }

        public string CreatedBY
        {
            get;
            set;
        }

        public string FooterName
        {
            get
            {
                // Fixed footer text with no setter, so every report built on this class carries
                // the same value.
                return "Info HQ";
            }
        }

        public string ReportCreated
        {
            // Read-only label from ReportLabelConstants.Created; the matching timestamp is the
            // settable ReportCreatedTime below.
            get { return ReportLabelConstants.Created; }
        }

        public string ReportCreatedTime
        {
            get;
            set;
        }

    }
}
