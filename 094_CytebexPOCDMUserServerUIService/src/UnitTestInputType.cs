/*
 * Two empty subclasses of BaseInputType that add no members.
 */
namespace Cytebex.POC.DM.UserServerUIService
{
    public class UnitTestInputType: BaseInputType
    {
    }

    public class ProdInputType: BaseInputType
    {
    }
}
