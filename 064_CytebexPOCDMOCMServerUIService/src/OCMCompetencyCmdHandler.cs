/*
 * Dispatches client commands for the competency pages. It looks up request.Command in a static map
 * from OCMUICommand names to handler instances and forwards the request to the matching handler.
 * The map is filled lazily by Init, which every Process call runs. A lock on the map plus the
 * _initialized flag make sure the registrations happen only once, since adding the same key twice
 * would throw. All requests share the handler instances through the static map, and the handlers
 * shown keep their per-request data in locals.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class OCMCompetencyCmdHandler : IClientCmdHandler
    {
        #region Private Field(s)
        /// <summary>
        /// Keys are enum member names produced by ToString, and lookups use the default
        /// case-sensitive string comparison, so the command text must match a name exactly.
        /// </summary>
        private static Dictionary<string, IClientCmdHandler> _HandlerMap = new Dictionary<string, IClientCmdHandler>();
        #endregion
        #region Constructor(s)
        public OCMCompetencyCmdHandler()
        {
        }
        #endregion
        public ResponseDO Process(RequestDO request)
        {
            Init();
            // A command with no registered handler makes the dictionary indexer throw
            // KeyNotFoundException, which is not caught here.
            IClientCmdHandler handler = _HandlerMap[request.Command];
            return handler.Process(request);
        }
        #region Private Method(s)
        /// <summary>
        /// Set only at the end of Init, inside the lock, after every registration has run.
        /// </summary>
        private static bool _initialized = false;
        private static void Init()
        {
            // The flag check sits inside the lock, so two concurrent first calls cannot both run
            // the registrations.
            lock (_HandlerMap) if (!_initialized)
            {
                #region Add Handle Maps
                _HandlerMap.Add(OCMUICommand.LoadCompetencyCriteria.ToString(), new LoadCompetencyCriteriaHandler());
                _HandlerMap.Add(OCMUICommand.AddCompetencyCriteria.ToString(), new AddCompetencyCriteriaHandler());
                _HandlerMap.Add(OCMUICommand.LoadCriteriaDetails.ToString(), new LoadCriteriaDetailsHandler());
                _HandlerMap.Add(OCMUICommand.LoadProfilesByCriteria.ToString(), new LoadCriteriaProfiles());
                _HandlerMap.Add(OCMUICommand.DeleteCompetencyCriteria.ToString(), new DeleteCompetencyCriteriaHandler());
                _HandlerMap.Add(OCMUICommand.UpdateCompetencyCriteria.ToString(), new UpdateCompetencyCriteriaHandler());

                _HandlerMap.Add(OCMUICommand.ApplyComboFilter.ToString(), new ApplyComboFilterHandler());
                _HandlerMap.Add(OCMUICommand.LoadComboFilterConfig.ToString(), new LoadComboFilterConfigHandler());
                _HandlerMap.Add(OCMUICommand.SaveComboFilter.ToString(), new SaveComboFilterConfigHandler());
                _HandlerMap.Add(OCMUICommand.ApplySavedComboFilter.ToString(), new ApplyFilterViewHandler());
                // DeleteFilterViewHandler is referenced by its full name from the Handler
                // namespace.
                _HandlerMap.Add(OCMUICommand.DeleteSavedComboFilter.ToString(), new Cytebex.POC.DM.OCMServerUIService.Handler.DeleteFilterViewHandler());

                _HandlerMap.Add(OCMUICommand.LoadCompetencyProfile.ToString(), new LoadCompetencyProfileHandler());
                _HandlerMap.Add(OCMUICommand.LoadProfileDetails.ToString(), new LoadProfileDetailsHandler());
                _HandlerMap.Add(OCMUICommand.LoadProfileEditor4Add.ToString(), new LoadProfileEditorHandler());
                // Both profile editor commands go to LoadProfileEditorHandler, each through its
                // own instance.
                _HandlerMap.Add(OCMUICommand.LoadProfileEditor4Edit.ToString(), new LoadProfileEditorHandler());
                _HandlerMap.Add(OCMUICommand.UpdateOrganizationDefault.ToString(), new UpdateOrganizationDefaultHandler());
                _HandlerMap.Add(OCMUICommand.UpdateCompetencyProfile.ToString(), new UpdateCompetencyProfileHandler());
                _HandlerMap.Add(OCMUICommand.AddCompetencyProfile.ToString(), new AddProfileHandler());
                _HandlerMap.Add(OCMUICommand.DeleteCompetencyProfile.ToString(), new DeleteCompetencyProfileHandler());

                _HandlerMap.Add(OCMUICommand.LoadOperatorsByProfile.ToString(), new LoadOperatorsByProfileHandler());

                _HandlerMap.Add(OCMUICommand.LoadCompetencyTracker.ToString(), new LoadCompetencyTrackerHandler());
                _HandlerMap.Add(OCMUICommand.LoadOprCompetencyStatus.ToString(), new LoadOprCompetencyStatusHandle());
                _HandlerMap.Add(OCMUICommand.LoadOprCompetencyEvents.ToString(), new LoadOprCompetencyEventHandler());
                _HandlerMap.Add(OCMUICommand.LoadOprCompetencyDetails.ToString(), new LoadOprCompetencyDetailsHandler());
                // LoadOprCompetencyStatus and LoadOprCompetencyTrackerEditor are both served by
                // LoadOprCompetencyStatusHandle.
                _HandlerMap.Add(OCMUICommand.LoadOprCompetencyTrackerEditor.ToString(), new LoadOprCompetencyStatusHandle());
                _HandlerMap.Add(OCMUICommand.UpdateOprCompetencyTracker.ToString(), new UpdateCmpTrackerHandler());


                // The assign command is served by an editor-loading handler, while saving and
                // removal go to separate handlers.
                _HandlerMap.Add(OCMUICommand.AssignCmpProfileToOperator.ToString(), new LoadProfileToOprEditorHandler());
                _HandlerMap.Add(OCMUICommand.SaveCmpProfileToOperator.ToString(), new SaveProfileToOperatorHandler());
                _HandlerMap.Add(OCMUICommand.RemoveProfileFromOperator.ToString(), new DeleteProfileFromOprHandler());

                _HandlerMap.Add(OCMUICommand.LoadGrpTrackerDataEditor.ToString(), new LoadGrpTrackerDataEditorHandler());
                _HandlerMap.Add(OCMUICommand.SaveGrpTrackerData.ToString(), new SaveGrpTrackerDataEditorHandler());

                _HandlerMap.Add(OCMUICommand.LoadGrpCertifyEditor.ToString(), new LoadGrpCertifyEditorHandler());
                _HandlerMap.Add(OCMUICommand.SaveGrpCertifyData.ToString(), new SaveGrpCertifyDataHandler());
                _HandlerMap.Add(OCMUICommand.SaveControlConfig.ToString(), new SaveControlConfigHandler());
                #endregion

                _initialized = true;
            }
        }
        #endregion
    }
}
