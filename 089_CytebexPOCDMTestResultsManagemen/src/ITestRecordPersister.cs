using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public interface ITestRecordPersister
    {
        /// <summary>
        /// Saves the whole batch; on false, errorNote carries the error to report back to the
        /// caller.
        /// </summary>
        bool Persist<T>(List<T> dtoList, out string errorNote) where T : BaseTestRecordInputDTO;
    }  

}
