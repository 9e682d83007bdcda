/*
 * Answers panel commands. Execute copies the request's GUID, type and command into a new
 * ResponseDO, dispatches on the command string and returns it, reporting any handler exception as
 * Error with its message in Data. Handlers pass request values to the panel manager and convert
 * between PanelDO and PanelDTO with the converter field. Load reads an analyte name from parameter
 * 1, while Add and Update read JSON from parameter 1 and the analyte name from parameter 2.
 * LoadDetail and Delete read an id from parameter 1 and use a fixed analyte name. Import hands off
 * to the static ImportMgr.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestSetupManagement;
using System.Web.Script.Serialization;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    #region json
    public class PanelCmdExecuter:ICmdExecuter
    {
        /// <summary>
        /// Both fields are created in the constructor and reused by every command.
        /// </summary>
        private IPanelMgr _panelMgr;
        private PanelConverter _panelConverter;

        public PanelCmdExecuter()
        {
            _panelMgr = new PanelMgr();
            _panelConverter = new PanelConverter();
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
                            // Exceptions thrown by the panel import become an error response
                            // through the catch below.
                            ImportMgr.ImportPanels(null);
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
        /// The converted list goes into Data without a null or empty check on LoadAll's result.
        /// </summary>
        private void _LoadHandler(RequestDO request, ResponseDO response)
        {
            string analyteName = request.Parameters[1].Value;

            List<PanelDO> panels = _panelMgr.LoadAll(analyteName);
            List<PanelDTO> values = _panelConverter.DOs2DTOs(panels);
            response.Data = values;
        }

        private void _LoadDetailHandler(RequestDO request, ResponseDO response)
        {
            string analyteName = string.Empty;

            int id = 0;

            // A non-integer id parses to 0, and LoadByID is called with 0 and the fixed analyte
            // name.
            int.TryParse(request.Parameters[1].Value, out id);

            PanelDO valueDO = _panelMgr.LoadByID(analyteName, id);

            PanelDTO valueDTO = _panelConverter.DO2DTO(valueDO);

            response.Data = valueDTO;
        }

        private void _AddHandler(RequestDO request, ResponseDO response)
        {
            // Parameter 2 is the analyte name and parameter 1 the panel as JSON. This is the same
            // order as the range-set Add and the reverse of the unit-set, cartridge-type and
            // comment-set Add.
            string analyteName =request.Parameters[2].Value ;

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            PanelDTO valueDTO = serializer.Deserialize<PanelDTO>(request.Parameters[1].Value);

            PanelDO valueDO = _panelConverter.DTO2DO(valueDTO);

            _panelMgr.Add(analyteName, valueDO);
        }

        private void _UpdateHandler(RequestDO request, ResponseDO response)
        {
            // Same layout as _AddHandler, with Update in place of Add.
            string analyteName = request.Parameters[2].Value;

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            PanelDTO valueDTO = serializer.Deserialize<PanelDTO>(request.Parameters[1].Value);

            PanelDO valueDO = _panelConverter.DTO2DO(valueDTO);

            _panelMgr.Update(analyteName, valueDO);
        }

        private void _DeleteHandler(RequestDO request, ResponseDO response)
        {
            string analyteName = string.Empty;

            int id = 0;

            // A non-integer id parses to 0 and is passed to Delete with the fixed analyte name.
            int.TryParse(request.Parameters[1].Value, out id);

            _panelMgr.Delete(analyteName, id);
        }
    }

    #endregion json
}
