/*
 * Serializable reply for one performance test: a success flag, error text, name, dates, status, a
 * list of Datum entries and a list of errors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class GetMfgPerformanceTestInfoCommandResponse
    {
        /// <summary>
        /// Both constructors create empty Data and Errors lists, so neither list starts null.
        /// </summary>
        public GetMfgPerformanceTestInfoCommandResponse()
        {
            Data = new List<Datum>();
            Errors = new List<string>();
        }

        /// <summary>
        /// Takes the dates and status but not Name or Success; those keep their defaults, null and
        /// false, until they are assigned.
        /// </summary>
        public GetMfgPerformanceTestInfoCommandResponse(DateTime executionDate, string status, DateTime expirationDate)
        {
            ExecutionDate = executionDate;
            Status = status;
            ExpirationDate = expirationDate;
            Data = new List<Datum>();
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
        public List<Datum> Data { get; set; }
        [DataMember]
        public List<string> Errors { get; set; }
    }
}
