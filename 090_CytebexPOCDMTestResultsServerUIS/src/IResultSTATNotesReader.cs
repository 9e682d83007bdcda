/*
 * Declares a generic method building a DetailViewDTO from a common test record.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public interface IResultSTATNotesReader
    {
        DetailViewDTO GetViewConfigDTO<T>(T ddo) where T : CommonTestRecordDDO;
    }
}
