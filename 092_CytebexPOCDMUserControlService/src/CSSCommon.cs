/*
 * Declares an internal class that has no members or behavior.
 */
namespace Cytebex.POC.DM.UserControlService
{
    class CSSCommon
    {
    }
}
