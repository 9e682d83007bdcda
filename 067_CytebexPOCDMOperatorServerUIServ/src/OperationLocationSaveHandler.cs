/*
 * Saves the set of operation locations for one operator. The operator object ID and a JSON array
 * of locations are read from named parameters, and each location's id is parsed to a 64-bit
 * integer. The list then goes to OperatorMgr.SaveOperationLocations, and the response carries a
 * status label built from the number of IDs, with Error set when the save throws.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.OperatorManagement;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    class OperationLocationSaveHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            string operatorObjectId = string.Empty;
            OperationLocationDTO[] converLocations = null;
            var operatorIdParam = request.Parameters.Where(c => c.Name == OperatorConstant.Param_OperatorObjectID).FirstOrDefault();
            if (operatorIdParam != null)
            {
                operatorObjectId = operatorIdParam.Value;
            }
            var locationParam = request.Parameters.Where(c => c.Name == OperatorConstant.Param_Locations).FirstOrDefault();
            if (locationParam != null)
            {
                var json = locationParam.Value;
                var serializer = new JavaScriptSerializer();
                // The locations parameter is a JSON array of OperationLocationDTO objects whose id
                // fields are strings; Int64.Parse below throws on any id that is not a whole
                // number.
                converLocations = serializer.Deserialize(json,typeof(OperationLocationDTO[])) as OperationLocationDTO[];
            }
            var ids = new List<Int64>();
            foreach (var l in converLocations)
            {
                ids.Add(Int64.Parse(l.id));
            }
            IOperatorMgr mgr = new OperatorMgr();
            string message = string.Empty;
            // The label takes the number of parsed IDs as its one argument, so three locations
            // give "3"; the text is built before the save runs.
            message = LabelMgr.GetParameterizedLabel("Msg_StatusSuccessfullySavedOperationLoation_1", new string[] { ids.Count.ToString() });
            bool isException = false;
            try
            {
                mgr.SaveOperationLocations(operatorObjectId, ids);
            }
            catch (Exception e)
            {
                isException = true;
                message += e.Message;
            }
            response.Error = isException;
            response.Data = message;
            return response;
        }
    }
}
