/*
 * Routes each request to a command executer picked by its first parameter's value, using a lookup
 * table built once and shared by all handler instances.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsServerUIService;
using Cytebex.POC.DM.QCTestResultsServerUIService;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestRecordUIService
{
    public class TestRecordCmdHandler : IClientCmdHandler
    {
        private static Dictionary<string, ICmdExecuter> _executerMap;
        private static readonly object _initLock = new object();
        public ResponseDO Process(RequestDO request)
        {
            // Holding the lock while building makes only one thread fill the shared table; later
            // calls see it non-null and skip.
            lock (_initLock) _Init();
            string type = request.Parameters[0].Value;
            // Keys match case-sensitively, and a type not in the table makes this indexer throw
            // KeyNotFoundException.
            ICmdExecuter exec = _executerMap[type];

            return exec.Execute(request);
        }

        private void _Init()
        {
            if (_executerMap == null)
            {
                _executerMap = new Dictionary<string, ICmdExecuter>();
                _executerMap.Add("Patient", new PatientTestResultCmdExecuter());
                _executerMap.Add("QC", new QCTestResultCmdExecuter());
                _executerMap.Add("QualityCheck", new QualityCheckCmdExecuter());
                _executerMap.Add("DataLog", new DataLogCmdExecuter());
            }
        }
    }
}
