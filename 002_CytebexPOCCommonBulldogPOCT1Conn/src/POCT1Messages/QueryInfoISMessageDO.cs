using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.BulldogPOCT1Connectors.POCT1Messages
{
    /// <summary>
    /// Data Object to pass POCT1 Query request from device internal connectors to POCT1Services
    /// </summary>
    public class QueryInfoISMessageDO : BaseISMessageDO
    {
        /// <summary>
        /// Gets or sets QueryCode 
        /// </summary>
        public QueryCode QueryCode
        {
            // Unset QueryCode defaults to ByPatientID, the zero member, so a name query must set
            // this explicitly.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets PatientID
        /// </summary>
        public string PatientID
        {
            // Nothing here ties the filled fields to QueryCode; PatientID and the name fields may
            // all be set or all be null together.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets PatientLastName
        /// </summary>
        public string PatientLastName
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets PatientFirstName
        /// </summary>
        public string PatientFirstName
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets PatientDOB (00-01-01 represents no information 
        /// </summary>
        public DateTime PatientBirthDate
        {
            // An unset PatientBirthDate is DateTime.MinValue, not the "no information" date the
            // documentation describes, so callers must set that value themselves.
            get;
            set;
        }
    }
    /// <summary>
    /// POCT1 Query Code
    /// </summary>
    public enum QueryCode
    {
        /// <summary>
        /// Query by Patient ID
        /// </summary>
        ByPatientID = 0,
        /// <summary>
        /// Query by Patient Name
        /// </summary>
        ByPatientName
    }
}
