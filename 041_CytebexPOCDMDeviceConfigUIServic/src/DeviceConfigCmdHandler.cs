/*
 * Routes device configuration UI requests to the handler registered for their command name.
 * Process first makes sure the static command-to-handler map and the config item option list are
 * built. It then adds a screen prefix to combo filter commands, taken from the request's Data
 * parameter, and finally looks up and calls the matching handler. The map, the option list and the
 * initialized flag are static, so every instance shares them and they are filled once per process.
 * Combo filter commands are registered only under their prefixed names, so the rewrite must run
 * before the lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class DeviceConfigCmdHandler: IClientCmdHandler
    {
        /// <summary>
        /// Set only after every map entry and the option list have loaded. If loading throws
        /// partway, it stays false and the next call rebuilds everything.
        /// </summary>
        private static bool _initialized = false;
        /// <summary>
        /// Keys are DeviceConfigUICommand names, or for combo filter commands the screen prefix
        /// joined to the name, such as CategoryApplyComboFilter. The same handler instances serve
        /// all requests, and this map is also the lock object for initialization.
        /// </summary>
        private static Dictionary<string, IClientCmdHandler> _HandlerMap = new Dictionary<string, IClientCmdHandler>();

        /// <summary>
        /// Replaced with the result of CommonDS.LoadAllConfigItemOptions during the first
        /// successful Init, and an empty list until then.
        /// </summary>
        public static List<DataElement> ConfigItemOptionDEs = new List<DataElement>();

        public ResponseDO Process(RequestDO request)
        {
            // Must run before the lookup below, because the map stays empty until the first Init
            // completes.
            Init();
            // The rewrite changes the caller's request object itself, so the prefixed command
            // stays on it after this call.
            request = ProcessComboFilterRequests(request);
            
            // An unregistered command makes the indexer throw KeyNotFoundException, and no
            // fallback handler exists. This includes a bare combo filter command whose Data value
            // is not one of the three screen names.
            IClientCmdHandler handler = _HandlerMap[request.Command];
            return handler.Process(request);
        }

        private static void Init()
        {
            // The flag is checked inside the lock, so concurrent first calls build the map only
            // once; every later call still takes the lock briefly.
            lock (_HandlerMap) if (!_initialized)
            {
                // Clearing drops entries left by an earlier attempt that threw before the flag was
                // set. Without it, Add would throw ArgumentException on the first duplicate key.
                _HandlerMap.Clear();
                //Display Mgmt
                _HandlerMap.Add(DeviceConfigUICommand.LoadCategoryPage.ToString(), new LoadCategoryPageHandler());
                _HandlerMap.Add(DeviceConfigUICommand.LoadAssignedProfiles.ToString(), new LoadAssignedProfilesHandler());
                _HandlerMap.Add(DeviceConfigUICommand.LoadCategoryDetail.ToString(), new LoadCategoryDetailHandler());
                //Update Mgmt
                _HandlerMap.Add(DeviceConfigUICommand.DeleteCategory.ToString(), new DeleteCategoryHandler());
                _HandlerMap.Add(DeviceConfigUICommand.EditCategory.ToString(), new EditCategoryHandler());
                _HandlerMap.Add(DeviceConfigUICommand.AddFromExistingCategory.ToString(), new AddFromExistingCategoryHandler());
                _HandlerMap.Add(DeviceConfigUICommand.AddCategory.ToString(), new AddCategoryHandler());
                _HandlerMap.Add(DeviceConfigUICommand.LoadAttributeListPerCategoryType.ToString(), new LoadAttributeListPerCategoryTypeHandler());
                _HandlerMap.Add(DeviceConfigUICommand.LoadCategoryTypeListPerDeviceModel.ToString(), new LoadCategoryTypeListPerDeviceModelHandler());

                _HandlerMap.Add(DeviceConfigUICommand.LoadMgmtPage.ToString(), new LoadMgmtPageHandler());
                _HandlerMap.Add(DeviceConfigUICommand.LoadProfileDetail.ToString(), new LoadProfileDetailHandler());
                _HandlerMap.Add(DeviceConfigUICommand.LoadAssignedDevices.ToString(), new LoadAssignedDevicesHandler());

                _HandlerMap.Add(DeviceConfigUICommand.DeleteProfile.ToString(), new DeleteProfileHandler());
                _HandlerMap.Add(DeviceConfigUICommand.MakeOrganizationDefaultProfile.ToString(), new MakeOrganizationDefaultProfileHandler());
                _HandlerMap.Add(DeviceConfigUICommand.EditProfile.ToString(), new EditProfileHandler());                
                _HandlerMap.Add(DeviceConfigUICommand.AddProfile.ToString(), new AddProfileHandler());
                _HandlerMap.Add(DeviceConfigUICommand.LoadCategoryListPerDeviceModel.ToString(), new LoadCategoryListPerDeviceModelHandler());

                _HandlerMap.Add(DeviceConfigUICommand.LoadAssignmentPage.ToString(), new LoadAssignmentPageHandler());
                _HandlerMap.Add(DeviceConfigUICommand.AssignProfile.ToString(), new AssignProfileHandler());

                _HandlerMap.Add(DeviceConfigUICommand.LoadProfileListPerDeviceModel.ToString(), new LoadProfileListPerDeviceModelHandler());

                #region ProfileAssignment
                // Each of the five combo filter commands gets its own AssignmentComboFilterHandler
                // instance under the Assignment prefix. These keys match only after
                // ProcessComboFilterRequests has rewritten the command.
                _HandlerMap.Add(String.Concat("Assignment", DeviceConfigUICommand.LoadComboFilterConfig.ToString()), new AssignmentComboFilterHandler());
                _HandlerMap.Add(String.Concat("Assignment", DeviceConfigUICommand.ApplyComboFilter.ToString()), new AssignmentComboFilterHandler());
                _HandlerMap.Add(String.Concat("Assignment", DeviceConfigUICommand.SaveComboFilter.ToString()), new AssignmentComboFilterHandler());
                _HandlerMap.Add(String.Concat("Assignment", DeviceConfigUICommand.ApplySavedComboFilter.ToString()), new AssignmentComboFilterHandler());
                _HandlerMap.Add(String.Concat("Assignment", DeviceConfigUICommand.DeleteSavedComboFilter.ToString()), new AssignmentComboFilterHandler());
                #endregion
                #region ProfileCategory
                _HandlerMap.Add(String.Concat("Category", DeviceConfigUICommand.LoadComboFilterConfig.ToString()), new CategoryComboFilterHandler());
                _HandlerMap.Add(String.Concat("Category", DeviceConfigUICommand.ApplyComboFilter.ToString()), new CategoryComboFilterHandler());
                _HandlerMap.Add(String.Concat("Category", DeviceConfigUICommand.SaveComboFilter.ToString()), new CategoryComboFilterHandler());
                _HandlerMap.Add(String.Concat("Category", DeviceConfigUICommand.ApplySavedComboFilter.ToString()), new CategoryComboFilterHandler());
                _HandlerMap.Add(String.Concat("Category", DeviceConfigUICommand.DeleteSavedComboFilter.ToString()), new CategoryComboFilterHandler());
                #endregion
                #region ProfileMgmt
                _HandlerMap.Add(String.Concat("Mgmt", DeviceConfigUICommand.LoadComboFilterConfig.ToString()), new MgmtComboFilterHandler());
                _HandlerMap.Add(String.Concat("Mgmt", DeviceConfigUICommand.ApplyComboFilter.ToString()), new MgmtComboFilterHandler());
                _HandlerMap.Add(String.Concat("Mgmt", DeviceConfigUICommand.SaveComboFilter.ToString()), new MgmtComboFilterHandler());
                _HandlerMap.Add(String.Concat("Mgmt", DeviceConfigUICommand.ApplySavedComboFilter.ToString()), new MgmtComboFilterHandler());
                _HandlerMap.Add(String.Concat("Mgmt", DeviceConfigUICommand.DeleteSavedComboFilter.ToString()), new MgmtComboFilterHandler());
                #endregion

                // Loaded after the map, so a failure here leaves the map filled but the flag
                // false, and the next call clears and rebuilds it all.
                ConfigItemOptionDEs = CommonDS.LoadAllConfigItemOptions();

                // Set last, so a partial initialization is never treated as complete.
                _initialized = true;
            }
        }

        /// <summary>
        /// Maps the Data parameter's screen name to a key prefix: ProfileAssignment to Assignment,
        /// ProfileCategory to Category, ProfileMgmt to Mgmt. Only the five combo filter commands
        /// get a prefix. Any other command, a missing Data parameter or an unknown Data value
        /// leaves the command unchanged.
        /// </summary>
        private RequestDO ProcessComboFilterRequests(RequestDO request)
        {
            // If several Data parameters are present, only the first one counts.
            CommandParameterDO data = request.Parameters.Where(c => c.Name == Constants.request_Data).FirstOrDefault();
            if (data != null)
            {
                switch (data.Value)
                {
                    case "ProfileAssignment":
                        // Example: command ApplySavedComboFilter with Data ProfileAssignment
                        // becomes AssignmentApplySavedComboFilter, the key Init registered for
                        // AssignmentComboFilterHandler. LoadAssignmentPage with the same Data
                        // stays unchanged.
                        if (request.Command == DeviceConfigUICommand.LoadComboFilterConfig.ToString() ||
                            request.Command == DeviceConfigUICommand.ApplyComboFilter.ToString() ||
                            request.Command == DeviceConfigUICommand.SaveComboFilter.ToString() ||
                            request.Command == DeviceConfigUICommand.ApplySavedComboFilter.ToString() ||
                            request.Command == DeviceConfigUICommand.DeleteSavedComboFilter.ToString())
                        {
                            request.Command = String.Concat("Assignment", request.Command);
                        }
                        break;
                    case "ProfileCategory":
                        if (request.Command == DeviceConfigUICommand.LoadComboFilterConfig.ToString() ||
                            request.Command == DeviceConfigUICommand.ApplyComboFilter.ToString() ||
                            request.Command == DeviceConfigUICommand.SaveComboFilter.ToString() ||
                            request.Command == DeviceConfigUICommand.ApplySavedComboFilter.ToString() ||
                            request.Command == DeviceConfigUICommand.DeleteSavedComboFilter.ToString())
                        {
                            request.Command = String.Concat("Category", request.Command);
                        }
                        break;
                    case "ProfileMgmt":
                        if (request.Command == DeviceConfigUICommand.LoadComboFilterConfig.ToString() ||
                            request.Command == DeviceConfigUICommand.ApplyComboFilter.ToString() ||
                            request.Command == DeviceConfigUICommand.SaveComboFilter.ToString() ||
                            request.Command == DeviceConfigUICommand.ApplySavedComboFilter.ToString() ||
                            request.Command == DeviceConfigUICommand.DeleteSavedComboFilter.ToString())
                        {
                            request.Command = String.Concat("Mgmt", request.Command);
                        }
                        break;
                }
            }
            return request;
        }
    }
}
