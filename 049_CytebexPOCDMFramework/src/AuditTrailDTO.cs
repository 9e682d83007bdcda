/*
 * Holds one audit trail record as strings, plus a list of DetailInfoDTO rows, each with a
 * property's old and new value.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class AuditTrailDTO
    {
        public string ID { set; get; }
        public string FunctionType { set; get; }//screen name
        public string EventName { set; get; }
        public string Error { set; get; }
        public string Updator { set; get; }
        public string Time { set; get; }
        public string AppID { set; get; }
        public string LogInformation { set; get; }//comment string
        public string ObjectID { set; get; }
        public string ObjectName { set; get; }
        /// <summary>
        /// This typed value sits beside the string EventName, and nothing here keeps the two in
        /// step.
        /// </summary>
        public AuditTrailEventName eventname { set; get; }

        public List<DetailInfoDTO> LogInformationList { get; set; }

        public AuditTrailDTO()
        {
            // The list starts empty, so callers can add details without a null check.
            LogInformationList = new List<DetailInfoDTO>();
        }
    }
    public class DetailInfoDTO
    {
        public string PropertyName { set; get; }
        public string OldValue { set; get; }
        public string NewValue { set; get; }
        public string OrderNum { set; get; }
    }
}
