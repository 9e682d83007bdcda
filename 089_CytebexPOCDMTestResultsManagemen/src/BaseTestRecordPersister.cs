/*
 * Base persister contract: save a list of test-record DTOs, returning success plus failure text in
 * errorNote.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public abstract class BaseTestRecordPersister : ITestRecordPersister
    {
        public abstract bool Persist<T>(List<T> dtoList, out string errorNote) where T : BaseTestRecordInputDTO;
    }
}
