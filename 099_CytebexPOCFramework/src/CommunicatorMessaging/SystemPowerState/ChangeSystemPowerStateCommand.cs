/*
 * Command message holding the SystemPowerState the system is asked to enter.
 */
namespace Cytebex.POC.Framework.CommunicatorMessaging.SystemPowerState
{
    public class ChangeSystemPowerStateCommand
    {
        public SystemPowerState CommandedState { get; set; }
    }
}
