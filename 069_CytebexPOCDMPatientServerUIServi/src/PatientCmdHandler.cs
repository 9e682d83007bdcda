/*
 * Routes patient UI requests by command name to a handler object, choosing between two command
 * tables depending on whether ADT is supported. Both tables are static and filled once, on first
 * use, by Init under a lock on the non-ADT table; afterwards each request only reads them. The ADT
 * table maps fifteen commands, while the other holds only the five commands shared by both sides.
 * PatientControlDO is a serializable UI control description that also carries a grid control.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.TemplateService;


namespace Cytebex.POC.DM.PatientServerUIService
{
    public class PatientCmdHandler : IClientCmdHandler
    {
        /// <summary>
        /// Shared by all instances; keys are PatientUICommand names as produced by ToString.
        /// </summary>
        private static Dictionary<string, IClientCmdHandler> _PatientHandlerMap = new Dictionary<string, IClientCmdHandler>();
        private static Dictionary<string, IClientCmdHandler> _PatientADTHandlerMap = new Dictionary<string, IClientCmdHandler>();

        /// <summary>
        /// Set only at the end of Init, after both tables are fully filled.
        /// </summary>
        private static bool _INIT = false;
        public ResponseDO Process(RequestDO request)
        {
            // The lock makes concurrent first requests wait until one thread has filled the
            // tables.
            lock (_PatientHandlerMap) Init();

            bool isADTSupport = PatientUIUtility.IsADTSupported();
            // The dictionary indexer throws KeyNotFoundException for a command not in the chosen
            // table. For example, Update is only in the ADT table, so it fails when ADT is not
            // supported.
            IClientCmdHandler handler = isADTSupport ? _PatientADTHandlerMap[request.Command] : _PatientHandlerMap[request.Command];

            return handler.Process(request);
        }

        private static void Init()
        {
            // Needed because Dictionary.Add throws on a key that already exists, so the tables
            // must be filled only once.
            if (_INIT) return;

            #region Add function for UIconfig for Patient
            //Adt
            _PatientADTHandlerMap.Add(PatientUICommand.InitialLoad.ToString(), new PatientADTInitialLoadHandler());
            _PatientADTHandlerMap.Add(PatientUICommand.Update.ToString(), new PatientADTUpdateHandler());
            _PatientADTHandlerMap.Add(PatientUICommand.Add.ToString(), new PatientADTAddHandler());
            _PatientADTHandlerMap.Add(PatientUICommand.SearchPatient.ToString(), new PatientADTSearchHandler());
            _PatientADTHandlerMap.Add(PatientUICommand.LoadControlConfig.ToString(), new PatientADTLoadControlConfigHandler());
            _PatientADTHandlerMap.Add(PatientUICommand.SaveControlConfig.ToString(), new PatientADTSaveControlConfigHandler());
            _PatientADTHandlerMap.Add(PatientUICommand.ApplySavedComboFilter.ToString(), new PatientADTApplyFilterViewHandler());
            _PatientADTHandlerMap.Add(PatientUICommand.ApplyComboFilter.ToString(), new PatientADTApplyFilterConfigHandler());
            _PatientADTHandlerMap.Add(PatientUICommand.DeleteSavedComboFilter.ToString(), new PatientADTDeleteFilterViewHandler());
            _PatientADTHandlerMap.Add(PatientUICommand.LoadComboFilterConfig.ToString(), new PatientADTLoadComboFilterHandler());
            _PatientADTHandlerMap.Add(PatientUICommand.LoadDetails.ToString(), new PatientADTLoadDetailsHandler());
            _PatientADTHandlerMap.Add(PatientUICommand.GetContacts.ToString(), new GetContactsHandler());
            _PatientADTHandlerMap.Add(PatientUICommand.GetSearchCategory.ToString(), new GetSearchCategory());
            _PatientADTHandlerMap.Add(PatientUICommand.IsADTSupported.ToString(), new IsADTSupportedHandler());
            _PatientADTHandlerMap.Add(PatientUICommand.SaveComboFilter.ToString(), new SaveAsComboFilterConfigHandler());

            //Add common functions which are shared by fake side and ADT side
            _PatientHandlerMap.Add(PatientUICommand.InitialLoad.ToString(), new PatientADTInitialLoadHandler());
            _PatientHandlerMap.Add(PatientUICommand.GetContacts.ToString(), new GetContactsHandler());
            _PatientHandlerMap.Add(PatientUICommand.GetSearchCategory.ToString(), new GetSearchCategory());
            _PatientHandlerMap.Add(PatientUICommand.IsADTSupported.ToString(), new IsADTSupportedHandler());
            _PatientHandlerMap.Add(PatientUICommand.SaveComboFilter.ToString(), new SaveAsComboFilterConfigHandler());

            _INIT = true;
            #endregion
        }
    }

    [Serializable]
    public class PatientControlDO : UIControlDO
    {
        public GridControlDO gridControlDO { get; set; }
    }
}
