/*
 * Defines a simulation task with a description, a settable count and Run.
 */
namespace Cytebex.POC.Common.SQLDataSimulator
{
    interface ISimulationTask
    {
        string Description { get; }
        int Count { get; set; }
        void Run();
    }

}
