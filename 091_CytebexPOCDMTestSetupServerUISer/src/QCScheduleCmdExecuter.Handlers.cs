using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    /// <summary>
    /// The rest of QCScheduleCmdExecuter's handlers. The schedules are the fixed list that Load
    /// builds, with no manager or store behind it, so Add, Update and Delete keep nothing and answer
    /// without data, as MethodCmdExecuter does for its commands that have no store.
    /// </summary>
    public partial class QCScheduleCmdExecuter
    {
        /// <summary>
        /// Parameter 1 is the schedule id; an id that is not in the list answers with null data.
        /// </summary>
        private void _LoadDetailHandler(RequestDO request, ResponseDO response)
        {
            _LoadHandler(request, response);
            response.Data = ((List<QCScheduleDTO>)response.Data).FirstOrDefault(c => c.ScheduleID.ToString() == request.Parameters[1].Value);
        }

        private void _AddHandler(RequestDO request, ResponseDO response)
        {
        }

        private void _UpdateHandler(RequestDO request, ResponseDO response)
        {
        }

        private void _DeleteHandler(RequestDO request, ResponseDO response)
        {
        }
    }
}
