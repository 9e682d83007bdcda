namespace Cytebex.POC.DM.PatientTestResultsManagement
{
    /// <summary>
    /// How a released test waits for its grace period (RepeatTestMgr.GetGracePeriodWaitMode):
    /// a negative period never releases it, zero releases it at once, a positive one waits.
    /// </summary>
    public enum GracePeriodWaitMode
    {
        NO_WAIT = 0,
        WAIT = 1,
        NEVER = 2
    }
}
