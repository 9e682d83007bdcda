/*
 * Answers whether a date falls inside any stored partition's test-time window. The answer defaults
 * to false, so a "Dt" value that cannot be parsed returns false with no error. The partition query
 * runs inside DMExceptionMgr.Process, which reports failure through the ExceptionStatusDO. A
 * failure replaces the boolean with the status message and sets Error.
 */
using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DataTrimming;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DataTrimUIService
{
    class CheckIfDateInPartitionedRangeCmdHandler : BaseHandler, IDataTrimUICmd
    {
        public string CmdName
        {
            get
            {
                return "CheckIfDateInPartitionedRange";
            }
        }

        #region Process
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            response.Data = false;
            var item = request.Parameters.Where(n => string.Compare(n.Name, "Dt", true) == 0).FirstOrDefault();
            var dtStr = item.Value;
            DateTime dt = DateTime.MinValue;
            if (!DateTime.TryParse(dtStr, out dt))
            {
                return response;
            }

            ExceptionStatusDO state = new ExceptionStatusDO();

            DMExceptionMgr.Process(
                () =>
                {
                    DataAccessor dao = DataAccessor.GetInstance();

                    // Both bounds are inclusive, so a date equal to a partition's start or end
                    // counts as inside. One matching partition is enough.
                    var t = dao.LoadQuery<TablePartitionDO>().Where(p =>
                        dt >= p.TestTimeStart && dt <= p.TestTimeEnd).FirstOrDefault();

                    if (t != null)
                    {
                        response.Data = true;
                    }

                },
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
