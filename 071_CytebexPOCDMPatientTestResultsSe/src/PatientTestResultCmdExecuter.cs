/*
 * Maps command-name strings to handler objects and sends each request to the handler registered
 * for its Command. The map is static and is filled the first time the class is constructed. Later
 * instances reuse that same map. Execute starts from an error response and replaces it only when a
 * handler exists for the command.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    /// <summary>
    /// CmdExecuter for Patient Test Results Server UI Service
    /// </summary>
    public class PatientTestResultCmdExecuter : ICmdExecuter
    {
        /// <summary>
        /// Shared by every instance, so handlers are created once per process rather than once per
        /// executer.
        /// </summary>
        private static Dictionary<string, ICmdExecuter> _handlerMap;

        /// <summary>
        /// Constructor initializes Executer Service interface
        /// </summary>
        public PatientTestResultCmdExecuter()
        {
            // Only the first construction builds the map; later constructions leave it unchanged,
            // and Add would throw on a duplicate key if it ran again.
            if (_handlerMap == null)
            {
                _handlerMap = new Dictionary<string, ICmdExecuter>();
                // Set up valid command handlers
                _handlerMap.Add("LoadDetail", new LoadDetailsHandler());
                _handlerMap.Add("InitialLoad", new InitialLoadHandler());
                // Each key gets its own handler object, so LoadLabels, ApplyLabel and RemoveLabel
                // share a handler type but not an instance.
                _handlerMap.Add("LoadLabels", new LabelHandler());
                _handlerMap.Add("ApplyLabel", new LabelHandler());
                _handlerMap.Add("RemoveLabel", new LabelHandler());
                _handlerMap.Add("SaveControlConfig", new ColumnConfigHandler());
                _handlerMap.Add("SendToLIS", new SendHandler());
                _handlerMap.Add("ResendToLIS", new SendHandler());
                _handlerMap.Add("Acknowledge", new AcknowledgeHandler());
                _handlerMap.Add("LoadCannedCommentsList", new CommentsHandler());
                _handlerMap.Add("UpdateInsertCannedComment", new CommentsHandler());
                _handlerMap.Add("LoadCommentsList", new CommentsHandler());
                _handlerMap.Add("LoadComboFilterConfig", new FilterHandler());
                _handlerMap.Add("ApplyComboFilter", new FilterHandler());
                _handlerMap.Add("SaveComboFilter", new FilterHandler());
                _handlerMap.Add("ApplySavedComboFilter", new FilterHandler());
                _handlerMap.Add("DeleteSavedComboFilter", new FilterHandler());
                _handlerMap.Add("UpdatePatientID", new UpdatePatientIDHandler());
                _handlerMap.Add("UpdateOrderNum", new UpdateOrderNumHandler());
            }
        }

        /// <summary>
        /// Execute command
        /// </summary>
        public ResponseDO Execute(RequestDO request)
        {
            // The request's identifiers are echoed back so the caller can match this error reply
            // to its request.
            var response = new ResponseDO
            {
                RequestType = request.RequestType, 
                RequestGuid = request.RequestGuid, 
                Command = request.Command, 
                Error = true, 
                Data = "Unsupported command"
            };
            // Lookup uses the default ordinal, case-sensitive comparer, so "loaddetail" falls
            // through to the error response, and a null Command makes ContainsKey throw.
            if (_handlerMap.ContainsKey(request.Command))
            {
                var executer = _handlerMap[request.Command];
                // The handler's response replaces the default entirely, including its Error flag
                // and Data.
                response = executer.Execute(request);
            }

            return response;
        }
    }
}
