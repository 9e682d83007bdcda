/*
 * Declares no members, so it has exactly FailedTestRecordDDO's properties under its own type name.
 */
namespace Cytebex.POC.DM.Framework
{
    public class DFFailedTestRecordDDO : FailedTestRecordDDO
    {
    }
}
