using System.Collections.Generic;

using Cytebex.POC.DM.Framework;


namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class TestSetupCmdHandler : IClientCmdHandler
    {
        private Dictionary<string, ICmdExecuter> _ExecuterMap = null;

        public ResponseDO Process(RequestDO request)
        {
            _Init();
            // The first request parameter selects the handler by exact, case-sensitive key. An
            // unknown key throws KeyNotFoundException, and a request with no parameters fails
            // before the lookup.
            ICmdExecuter exe = _ExecuterMap[request.Parameters[0].Value];
            return exe.Execute(request);
        }

        /// <summary>
        /// Builds the key-to-executer map for this handler, which serves one request, so each
        /// request's executers load and save through managers of their own. Adding a new command
        /// type means adding its key here.
        /// </summary>
        private void _Init()
        {
            if (_ExecuterMap == null)
            {
                _ExecuterMap = new Dictionary<string, ICmdExecuter>();
               
                _ExecuterMap.Add("Analyte", new AnalyteCmdExecuter());
                _ExecuterMap.Add("CartridgeType", new CartridgeTypeCmdExecuter());
                _ExecuterMap.Add("Panel", new PanelCmdExecuter());

                _ExecuterMap.Add("AnalyteUnitSet", new AnalyteUnitSetCmdExecuter());
                _ExecuterMap.Add("AnalyteRangeSet", new AnalyteRangeSetCmdExecuter());
                _ExecuterMap.Add("CommentSet", new CommentSetCmdExecuter());
                _ExecuterMap.Add("TestResultFlag", new TestResultFlagCmdExecuter());
                _ExecuterMap.Add("Method", new MethodCmdExecuter());
                _ExecuterMap.Add("QCSchedule", new QCScheduleCmdExecuter());

                
            }
        }
    }
}
