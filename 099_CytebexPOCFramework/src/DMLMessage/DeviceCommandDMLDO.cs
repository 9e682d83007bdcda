/*
 * Wraps one DeviceCommands value in a BaseISMessageDO-derived message.
 */
namespace Cytebex.POC.Framework.DMLMessage
{
    public class DeviceCommandDMLDO : BaseISMessageDO
    {
        public DeviceCommands Command { get; set; }
    }
}
