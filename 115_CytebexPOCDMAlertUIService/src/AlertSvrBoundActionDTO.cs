/*
 * Holds an action record: ID, command string, SendToIS flag and free-text comment.
 */
namespace Cytebex.POC.DM.AlertUIService
{
    public class AlertSvrBoundActionDTO
    {
        public long ID { get; set; }

        public string ActionCmd { get; set; }

        public bool SendToIS { get; set; }

        public string Comment { get; set; }
    }
}
