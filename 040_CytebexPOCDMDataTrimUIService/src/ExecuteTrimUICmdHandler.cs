/*
 * Starts a trim run for a date range on behalf of a user. The UserId, startDT and endDT parameters
 * are read and parsed inside the DMExceptionMgr.Process delegate. A failure there is therefore
 * reported under ErrUnableToPerformTrim through the status object, and the response then carries
 * Error with the message as Data.
 */
using Cytebex.POC.DM.DataTrimming;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using System;
using System.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DataTrimUIService
{
    class ExecuteTrimUICmdHandler : BaseHandler, IDataTrimUICmd
    {
        public string CmdName
        {
            get
            {
                return "ExecuteTrim";
            }
        }

        #region Process
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO state = new ExceptionStatusDO();

            DMExceptionMgr.Process(
                () =>
                    {
                        DateTime dtStartDate = DateTime.MinValue;
                        DateTime dtEndDate = DateTime.MinValue;
                        var item = request.Parameters.Where(n => string.Compare(n.Name, "UserId", true) == 0).FirstOrDefault();
                        var userId = item.Value;
                        item = request.Parameters.Where(n => string.Compare(n.Name, "startDT", true) == 0).FirstOrDefault();
                        var startDT = item.Value;
                        item = request.Parameters.Where(n => string.Compare(n.Name, "endDT", true) == 0).FirstOrDefault();
                        var endDT = item.Value;

                        // A failed parse leaves the date at DateTime.MinValue, which is why the
                        // check below compares against MinValue. An input that parses to MinValue
                        // itself is rejected the same way.
                        DateTime.TryParse(startDT, out dtStartDate);
                        DateTime.TryParse(endDT, out dtEndDate);

                        if (dtStartDate == DateTime.MinValue || dtEndDate == DateTime.MinValue)
                        {
                            DMExceptionMgr.DispatchError("ErrIncorrectDateRangeSpecified", true);
                        }

                        // Start and end are passed as given; this handler does not check that
                        // start precedes end.
                        TrimUtility.ExecuteTrim(dtStartDate, dtEndDate, userId);
                    }
                , "ErrUnableToPerformTrim", state);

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
