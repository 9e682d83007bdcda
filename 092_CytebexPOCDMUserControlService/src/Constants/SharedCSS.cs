/*
 * Declares a public class that has no members.
 */
namespace Cytebex.POC.DM.UserControlService.Constants
{
    public class SharedCSS
    {
    }
}
