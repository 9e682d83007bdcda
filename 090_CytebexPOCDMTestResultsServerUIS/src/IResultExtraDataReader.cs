/*
 * One generic method that turns a common test record into a DetailViewDTO.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public interface IResultExtraDataReader
    {
        DetailViewDTO GetViewConfigDTO<T>(T ddo) where T : CommonTestRecordDDO;
    }
}
