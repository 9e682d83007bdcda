/*
 * Routes operator UI commands to their handlers through one static table. The table maps each
 * OperatorUICommand name to a handler instance and is filled once, on the first Process call,
 * under a lock. Every later request, on any thread or OperatorCmdHandler instance, looks up the
 * same shared handler objects, so a handler's own fields carry over from one request to the next.
 * Keys are the enum member names, matched case-sensitively, so request.Command must hold the exact
 * name.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    /// <summary>
    /// Dispatches the operator commands (RequestType "Operator") to their handlers.
    /// </summary>
    public class OperatorCmdHandler : IClientCmdHandler
    {
        /// <summary>
        /// Set only after every handler is registered, so a second Init call never adds a key
        /// twice.
        /// </summary>
        private static bool _INIT = false;
        /// <summary>
        /// Static, so the map and its handler instances are shared by all OperatorCmdHandler
        /// objects.
        /// </summary>
        private static Dictionary<string, IClientCmdHandler> _HandlerMap = new Dictionary<string, IClientCmdHandler>();
        private static readonly object _InitLock = new object();

        /// <summary>
        /// Runs the handler registered for request.Command; a command that is not registered
        /// throws KeyNotFoundException.
        /// </summary>
        public ResponseDO Process(RequestDO request)
        {
            // Must run before the lookup; the table is empty until the first Init finishes.
            Init();

            IClientCmdHandler handler = _HandlerMap[request.Command];
            return handler.Process(request);
        }

        private static void Init()
        {
            // The lock makes the check and the fill one step, so concurrent first requests can't
            // both fill the table.
            lock (_InitLock)
            {
                if (_INIT)
                    return;

                _HandlerMap.Add(OperatorUICommand.Load.ToString(), new OperatorLoadHandler());
                _HandlerMap.Add(OperatorUICommand.DetailRead.ToString(), new OperatorDetailReadHandler());
                _HandlerMap.Add(OperatorUICommand.DetailEdit.ToString(), new OperatorDetailEditHandler());
                _HandlerMap.Add(OperatorUICommand.ActiveUpdate.ToString(), new OperatorActiveUpdateHandler());
                _HandlerMap.Add(OperatorUICommand.CreateOperatorInitData.ToString(), new CreateOperatorInitHandlercs());
                _HandlerMap.Add(OperatorUICommand.CreateOperator.ToString(), new CreateOperatorHandler());
                _HandlerMap.Add(OperatorUICommand.LoadLocation.ToString(), new OperatorLocationHandler());
                _HandlerMap.Add(OperatorUICommand.CertificateRead.ToString(), new CertificateReadHandler());
                _HandlerMap.Add(OperatorUICommand.DeleteOperator.ToString(), new DeleteOperatorHandler());
                _HandlerMap.Add(OperatorUICommand.LoadNameLocationByIDs.ToString(), new LoadNameLocationByIDsHandler());
                _HandlerMap.Add(OperatorUICommand.AssignWorkLocationInGroup.ToString(), new AssignWorkLocationInGroupHandler());
                _HandlerMap.Add(OperatorUICommand.ReloadWorkLocations.ToString(), new ReloadWorkLocationsHandler());
                _HandlerMap.Add(OperatorUICommand.LoadDeviceModelTreeData.ToString(), new DeviceModelTreeDataHandler());
                _HandlerMap.Add(OperatorUICommand.GroupCertificationAdd.ToString(), new GroupCertSavenHandler());
                _HandlerMap.Add(OperatorUICommand.SearchOperator.ToString(), new OperatorSearchHandler());
                _HandlerMap.Add(OperatorUICommand.SaveControlConfig.ToString(), new OperatorSaveControlConfigHandler());
                _HandlerMap.Add(OperatorUICommand.OperationLocationSave.ToString(), new OperationLocationSaveHandler());
                _HandlerMap.Add(OperatorUICommand.Recertification.ToString(), new GroupRecertifyLoadHandler());
                _HandlerMap.Add(OperatorUICommand.LoadOprEditDynDTOSet.ToString(), new OperatorEditDynDTOSetLoadBaseHandler());
                _HandlerMap.Add(OperatorUICommand.RecertifiedToSave.ToString(), new GroupRecertSaveHandler());
                _HandlerMap.Add(OperatorUICommand.UpdateRole.ToString(), new UpdateRoleHandler());
                _HandlerMap.Add(OperatorUICommand.UpdateLockOut.ToString(), new UpdateLockOutHandler());
                _HandlerMap.Add(OperatorUICommand.ProcessEventFile.ToString(), new ProcessEventFileHandler());
                _HandlerMap.Add(OperatorUICommand.LoadCertificationInformation.ToString(), new LoadCertificationInformationHandler());
                _HandlerMap.Add(OperatorUICommand.LoadCertificationDetail.ToString(), new LoadCertificationDetailHandler());
                _HandlerMap.Add(OperatorUICommand.LoadCertificationHistory.ToString(), new LoadCertificationHistoryHandler());
                _HandlerMap.Add(OperatorUICommand.LoadCertificationOprDetail.ToString(), new LoadCertificationOprDetailHandler());
                _HandlerMap.Add(OperatorUICommand.LoadComboFilterConfig.ToString(), new LoadComboFilterConfigHandler());
                _HandlerMap.Add(OperatorUICommand.ApplyComboFilter.ToString(), new ApplyFilterConfigHandler());
                _HandlerMap.Add(OperatorUICommand.SaveComboFilter.ToString(), new SaveComboFilterConfigHandler());
                _HandlerMap.Add(OperatorUICommand.ApplySavedComboFilter.ToString(), new ApplyFilterViewHandler());
                _HandlerMap.Add(OperatorUICommand.DeleteSavedComboFilter.ToString(), new DeleteFilterViewHandler());
                // Each of these commands gets its own OperatorCommentHandler instance, which tells
                // them apart by request.Command.
                _HandlerMap.Add(OperatorUICommand.LoadCannedCommentsList.ToString(), new OperatorCommentHandler());
                _HandlerMap.Add(OperatorUICommand.UpdateInsertCannedComment.ToString(), new OperatorCommentHandler());
                _HandlerMap.Add(OperatorUICommand.LoadCommentsList.ToString(), new OperatorCommentHandler());
                // Applying and removing a label share a handler type but use separate instances.
                _HandlerMap.Add(OperatorUICommand.ApplyLabel.ToString(), new UpdateLabelHandler());
                _HandlerMap.Add(OperatorUICommand.RemoveLabel.ToString(), new UpdateLabelHandler());

                _INIT = true;
            }
        }
    }
}
