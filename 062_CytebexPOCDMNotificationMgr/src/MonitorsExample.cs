using System.Net.Configuration;
using System.Net.NetworkInformation;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.Utilities.OS;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DBInfo;
using Cytebex.POC.Common.Utilities.Serialization;

namespace Cytebex.POC.DM.NotificationMgr
{
}
