using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.Framework;
using System.Net.NetworkInformation;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.DataProvider;
using System.Timers;
using Cytebex.POC.Common.Utilities.OS;

namespace Cytebex.POC.DM.NotificationMgr
{
}
