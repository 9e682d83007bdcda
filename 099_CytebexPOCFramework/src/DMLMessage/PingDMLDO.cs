/*
 * Adds no members; the message's type alone tells it apart.
 */
namespace Cytebex.POC.Framework.DMLMessage
{
    public class PingDMLDO : BaseISMessageDO
    {
    }
}
