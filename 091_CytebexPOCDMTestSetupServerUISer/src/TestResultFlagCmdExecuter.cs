/*
 * Handles UI requests about test result flags by dispatching on the request's command name. Each
 * handler calls the flag manager and converts between FlagDO and TestResultFlagDTO. Handlers
 * receive the one response that Execute creates. Any exception they throw becomes an error
 * response carrying its message instead of propagating. Every manager call is passed an empty
 * token.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestSetupManagement;
using Cytebex.POC.Framework;

using System;
using System.Collections.Generic;

using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class TestResultFlagCmdExecuter : ICmdExecuter
    {
        ITestResultFlagMgr _flagMgr;
        TestResultFlagConverter _flagConverter;

        public TestResultFlagCmdExecuter()
        {
            _flagMgr = new TestResultFlagMgr();
            _flagConverter = new TestResultFlagConverter();
        }

        /// <summary>
        /// The response echoes the request's GUID, type and command. "Import" returns with no error
        /// and no data, while an unknown command sets Error with "Unsupported command".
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
                        _LoadHandler(request, response);
                        break;
                    case "LoadDetail":
                        _LoadDetailHandler(request, response);
                        break;
                    case "Add":
                        _AddHandler(request, response);
                        break;
                    case "Update":
                        _UpdateHandler(request, response);
                        break;
                    case "Delete":
                        _DeleteHandler(request, response);
                        break;
                    case "Import":
                        break;
                    default:
                        response.Error = true;
                        response.Data = "Unsupported command";
                        break;
                }
            }
            catch (Exception ex)
            {
                response.Error = true;
                response.Data = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Returns an empty list rather than null when the manager has no flags.
        /// </summary>
        private void _LoadHandler(RequestDO request, ResponseDO response)
        {
            string token = string.Empty;
            List<TestResultFlagDTO> flagDTOList = new List<TestResultFlagDTO>();
            List<FlagDO> flagDOList = _flagMgr.LoadAll(token);

            if (flagDOList != null && flagDOList.Count > 0)
            {
                flagDTOList = _flagConverter.DOs2DTOs(flagDOList);
            }

            response.Data = flagDTOList;
        }

        /// <summary>
        /// Parameters[1] holds the flag ID. If it does not parse, TryParse leaves id at 0, and 0 is
        /// what gets looked up. Too few parameters throw, and Execute turns that into an error
        /// response.
        /// </summary>
        private void _LoadDetailHandler(RequestDO request, ResponseDO response)
        {
            string token = string.Empty;
            int id = 0;
            int.TryParse(request.Parameters[1].Value, out id);
            FlagDO found = _flagMgr.LoadByName(token, id);
            TestResultFlagDTO dto = _flagConverter.DO2DTO(found);
            response.Data = dto;
        }

        /// <summary>
        /// Parameters[2] holds the flag as JSON, read by JavaScriptSerializer. Add and Update set
        /// no Data, so success shows only as the absence of an error.
        /// </summary>
        private void _AddHandler(RequestDO request, ResponseDO response)
        {
            string token = string.Empty;
            JavaScriptSerializer parser = new JavaScriptSerializer();
            TestResultFlagDTO newDTO = parser.Deserialize<TestResultFlagDTO>(request.Parameters[2].Value);
            FlagDO newDO = _flagConverter.DTO2DO(newDTO);
            _flagMgr.Add(token, newDO);
        }

        private void _UpdateHandler(RequestDO request, ResponseDO response)
        {
            string token = string.Empty;
            JavaScriptSerializer parser = new JavaScriptSerializer();
            TestResultFlagDTO newDTO = parser.Deserialize<TestResultFlagDTO>(request.Parameters[2].Value);
            FlagDO newDO = _flagConverter.DTO2DO(newDTO);
            _flagMgr.Update(token, newDO);
        }

        /// <summary>
        /// Parses the ID the same way as _LoadDetailHandler, so a value that does not parse passes
        /// 0 to Delete.
        /// </summary>
        private void _DeleteHandler(RequestDO request, ResponseDO response)
        {
            string token = string.Empty;
            int id = 0;
            int.TryParse(request.Parameters[1].Value, out id);
            _flagMgr.Delete(token, id);
        }

    }
}
