/*
 * Adds a control lot together with its range rows. Parameter 0 holds a JSON control lot detail and
 * parameter 1 a JSON array of range rows. Both are deserialized, converted to domain objects and
 * passed to InventoryMgr.AddControlLot, and the result is converted back into the response data.
 * Failures inside the worker are captured by DMExceptionMgr.Process and returned as an error flag
 * with a "Failed: " message.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class AddControlLotHandler : BaseHandler
    {
        private string _ObjectID;
        private string _ObjectName;
        public override ResponseDO Process(RequestDO request)
        {

            ResponseDO response = new ResponseDO();
            ExceptionStatusDO eStatus = new ExceptionStatusDO();

            Cytebex.POC.DM.ExceptionManagement.DMExceptionMgr.Process(
                () => _AddControlLot(request, response),
                eStatus);

            if (eStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                //Need to display the Error message on UI
                response.Error = true;
                // On failure Data holds message text instead of a DTO, so callers must check Error
                // before reading Data.
                response.Data = "Failed: " + eStatus.Message;
            }
            return response;
        }

        private void _AddControlLot(RequestDO request, ResponseDO response)
        {
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            InventoryMgr iMgr = new InventoryMgr();
            DataAccessor da = new DataAccessor();
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();

            ControlLotDetailDTO cDTO = serializer.Deserialize<ControlLotDetailDTO>(request.Parameters[0].Value);
            // Range rows with a blank Parameters value are dropped by RangeDTOsToDOs before the
            // add call.
            List<RangeInformationDTO> rDTO = serializer.Deserialize<List<RangeInformationDTO>>(request.Parameters[1].Value);
            ControlLotDTO c = new ControlLotDTO();

            c = ControlLotConverters.DOtoDTO(iMgr.AddControlLot(ControlLotConverters.DTOtoDO(cDTO, da), ControlLotConverters.RangeDTOsToDOs(rDTO, da), da));
            _ObjectID = c.ID.ToString();
            _ObjectName = c.LotNumber;
            response.Data = c;
        }
    }
}
