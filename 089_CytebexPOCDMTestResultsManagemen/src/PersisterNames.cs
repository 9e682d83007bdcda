namespace Cytebex.POC.DM.TestResultsManagement
{
    // Names the persisters store or look up by their ToString().

    /// <summary>
    /// How an operator or patient ID reached the device: typed in (MAN) or scanned (SCN).
    /// </summary>
    public enum DataInputType
    {
        MAN,
        SCN
    }

    /// <summary>
    /// The system settings the QC persister reads.
    /// </summary>
    public enum SysConfigItemNames
    {
        SendQCResultstoLIS,
        CartridgeLotQCEnabled
    }

    /// <summary>
    /// The flag a failed QC test is given.
    /// </summary>
    public enum TestRecordFlagName
    {
        QCFAILED
    }

    /// <summary>
    /// DeviceDO.ReportingType: 0 (physical reporting) takes the location of the data-link device
    /// the test came through, as the i-STAT device handler does.
    /// </summary>
    public enum DeviceReportingTypes
    {
        GetLocFromTest = 0
    }
}
