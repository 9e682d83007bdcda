/*
 * Adds one range row to a control lot identified by its lot number and returns the row as a
 * RangeInformationDTO. The request carries four positional parameters, listed in the worker, which
 * go straight to InventoryMgr.AddRangeInformation. The stored row is then converted back. The lot
 * is loaded again by lot number to fill the instance fields with its id and a "lot/parameter"
 * name. Process turns errors from the worker into an error response.
 */
using System.Linq;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class AddRangeRowHandler : BaseHandler
    {
        private string _ObjectID;
        private string _ObjectName;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            Cytebex.POC.DM.ExceptionManagement.DMExceptionMgr.Process(() => _AddRangeRow(request, response), exceptionStatus);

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

        private void _AddRangeRow(RequestDO request, ResponseDO response)
        {
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            //0 - LOT NUMBER
            //1 - PARAMETER
            //2 - EXPECTED MEAN
            //3 - MEAN RANGE

            InventoryMgr iMgr = new InventoryMgr();
            DataAccessor da = new DataAccessor();
            RangeInformationDTO q = new RangeInformationDTO();
            var lotnumber = request.Parameters[0].Value;
            q = ControlLotConverters.RangeDOtoDTO(iMgr.AddRangeInformation(lotnumber, request.Parameters[1].Value, request.Parameters[2].Value, request.Parameters[3].Value, da), da);
            var qcFileDefDO = da.LoadQuery<Cytebex.POC.Framework.QCFileDefDO>().FirstOrDefault(c => c.LotNum == lotnumber);
            _ObjectID = qcFileDefDO.ID.ToString();
            // For lot number "A100" and parameter "X" the name becomes "A100/X".
            _ObjectName = qcFileDefDO.LotNum + "/" + q.Parameters;
            response.Data = q;
        }
    }
}
