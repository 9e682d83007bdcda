/*
 * Returns the latest partition TestTimeEnd as a general short date and time string ("g", current
 * culture). It returns an empty string when no partition has an end time. The queries run under
 * DMExceptionMgr.Process with the key ErrUnableToGetLastPartitionTestTime.
 */
using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DataTrimUIService
{
    class GetLastPartitionTestTimeUICmdHandler : BaseHandler, IDataTrimUICmd
    {
        public string CmdName
        {
            get
            {
                return "GetLastPartitionTestTime";
            }
        }

        #region Process
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            var state = new ExceptionStatusDO();

            DMExceptionMgr.Process(
                () =>
                {
                    DataAccessor dao = DataAccessor.GetInstance();
                    // Counts partitions with a non-null TestTimeEnd. Having no partitions and
                    // having only null ends both give an empty string.
                    if (dao.LoadQuery<TablePartitionDO>().Select(p => p.TestTimeEnd).Where(p => p.HasValue).Count() == 0)
                    {
                        response.Data = string.Empty;
                        return;
                    }
                    // Max over nullable values skips nulls, so after the check above the result
                    // has a value and .Value does not throw.
                    var last = dao.LoadQuery<TablePartitionDO>().Max(p => p.TestTimeEnd);
                    response.Data = last.Value.ToString("g");
                },
                "ErrUnableToGetLastPartitionTestTime",
                state);

            if (!state.Success)
            {
                response.Error = true;
                response.Data = state.Message;
            }

            return response;
        }
        #endregion
    }

}
