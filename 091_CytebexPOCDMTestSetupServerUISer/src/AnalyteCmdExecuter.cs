/*
 * Answers analyte requests from the test setup UI. Execute copies the request's GUID, type and
 * command into a new ResponseDO, picks a handler by the command string and returns that response.
 * Handlers read string values from request.Parameters, call the analyte manager, and move data
 * between DO and DTO types through the converter fields. Add and Update parse parameter 1 as JSON
 * with JavaScriptSerializer. Execute catches any exception a handler throws, sets Error and puts
 * the message in Data, so a failing command still returns a response.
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

    public class AnalyteCmdExecuter : ICmdExecuter
    {
        /// <summary>
        /// Created once in the constructor and shared by every handler call on this instance.
        /// </summary>
        private IAnalyteMgr _analyteManager;
        private AnalyteConverter _analyteConverter;
        private AnalyteGroupConverter _analyteGroupConverter;

        public AnalyteCmdExecuter()
        {
            _analyteManager = new AnalyteMgr();
            _analyteConverter = new AnalyteConverter();
            _analyteGroupConverter = new AnalyteGroupConverter();

        }

        #region ICmdExecuter Members

        /// <summary>
        /// The switch matches the command with case-sensitive string equality, so "load" falls to
        /// the default branch and gets Error with "Unsupported command".
        /// </summary>
        public ResponseDO Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            // These three fields are copied before the try block, so error responses can also be
            // paired with their request.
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
                            // Import does no work here; the response goes back with only the
                            // copied request fields set.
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
                // Errors from parsing, casting or the manager all end up here, and the caller
                // reads the message from Data.
                response.Error = true;
                response.Data = ex.Message;
            }

            return response;
        }

        #endregion

        /// <summary>
        /// With two or more parameters, parameter 1 is a device model name and only that model's
        /// analytes are fetched; with one or none, every analyte is loaded. For example, Count 2
        /// reads Parameters[1], while Count 1 calls LoadAll.
        /// </summary>
        private void _LoadHandler(RequestDO request, ResponseDO response)
        {
            List<AnalyteDO> analytes = null;
            if (request.Parameters.Count > 1)
            {
               string deviceName=request.Parameters[1].Value;
               // The explicit cast throws InvalidCastException if the manager returns a different
               // collection type, and Execute reports that as an error.
               analytes=(List<AnalyteDO>)_analyteManager.FindAnalytesByDeviceModel(deviceName);

            }
            else
            {
                analytes = _analyteManager.LoadAll();
            }
            
            // A null or empty result leaves Data unset instead of sending an empty list.
            if (analytes != null && analytes.Count > 0)
            {
                List<AnalyteDTO> values = _analyteConverter.DOs2DTOs(analytes);
                response.Data = values;
            }
        }

        /// <summary>
        /// Uses the same parameter rule as _LoadHandler, but without a device parameter the group
        /// lookup still runs, with an empty device name.
        /// </summary>
        private void _LoadHandlerForAnalyteGroups(RequestDO request, ResponseDO response)
        {
            string deviceName = string.Empty;

            if (request.Parameters.Count > 1)
            {
                deviceName = request.Parameters[1].Value;
            }

            // Get the analyte groups.
            List<AnalyteGroupDO> analyteGroups = _analyteManager.FindAnalyteGroupsByDeviceModel(deviceName);

            if (analyteGroups != null && analyteGroups.Count > 0)
            {
                List<AnalyteGroupDTO> values = _analyteGroupConverter.DOs2DTOs(analyteGroups);
                response.Data = values;
            }
        }

        private void _LoadDetailHandler(RequestDO request, ResponseDO response)
        {
            int id = 0;

            // TryParse sets id to 0 when the text is not an integer, so a bad id reaches LoadByID
            // as 0.
            int.TryParse(request.Parameters[1].Value, out id);

            AnalyteDO valueDO = _analyteManager.LoadByID(id);

            AnalyteDTO valueDTO = _analyteConverter.DO2DTO(valueDO);

            response.Data = valueDTO;
        }

        /// <summary>
        /// Parameter 1 holds the analyte as JSON. It becomes a DTO, then a DO, and is then added;
        /// Data stays unset on success.
        /// </summary>
        private void _AddHandler(RequestDO request, ResponseDO response)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            AnalyteDTO valueDTO = serializer.Deserialize<AnalyteDTO>(request.Parameters[1].Value);

            AnalyteDO valueDO = _analyteConverter.DTO2DO(valueDTO);

            _analyteManager.Add(valueDO);
        }

        /// <summary>
        /// Follows the same JSON path as _AddHandler and ends in the manager's Update.
        /// </summary>
        private void _UpdateHandler(RequestDO request, ResponseDO response)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            AnalyteDTO valueDTO = serializer.Deserialize<AnalyteDTO>(request.Parameters[1].Value);

            AnalyteDO valueDO = _analyteConverter.DTO2DO(valueDTO);

            _analyteManager.Update(valueDO);
        }

        private void _DeleteHandler(RequestDO request, ResponseDO response)
        {
            int id = 0;

            // A non-integer id becomes 0 here and is passed to Delete as is.
            int.TryParse(request.Parameters[1].Value, out id);

            _analyteManager.Delete(id);
        }
    }

    #endregion json
}
