/*
 * An empty data contract that adds no members to BaseISMessageDO.
 */
using System.Runtime.Serialization;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class AppCacheMgrChangeISMessage : BaseISMessageDO
    {
    }
}
