/*
 * Updates one range row from four positional parameters, listed in the worker, and returns the
 * updated row as a RangeInformationDTO. InventoryMgr.UpdateRangeInformation performs the change.
 * The instance fields then receive the owning lot's id and a "lot/analyte" name, and the row is
 * converted back using the same DataAccessor. DMExceptionMgr.Process captures exceptions raised in
 * the worker and reports them as an error response.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class EditRangeRowHandler : BaseHandler
    {
        private string _ObjectID;
        private string _ObjectName;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            Cytebex.POC.DM.ExceptionManagement.DMExceptionMgr.Process(() => _EditRangeRow(request, response), exceptionStatus);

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

        private void _EditRangeRow(RequestDO request, ResponseDO response)
        {
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            InventoryMgr iMgr = new InventoryMgr();
            DataAccessor da = new DataAccessor();

            //0 - ID of the record
            //1 - PARAMETER
            //2 - EXPECTED MEAN
            //3 - MEAN RANGE

            Cytebex.POC.Framework.QCAnalyteDefDO q = iMgr.UpdateRangeInformation(request.Parameters[0].Value, request.Parameters[1].Value, request.Parameters[2].Value, request.Parameters[3].Value, da);
            _ObjectID = q.QCFileDef.ID.ToString();
            // For lot "A100" and analyte "X" the name becomes "A100/X".
            _ObjectName = q.QCFileDef.LotNum + "/" + q.Analyte.Name;
            if (q == null)
            {
                response.Data = null;
                return;
            }
            // The returned MeanRange is recomputed from the stored mean and low limit.
            response.Data = ControlLotConverters.RangeDOtoDTO(q, da);
        }
    }
}
