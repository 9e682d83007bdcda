/*
 * Handles uploaded system alerts. ProcessData writes each alert's alarm text to the console and to
 * the trace log. It then publishes a MeterCOMStatusEvent for the sending meter through the shared
 * EVVETIACommClient.
 */
namespace Cytebex.POC.DM.ZendaTia.DataService
{
using System;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.Framework;
    using Cytebex.POC.DM.MeterCOM.Common;

    public class SystemAlertsUpload : IDataServiceOperation   
    {
        public string Info
        {
            get { return ZendaTia.Constants.DataOperations.SystemAlertsUpload; }
        }

        public WSResponseDTO GetData(Int64 meterCOMID, DateTime lastUpdateDTT)
        {
            throw new NotImplementedException();
        }

        public WSResponseDTO ProcessData(long meterCOMID, MeterCOM.Common.WSRequestDTO requestDTO)
        {
            // Get Alert Data
            foreach (SystemAlertDTO alert in requestDTO.SystemAlerts.Alerts)
            {
                Console.WriteLine("System Alert: " + alert.AlarmString);
                TraceLog.LogInfo("SystemAlertsUpload", "System Alert: " + alert.AlarmString);
                // Each alert publishes its own event. An empty list publishes nothing and still
                // returns Ok. Events are discarded while EVVETIACommClient is not yet subscribed.
                EVVETIACommClient.Instance.SendNotificationToDM(new MeterCOMStatusEvent()
                    {
                        ServerName = alert.ServerName,
                        MeterCOMID = meterCOMID,
                        ApplicationStatuses = alert.ApplicationStatuses
                    });
            }

            // The reply is Ok whether or not any event was actually published.
            return new WSResponseDTO()
            {
                ResponseStatus = (int)ResponseStatus.Ok
            };
        }
    }
}
