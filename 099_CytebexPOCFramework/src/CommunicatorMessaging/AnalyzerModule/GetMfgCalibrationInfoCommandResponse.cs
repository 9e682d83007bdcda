/*
 * Serializable reply with a success flag, error text, name, execution and expiration dates, status
 * and a list of errors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class GetMfgCalibrationInfoCommandResponse
    {
        /// <summary>
        /// Leaves both dates at the default DateTime value and only makes Errors non-null.
        /// </summary>
        public GetMfgCalibrationInfoCommandResponse()
        {
            Errors = new List<string>();
        }

        /// <summary>
        /// Fills the dates and status but leaves Success false and Name and Error null, so callers
        /// set those themselves; Errors still starts empty.
        /// </summary>
        public GetMfgCalibrationInfoCommandResponse(DateTime executionDate, string status, DateTime expirationDate)
        {
            ExecutionDate = executionDate;
            Status = status;
            ExpirationDate = expirationDate;
            Errors = new List<string>();
        }

        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public string Error { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public DateTime ExecutionDate { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public DateTime ExpirationDate { get; set; }
        [DataMember]
        public List<string> Errors { get; set; }
    }
}
