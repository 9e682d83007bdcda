/*
 * Answers method commands. Execute copies the request's GUID, type and command into a new
 * ResponseDO, runs each command inline against a MethodMgr and returns the response, reporting any
 * exception as Error with its message in Data. Conversions between MethodDO and MethodDTO go
 * through the static MethodDTOConverter. Add and Update deserialize parameter 1 with a fresh
 * JavaScriptSerializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestSetupManagement;
using Cytebex.POC.Framework;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    #region json

    /// <summary>
    /// Parameter 1 carries the method's name in LoadDetail and Delete and the method as JSON in
    /// Add and Update; the manager answers Update and Delete with NotSupportedException. Import
    /// is accepted and answered without data or error.
    /// </summary>
    public class MethodCmdExecuter : ICmdExecuter
    {
        /// <summary>
        /// Held as the concrete MethodMgr type, created once in the constructor and used by every
        /// command.
        /// </summary>
        private MethodMgr _methodMgr;

        public MethodCmdExecuter()
        {
            _methodMgr = new MethodMgr();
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
                            // ToList copies the built sequence into a new list before it is stored
                            // in Data.
                            response.Data = _GetMethodList().ToList();
                            break;
                        }
                    case "LoadDetail":
                        {
                            // LoadDetail converts whatever FindMethodByName returns, with no null
                            // check before the converter.
                            response.Data = MethodDTOConverter.MethodDOtoDTO(_methodMgr.FindMethodByName(request.Parameters[1].Value));
                            break;
                        }
                    case "Add":
                        {
                            _methodMgr.Add(MethodDTOConverter.MethodDTOtoDO(new JavaScriptSerializer().Deserialize<MethodDTO>(request.Parameters[1].Value)));
                            break;
                        }
                    case "Update":
                        {
                            _methodMgr.Update(MethodDTOConverter.MethodDTOtoDO(new JavaScriptSerializer().Deserialize<MethodDTO>(request.Parameters[1].Value)));
                            break;
                        }
                    case "Delete":
                        {
                            // Delete takes a MethodDO, so the name in parameter 1 is first
                            // resolved through FindMethodByName.
                            _methodMgr.Delete(_methodMgr.FindMethodByName(request.Parameters[1].Value));
                            break;
                        }
                    case "Import":
                        {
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

        /// <summary>
        /// Builds the list returned by Load: a first entry whose MethodName is "All" and whose
        /// other properties keep their defaults, followed by each stored method in LoadMethods
        /// order. For example, stored methods X and Y give three entries: All, X, Y.
        /// </summary>
        private IEnumerable<MethodDTO> _GetMethodList()
        {
            List<MethodDTO> dtoList = new List<MethodDTO>();
            MethodDTO methodDTO = new MethodDTO() {MethodName = "All"};
            dtoList.Add(methodDTO);

            List<MethodDO> methodDOs = _methodMgr.LoadMethods();
            foreach (MethodDO methodDO in methodDOs)
            {
                dtoList.Add(MethodDTOConverter.MethodDOtoDTO(methodDO));
            }

            return dtoList;
        }
        #endregion
    }

    #endregion json
}
