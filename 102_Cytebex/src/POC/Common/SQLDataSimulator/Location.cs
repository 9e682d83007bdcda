/*
 * Location simulator that adds nothing to the behaviour it inherits from LocationSim.
 */
namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class Location : LocationSim
    {
    }
}
