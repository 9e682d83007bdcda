/*
 * Answers QC schedule commands. Execute copies the request's GUID, type and command into a new
 * ResponseDO, dispatches on the command string to a handler and returns the response, turning any
 * handler exception into Error with its message in Data. Import is accepted with no work, and any
 * other unknown command string gets Error with "Unsupported command".
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestSetupManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    #region json

    public partial class QCScheduleCmdExecuter : ICmdExecuter
    {
        #region ICmdExecuter Members

        public ResponseDO Execute(RequestDO request)
        {
            // The copied fields are set before the try block, so they appear on error responses
            // too.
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
        /// Load ignores the request parameters and answers with a list built in code rather than
        /// from a manager, so the result is the same on every call.
        /// </summary>
        private void _LoadHandler(RequestDO request, ResponseDO response)
        {
            List<QCScheduleDTO> QCSchedules = new List<QCScheduleDTO>();
            // The single entry has ScheduleID 1 and fixed name and description strings, so Data
            // holds a one-element list.
            QCScheduleDTO item1 = new QCScheduleDTO() { ScheduleID = 1, ScheduleName = "ER Schedule", Description = "QC schedule for ER" };
            QCSchedules.Add(item1);

            response.Data = QCSchedules;
        }
    }

    #endregion json
}
