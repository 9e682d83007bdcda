namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Declares no members, so it carries DataLogTestRecordDDO's properties, including its
    /// SuperSetTestRecord pass-throughs.
    /// </summary>
    public class EQCReportDDO : DataLogTestRecordDDO
    {
    }
}
