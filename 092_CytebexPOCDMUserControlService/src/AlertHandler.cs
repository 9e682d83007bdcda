/*
 * Sends an alert request to a handler picked by the request's RequestType string. The first call
 * to Handle builds a static map, shared by all instances, from alert type names to handlers.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Collections.Generic;
using Cytebex.POC.DM.CommonLogicMgmt;

namespace Cytebex.POC.DM.UserControlService
{
    public class AlertHandler
    {
        private static bool _Inited = false;

        private static IDictionary<string, AlertHandler> _HandlerMapper;

        protected virtual Panel Handle(RequestDO request)
        {
            if (!_Inited)
            {
                _Init();
            }
            string type = request.RequestType;
            // If the type is not a key in the map, the dictionary indexer throws
            // KeyNotFoundException.
            return _HandlerMapper[type].Handle(request);

        }
        private void _Init()
        {
            if (_Inited) return;
            // The keys are enum value names, and each of the four maps to its own
            // InvalidPatientHandler instance.
            _HandlerMapper = new Dictionary<string, AlertHandler>{
                {AlertTypes.InvalidPatient.ToString(), new InvalidPatientHandler()},
                {AlertTypes.CheckSanpleQuality.ToString(), new InvalidPatientHandler()},
                {AlertTypes.InvalidQC.ToString(), new InvalidPatientHandler()},
                {AlertTypes.CheckTestCassette.ToString(), new InvalidPatientHandler()}
            };
            _Inited = true;
        }
    }
}
