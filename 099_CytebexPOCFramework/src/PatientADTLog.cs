/*
 * Writes incoming ADT patient messages to a log as comma-separated rows. InitializeLogger must run
 * first: it stores the shared static logger, opens it and writes the header row, and every other
 * method writes through that logger with the local current time.
 */
using System;

namespace Cytebex.POC.Framework
{   
    /// <summary>
    /// Logs the incoming ADT messages
    /// The PatientADTDO instance fields are logged in the following order:
    ///     PatientADTDO.MsgType
    ///     PatientADTDO.FirstName + " " + PatientADTDO.MiddleName + " " + PatientADTDO.LastName
    ///     PatientADTDO.PatientID
    ///     PatientADTDO.FacilityLocationName
    ///     PatientADTDO.AdmissionDate
    ///     PatientADTDO.DischargeDate
    ///     PatientADTDO (Accepted - Whether or not the message was accepted by the application)
    ///     
    /// </summary>
    public class PatientADTLog
    {
        /// <summary>
        /// Shared by every caller; until InitializeLogger sets it, the logging methods have no
        /// logger to call.
        /// </summary>
        private static IDMLogger _logger = null;
        private const string ColumnHeaders = "Message Type, Patient Name, Patient ID, Facility Name, Admission Date, Discharge Date, Status";

        public static void InitializeLogger(IDMLogger logger)
        {
            _logger = logger;
            _logger.Open();            
            LogInfo(ColumnHeaders);
        }

        public static void LogInfo(string info)
        {
            _logger.LogContent(info, DateTime.Now);
        }

        public static void LogInfo(PatientADTDO atdDo, string status)
        {
            string content;
            // With no message object, the status text alone is logged as the row.
            if (atdDo == null)
            {
                content = status;
            }
            else
            {
                // Null or empty status means accepted; anything else becomes, for example,
                // Rejected: bad ID.
                var processedStatus = string.IsNullOrEmpty(status) ? "Accepted" : String.Format("Rejected: {0}", status);

                // The middle name is added only when present: Ann, empty, Lee gives Ann Lee; Ann,
                // B, Lee gives Ann B Lee.
                var patientName = atdDo.FirstName + " ";
                if (!string.IsNullOrEmpty(atdDo.MiddleName))
                    patientName += atdDo.MiddleName + " ";
                patientName += atdDo.LastName;

                content = String.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}", atdDo.MsgType, patientName, atdDo.PatientID, atdDo.FacilityLocationName, atdDo.AdmissionDate, atdDo.DischargeDate, processedStatus);
            }
            _logger.LogContent(content, DateTime.Now);
        }

        public static void LogError(string error)
        {
            _logger.LogError(error, DateTime.Now);
        }
    }

}
