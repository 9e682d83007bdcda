/*
 * Answers comment-set commands. Execute copies the request's GUID, type and command into a new
 * ResponseDO, dispatches on the command string and returns it, reporting any handler exception as
 * Error with its message in Data. Handlers pass values from request.Parameters to the comment-set
 * manager and convert between CommentSetDO and CommentSetDTO with the converter field. Load,
 * LoadDetail and Delete call the manager with a fixed analyte name. Add and Update take the
 * analyte name from parameter 1 and the comment set as JSON from parameter 2.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestSetupManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    #region json


    public class CommentSetCmdExecuter : ICmdExecuter
    {
        /// <summary>
        /// Both fields are created in the constructor and reused for every command on this
        /// instance.
        /// </summary>
        private ICommentSetMgr _commentSetMgr;
        private CommentSetConverter _commentSetConverter;

        public CommentSetCmdExecuter()
        {
            _commentSetMgr = new CommentSetMgr();
            _commentSetConverter = new CommentSetConverter();

        }

        #region ICmdExecuter Members

        /// <summary>
        /// Command names match case-sensitively; any other string gets Error and the text
        /// "Unsupported command".
        /// </summary>
        public ResponseDO Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            try
            {
                switch (request.Command)
                {
                    case "Load":
                        {
                            _LoadHandler(request, response);
                            break;
                        }
                    case "LoadDetail":
                        {
                            _LoadDetailHandler(request, response);
                            break;
                        }
                    case "Add":
                        {
                            _AddHandler(request, response);
                            break;
                        }
                    case "Update":
                        {
                            _UpdateHandler(request, response);
                            break;
                        }
                    case "Delete":
                        {
                            _DeleteHandler(request, response);
                            break;
                        }
                    case "Import":
                        {
                            // Import is accepted without work; the response keeps only the copied
                            // request fields.
                            break;
                        }
                    default:
                        {
                            response.Error = true;
                            response.Data = "Unsupported command";
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                response.Error = true;
                response.Data = ex.Message;
            }

            return response;
        }

        #endregion

        private void _LoadHandler(RequestDO request, ResponseDO response)
        {
            // Currently the UI doesn't know this information.
            string analyteName = string.Empty;

            // No request parameter is read, and LoadAll's result goes to the converter without a
            // null or empty check.
            List<CommentSetDO> commentSets = _commentSetMgr.LoadAll(analyteName);
            List<CommentSetDTO> values = _commentSetConverter.DOs2DTOs(commentSets);
            response.Data = values;
        }

        private void _LoadDetailHandler(RequestDO request, ResponseDO response)
        {
            // Currently the UI doesn't know this information.
            string analyteName = string.Empty;

            int id = 0;

            // An id that is not an integer parses to 0, and LoadByName is called with 0.
            int.TryParse(request.Parameters[1].Value, out id);

            CommentSetDO valueDO = _commentSetMgr.LoadByName(analyteName, id);

            CommentSetDTO valueDTO = _commentSetConverter.DO2DTO(valueDO);

            response.Data = valueDTO;
        }

        private void _AddHandler(RequestDO request, ResponseDO response)
        {
            // Parameter 1 is the analyte name and parameter 2 the comment set as JSON;
            // deserialization errors propagate to Execute's catch.
            string analyteName = request.Parameters[1].Value;

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            CommentSetDTO valueDTO = serializer.Deserialize<CommentSetDTO>(request.Parameters[2].Value);

            CommentSetDO valueDO = _commentSetConverter.DTO2DO(valueDTO);

            _commentSetMgr.Add(analyteName, valueDO);
        }

        private void _UpdateHandler(RequestDO request, ResponseDO response)
        {
            // Same layout as _AddHandler, with Update in place of Add.
            string analyteName = request.Parameters[1].Value;

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            CommentSetDTO valueDTO = serializer.Deserialize<CommentSetDTO>(request.Parameters[2].Value);

            CommentSetDO valueDO = _commentSetConverter.DTO2DO(valueDTO);

            _commentSetMgr.Update(analyteName, valueDO);
        }

        private void _DeleteHandler(RequestDO request, ResponseDO response)
        {
            // Currently the new single table UI doesn't know this information.
            string analyteName = string.Empty;

            int id = 0;

            // The id is read from parameter 2, not parameter 1 as in LoadDetail; parameter 1 is
            // not read here.
            int.TryParse(request.Parameters[2].Value, out id);

            _commentSetMgr.Delete(analyteName, id);
        }
    }

    #endregion json
}
