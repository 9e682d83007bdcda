/*
 * Contract that persists a test record input DTO and reports success as bool.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TestManagement;
namespace Cytebex.POC.DM.Framework
{
    public interface ITestRecordPersister
    {
        bool Persist(BaseTestRecordInputDTO recordDTO);
    }
}
