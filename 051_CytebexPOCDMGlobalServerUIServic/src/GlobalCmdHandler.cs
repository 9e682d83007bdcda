using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    /// <summary>
    /// Sends each UI command name to its registered handler. The map is static, so every instance
    /// shares one set of handlers.
    /// </summary>
    public class GlobalCmdHandler : IClientCmdHandler
    {        
        public GlobalCmdHandler()
        {
        }

        /// <summary>
        /// Initialized Handler Maps
        /// </summary>
        private static void Init()
        {
            if (_INIT)
            {
                return;
            }

            //Every UI command (UI button) should be add here for mapping
            _HandlerMap.Add(GlobalUICommand.culture.ToString(), new GlobalLoadHandler());    //initialize the message and lables
            _HandlerMap.Add(GlobalUICommand.AllAlertCount.ToString(), new AllAlertCountHandler());  //get all alert data for Dashboard
            _HandlerMap.Add(GlobalUICommand.GlobalDateFilter.ToString(), new GlobalDateFilterHandler()); //update global date filter
            _HandlerMap.Add(GlobalUICommand.LoadAuditTrail.ToString(), new LoadAuditTrailHandler());//load data for Audit trail menu
            _HandlerMap.Add(GlobalUICommand.LoadSystemAuditTrail.ToString(), new LoadSystemAuditTrailHandler());//load data for Audit trail menu
            // Refine reuses the same load handler, so both commands go through one code path.
            _HandlerMap.Add(GlobalUICommand.RefineSystemAuditTrail.ToString(), new LoadSystemAuditTrailHandler());//load data for Audit trail menu
            _HandlerMap.Add(GlobalUICommand.LoadDetailInforByAuditTrailEntry.ToString(), new LoadDetailInforByAuditTrailEntryHandler());//load data for Audit trail menu
            _HandlerMap.Add(GlobalUICommand.GlobalComboFilter.ToString(), new CommonFilterHandler());//update global site filter
            _HandlerMap.Add(GlobalUICommand.GetGlobalDates.ToString(), new GetGlobalDatesHandler());//get global date range

            _HandlerMap.Add(GlobalUICommand.LogClientError.ToString(), new ClientErrorLogHandler()); //Log client side error
            _HandlerMap.Add(GlobalUICommand.GenerateExcelSpreadsheet.ToString(), new GenerateExcelSpreadsheetHandler()); //Generate excel spreadsheet from report

            _HandlerMap.Add(GlobalUICommand.LoadFacilities.ToString(), new LoadFacilitiesHandler()); //Generate Facilities
            _HandlerMap.Add(GlobalUICommand.GeneratePatientTestPVReport.ToString(), new GeneratePatientTestPVReportHandler()); //Generate Patient Test PV Report
            _HandlerMap.Add(GlobalUICommand.GenerateQCPVReport.ToString(), new GenerateQCPVReportHandler()); //Generate QC PV Report
            
            _INIT = true;
        }

        /// <summary>
        /// Finding the matching command methods
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseDO Process(RequestDO request)
        {
            lock (_HandlerMap) Init();

            string commandVal = request.Command;
            // This name is built but never used. Dispatch relies only on the map.
            string methodName = "Global" + commandVal + "Handler";

            //look for the matching one
            IClientCmdHandler handler = _HandlerMap[request.Command]; //calls the minutia directly

            return handler.Process(request);
        }
        private static bool _INIT = false;                                                              //static init flag to run the Init function only once
        private static Dictionary<string, IClientCmdHandler> _HandlerMap = new Dictionary<string, IClientCmdHandler>(); //dictionary object to store command and mapping funciton
    }
}
