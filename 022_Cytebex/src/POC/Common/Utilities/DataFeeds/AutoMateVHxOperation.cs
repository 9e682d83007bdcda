/*
 * Ten values naming the idle and error states, the data queries, and a wait for results to be
 * saved.
 */
namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    public enum AutoMateVHxOperation
    {
        Idle,
        Error,
        AbortDEProcessingAndDisableInterface,
        GetVersion,
        GetPatients,
        GetOperators,
        GetInstrumentLocations,
        GetNumUnsent,
        SetAllUnsent,
        WaitingResultsSave
    }
}
