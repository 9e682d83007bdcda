/*
 * Routes QC test-result requests by command name to handler objects kept in a static map shared by
 * all instances. The constructor fills the map only while it is still null. Execute first builds
 * an error response for an unsupported command. It replaces that response with the handler's own
 * when the command is a known key.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    public class QCTestResultCmdExecuter : ICmdExecuter
    {
        /// <summary>
        /// Because the field is static, the handlers built by the first constructor serve every
        /// later instance.
        /// </summary>
        private static Dictionary<string, ICmdExecuter> _handlerMap;
        public QCTestResultCmdExecuter()
        {
            // Built only on first construction; 088's TestRecordCmdHandler, which makes the one
            // instance, does so under a lock.
            if (_handlerMap == null)
            {
                // Dictionary.Add throws on a duplicate key, so each command name can appear only
                // once below.
                _handlerMap = new Dictionary<string, ICmdExecuter>();
                _handlerMap.Add("LoadDetail", new LoadDetailsHandler());
                _handlerMap.Add("InitialLoad", new InitialLoadHandler());
                _handlerMap.Add("SaveControlConfig", new ColumnConfigHandler());
                _handlerMap.Add("Export", new ExportHandler());
                _handlerMap.Add("Acknowledge", new AcknowledgeHandler());
                // Keys match exactly and are case-sensitive, so callers must send this spelling,
                // "ExlusionInclusion", as it stands.
                _handlerMap.Add("ExlusionInclusion", new OmitHandler());
                _handlerMap.Add("GetExclusionStatus", new OmitHandler());
                _handlerMap.Add("LoadCannedCommentsList", new CommentsHandler());
                _handlerMap.Add("UpdateInsertCannedComment", new CommentsHandler());
                _handlerMap.Add("LoadCommentsList", new CommentsHandler());

                //Filters

                _handlerMap.Add("LoadComboFilterConfig", new FilterHandler());
                // Each key gets its own new handler instance, even when several keys use the same
                // handler class.
                _handlerMap.Add("ApplyComboFilter", new FilterHandler());
                _handlerMap.Add("SaveComboFilter", new FilterHandler());
                _handlerMap.Add("ApplySavedComboFilter", new FilterHandler());
                _handlerMap.Add("DeleteSavedComboFilter", new FilterHandler());

                _handlerMap.Add("GetLeveyJenningsDTO", new LJHandler());
                _handlerMap.Add("GetLeveyJenningsDTOByAlert", new LJHandler());
                _handlerMap.Add("SetLJNewReferenceData", new LJHandler());

                _handlerMap.Add("SendToLIS", new SendHandler());
                _handlerMap.Add("ResendToLIS", new SendHandler());
				_handlerMap.Add("UpdateLabel", new UpdateLabelHandler());
			}
        }

        public ResponseDO Execute(RequestDO request)
        {
            // This default response echoes the request's type, GUID and command, with Error set to
            // true, and is returned as is for any command not in the map.
            ResponseDO response = new ResponseDO()
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command,
                Error = true,
                Data = CommonLabelConstants.Unsupportedcommand
            };

            if (_handlerMap.ContainsKey(request.Command))
            {
                ICmdExecuter executer = _handlerMap[request.Command];
                // The handler's response replaces the default one entirely, so the echoed fields
                // then depend on the handler.
                response = executer.Execute(request);
            }

            return response;
        }
    }
}
