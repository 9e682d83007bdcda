/*
 * Declares one generic method that maps any common test record to a DetailViewDTO.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public interface IResultDetailReader
    {
        DetailViewDTO GetViewConfigDTO<T>(T ddo) where T : CommonTestRecordDDO;
    }
}
