/*
 * Entry point for persisting test records: every call delegates to a new DFTestRecordPersister and
 * returns its result and error note.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class TestRecordPersistenceFacade
    {
        public bool Persist<T>(List<T> dtoList, out string errorNote) where T : BaseTestRecordInputDTO
        {
            var persister = new DFTestRecordPersister();
            var saved = persister.Persist(dtoList, out errorNote);

            return saved;
        }
    }
}
