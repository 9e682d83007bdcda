using System;
using System.Collections.Generic;
namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// The UseCaseResult DTO base on ASTM
    /// </summary>
    public class ASTMMessageResultGroupDTO
    {
        /// <summary>
        /// The patient list starts empty, so callers can add without a null check.
        /// </summary>
        public ASTMMessageResultGroupDTO()
        {
           PatientResults = new List<ASTMPatientResultGroupDTO>();
        }
        /// <summary>
        /// Gets or sets the sender name
        /// The "ManufactureInfo" in piccolo HL7 related "SendingApplication" and "SendingFacility"  
        /// </summary>
        public string ManufactureInfo { get; set; }

        /// <summary>
        /// Gets or sets the _dateTime Of Msg
        /// ASIC: H
        /// </summary>
        public DateTime DateTimeOfMsg { get; set; }

        /// <summary>
        /// Gets or sets the processing ID.
        /// ASIC: H
        /// </summary>
        public string ProcessingID { get; set; }

        /// <summary>
        /// Patient list
        /// </summary>
        public IList<ASTMPatientResultGroupDTO> PatientResults { get; set; }
    }
}
