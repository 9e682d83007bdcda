using System;
using System.Linq;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    // The header ASTM DTO
    public class ASTMHRecordDTO : ASTMBaseRecordDTO
    {
        /// <summary>
        /// Constructor
        /// ASIC: H  Header Record 
        /// </summary>
        public ASTMHRecordDTO()
        { }

        /// <summary>
        /// Gets or sets the processing ID.
        /// ASIC: H
        /// </summary>
        public string ProcessingID { get; set; }

        /// <summary>
        /// Gets or sets the Version number.
        /// ASIC: H
        /// </summary>
        public string VersionNo { get; set; }

        /// <summary>
        /// Gets or sets the Date Time Of Msg.
        /// ASIC: H
        /// </summary>
        public DateTime DateTimeOfMsg { get; set; }
        /// <summary>
        /// Gets or sets the sender name
        /// ASIC: H
        /// </summary>
        public string ManufactureInfo { get; set; }

        #region info from ManufactureInfo attribute
        /// <summary>
        /// Gets or sets device model name
        /// Parse from maufactureInfo 
        /// The "ManufactureInfo" in piccolo HL7 related "SendingApplication" and "SendingFacility"  
        /// </summary>
        public string DeviceModelName { get; set; }
        /// <summary>
        /// Gets or sets device sw version
        /// Here will record the device SW version
        /// </summary>
        public string SWVersion { get; set; }
        /// <summary>
        /// Gets or sets Device serial Number
        /// </summary>
        public string DeviceSerialNumber { get; set; }
        #endregion

    }
}
