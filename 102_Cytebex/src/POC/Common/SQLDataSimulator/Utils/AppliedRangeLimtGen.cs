/*
 * Declares an empty public class in the simulator's Utils namespace.
 */
namespace Cytebex.POC.Common.SQLDataSimulator.Utils
{
    public class AppliedRangeLimtGen
    {
    }
}
