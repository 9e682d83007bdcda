/*
 * Carries one audit-trail row read by NotificationProcessor.GetAuditData and formats it as display
 * text for the trace log panel.
 */
namespace Cytebex.POC.DM.DiagnosticApp
{
    public class AuditTrailDTO
    {
        public long ID { get; set; }
        public string ObjectName { get; set; }
        public string FunctionType {get; set; }
        public string EventAction {get; set; }
        public string Detail { get; set; }

        /// <summary>
        /// Detail goes on its own indented line after the newline.
        /// </summary>
        public override string ToString() {
            return string.Format(
                                            "Class: {0}|| function: {1}|| EventName: {2}\n  Detail: {3}",
                                            ObjectName, FunctionType, EventAction, Detail).ToString();
        }
    }
}
