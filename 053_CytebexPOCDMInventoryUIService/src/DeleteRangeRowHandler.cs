/*
 * Deletes a range row and answers with the remaining range rows of the same control lot. The
 * worker passes parameter 0 to InventoryMgr.DeleteRangeInformationbyAnalyte and takes the control
 * lot it returns. It then reloads that lot's rows by the lot's id and device model name, so the
 * response holds the updated list rather than the deleted row. Failures become an error response
 * with a "Failed: " message.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class DeleteRangeRowHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            Cytebex.POC.DM.ExceptionManagement.DMExceptionMgr.Process(() => _DeleteRangeRow(request, response), exceptionStatus);

            if (exceptionStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = "Failed: " + exceptionStatus.Message;
            }

            return response;
        }

        private void _DeleteRangeRow(RequestDO request, ResponseDO response)
        {
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            InventoryMgr iMgr = new InventoryMgr();
            DataAccessor da = new DataAccessor();
            Cytebex.POC.Framework.QCFileDefDO qcFileDefDO = iMgr.DeleteRangeInformationbyAnalyte(request.Parameters[0].Value, da);
            response.Data = ControlLotConverters.RangeDOsToDTOs(iMgr.LoadRangeInformationbyControlLotID(qcFileDefDO.ID.ToString(), qcFileDefDO.DeviceModel.Name, da), da);
        }
    }
}
