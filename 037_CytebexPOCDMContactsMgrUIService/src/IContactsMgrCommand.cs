/*
 * Supplies the name under which CmdTypeToHandler registers each command handler.
 */
namespace Cytebex.POC.DM.ContactsMgrUIService
{
    public interface IContactsMgrCommand
    {
        string CmdName { get; }
    }
}
