/*
 * Answers range-set commands for an analyte. Execute copies the request's GUID, type and command
 * into a new ResponseDO, dispatches on the command string and returns the response, turning any
 * handler exception into Error with the message in Data. Handlers pass string parameters to the
 * range-set manager and convert between AnalyteRangeDO and AnalyteRangeSetDTO with the converter
 * field. Parameter 1 carries the analyte name for Load, an id for LoadDetail and Delete, and JSON
 * for Add and Update. Only Add also reads parameter 2, as the analyte name.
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

    public class AnalyteRangeSetCmdExecuter : ICmdExecuter
    {
        /// <summary>
        /// Both fields are set once in the constructor and reused by every command.
        /// </summary>
        private IAnalyteRangeSetMgr _rangeSetMgr;
        private AnalyteRangeSetConverter _rangeSetConverter;

        public AnalyteRangeSetCmdExecuter()
        {
            _rangeSetMgr = new AnalyteRangeSetMgr();
            _rangeSetConverter = new AnalyteRangeSetConverter();
        }

        #region ICmdExecuter Members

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
                            // Import does no work but sets Error to false explicitly; Data stays
                            // unset.
                            response.Error = false;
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

        /// <summary>
        /// No null or empty check is made here: whatever LoadAll returns goes to the converter, and
        /// the converted list is placed in Data.
        /// </summary>
        private void _LoadHandler(RequestDO request, ResponseDO response)
        {
            string analyteName = request.Parameters[1].Value;
            List<AnalyteRangeDO> rangeSets = _rangeSetMgr.LoadAll(analyteName);
            List<AnalyteRangeSetDTO> values = _rangeSetConverter.DOS2DTOS(rangeSets);
            response.Data = values;
        }

        private void _LoadDetailHandler(RequestDO request, ResponseDO response)
        {
            int id = 0;

            // A non-integer id parses to 0, which is what LoadByID then receives.
            int.TryParse(request.Parameters[1].Value, out id);

            AnalyteRangeDO valueDO = _rangeSetMgr.LoadByID(id);

            AnalyteRangeSetDTO valueDTO = _rangeSetConverter.DO2DTO(valueDO);

            response.Data = valueDTO;
        }

        private void _AddHandler(RequestDO request, ResponseDO response)
        {
            // Parameter 2 is the analyte name and parameter 1 the range set as JSON. This is the
            // reverse of the Add layout in the unit-set, cartridge-type and comment-set executers.
            string analyteName = request.Parameters[2].Value;

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string jsonString = request.Parameters[1].Value;
            AnalyteRangeSetDTO valueDTO = serializer.Deserialize<AnalyteRangeSetDTO>(jsonString);

            AnalyteRangeDO valueDO = _rangeSetConverter.DTO2DO(valueDTO);

            _rangeSetMgr.Add(analyteName, valueDO);
        }

        private void _UpdateHandler(RequestDO request, ResponseDO response)
        {
            // Currently the new single table UI doesn't know this information.
            string analyteName = string.Empty;

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // Only parameter 1 is read; the analyte name given to Update is the one fixed above,
            // not taken from the request.
            AnalyteRangeSetDTO valueDTO = serializer.Deserialize<AnalyteRangeSetDTO>(request.Parameters[1].Value);

            AnalyteRangeDO valueDO = _rangeSetConverter.DTO2DO(valueDTO);

            _rangeSetMgr.Update(analyteName, valueDO);
        }

        private void _DeleteHandler(RequestDO request, ResponseDO response)
        {
            // Currently the new single table UI doesn't know this information.
            string analyteName = string.Empty;

            int id = 0;

            // As in LoadDetail, an id that is not an integer is passed to Delete as 0, together
            // with the fixed analyte name.
            int.TryParse(request.Parameters[1].Value, out id);

            _rangeSetMgr.Delete(analyteName, id);
        }
    }

    #endregion json
}
