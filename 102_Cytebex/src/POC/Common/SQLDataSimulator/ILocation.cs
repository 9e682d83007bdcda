/*
 * Defines a location that is created by a single parameterless call.
 */
namespace Cytebex.POC.Common.SQLDataSimulator
{
    public interface ILocation
    {
        void Create();
    }

}
