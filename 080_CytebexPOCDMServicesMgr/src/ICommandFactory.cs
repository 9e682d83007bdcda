/*
 * Exposes a command's name and description, with no member that creates commands.
 */
namespace Cytebex.POC.DM.ServicesMgr
{
    public interface ICommandFactory
    {
        string CommandName
        {
            get;
        }

        string Description
        {
            get;
        }
    }
}
