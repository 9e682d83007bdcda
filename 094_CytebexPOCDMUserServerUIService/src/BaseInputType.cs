/*
 * Empty base type from which UnitTestInputType and ProdInputType derive.
 */
namespace Cytebex.POC.DM.UserServerUIService
{
    public class BaseInputType
    {
    }
}
