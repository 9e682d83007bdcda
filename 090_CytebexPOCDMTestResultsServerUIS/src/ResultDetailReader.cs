/*
 * Base for the result detail readers, each turning a CommonTestRecordDDO-derived record into a
 * DetailViewDTO layout.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataAcess;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public abstract class ResultDetailReader: IResultDetailReader
    {
        protected ResultDetailReader()
        {
        }

        public abstract DetailViewDTO GetViewConfigDTO<T>(T ddo) where T : CommonTestRecordDDO;
    }
}
