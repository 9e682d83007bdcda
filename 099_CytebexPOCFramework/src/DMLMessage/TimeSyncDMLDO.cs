/*
 * A message type that adds no members to BaseISMessageDO and is set apart only by its type.
 */
namespace Cytebex.POC.Framework.DMLMessage
{
    public class TimeSyncDMLDO : BaseISMessageDO
    {
     	
    }
}
