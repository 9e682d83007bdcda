using System.Net.NetworkInformation;
using Cytebex.POC.Common.InformationSysMgr;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.NotificationMgr
{
}
