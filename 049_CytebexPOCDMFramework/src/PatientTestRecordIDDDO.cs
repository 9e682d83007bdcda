namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Declares no members, so it carries exactly TestRecordDDO's properties and its
    /// SuperSetTestRecord pass-throughs.
    /// </summary>
    public class PatientTestRecordIDDDO : TestRecordDDO
    {
    }
}
