/*
 * Answers unit-set commands for an analyte. Execute copies the request's GUID, type and command
 * into a new ResponseDO, dispatches on the command string and returns it, reporting any handler
 * exception as Error with the message in Data. Handlers pass request parameters to the unit-set
 * manager and convert between UnitTypeDO and AnalyteUnitSetDTO with the converter field. In Add,
 * Update and Delete, parameter 1 is the analyte name and parameter 2 the payload, either JSON or
 * an id. Load reads only an analyte name and LoadDetail only an id, both from parameter 1.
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

    public class AnalyteUnitSetCmdExecuter : ICmdExecuter
    {
        /// <summary>
        /// Created in the constructor and reused by all commands on this instance.
        /// </summary>
        private IAnalyteUnitSetMgr _unitSetMgr;
        private AnalyteUnitSetConverter _unitSetConverter;

        public AnalyteUnitSetCmdExecuter()
        {
            _unitSetMgr = new AnalyteUnitSetMgr();
            _unitSetConverter = new AnalyteUnitSetConverter();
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
                            // Import is accepted with no work; the response carries only the
                            // copied request fields.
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
        /// The converted list is placed in Data without a null or empty check, so the converter
        /// gets LoadAll's result exactly as returned.
        /// </summary>
        private void _LoadHandler(RequestDO request, ResponseDO response)
        {
            string analyteName = request.Parameters[1].Value;
            List<UnitTypeDO> unitSets = _unitSetMgr.LoadAll(analyteName);
            List<AnalyteUnitSetDTO> values = _unitSetConverter.DOs2DTOs(unitSets);
            response.Data = values;
        }

        private void _LoadDetailHandler(RequestDO request, ResponseDO response)
        {
            int id = 0;

            // An id that is not an integer parses to 0, and LoadByID is called with 0.
            int.TryParse(request.Parameters[1].Value, out id);

            UnitTypeDO valueDO = _unitSetMgr.LoadByID(id);

            AnalyteUnitSetDTO valueDTO = _unitSetConverter.DO2DTO(valueDO);

            response.Data = valueDTO;
        }

        private void _AddHandler(RequestDO request, ResponseDO response)
        {
            // The argument order here is analyte name first and JSON second, the reverse of the
            // range-set and panel executers' Add.
            string analyteName = request.Parameters[1].Value;

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            AnalyteUnitSetDTO valueDTO = serializer.Deserialize<AnalyteUnitSetDTO>(request.Parameters[2].Value);

            UnitTypeDO valueDO = _unitSetConverter.DTO2DO(valueDTO);

            _unitSetMgr.Add(analyteName, valueDO);
        }

        private void _UpdateHandler(RequestDO request, ResponseDO response)
        {
            // Same layout as _AddHandler: the DTO converted from parameter 2 is handed to Update
            // under the analyte named in parameter 1.
            string analyteName = request.Parameters[1].Value;

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            AnalyteUnitSetDTO valueDTO = serializer.Deserialize<AnalyteUnitSetDTO>(request.Parameters[2].Value);

            UnitTypeDO valueDO = _unitSetConverter.DTO2DO(valueDTO);

            _unitSetMgr.Update(analyteName, valueDO);
        }

        private void _DeleteHandler(RequestDO request, ResponseDO response)
        {
            string analyteName = request.Parameters[1].Value;

            int id = 0;

            // The id comes from parameter 2 here, not parameter 1 as in LoadDetail, because
            // parameter 1 holds the analyte name.
            int.TryParse(request.Parameters[2].Value, out id);

            _unitSetMgr.Delete(analyteName, id);
        }
    }

    #endregion json
}
