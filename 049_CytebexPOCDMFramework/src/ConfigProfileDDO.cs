/*
 * Carries a configuration profile's key, device model name, InstCode and two default flags as
 * plain settable properties on BaseDO.
 */
namespace Cytebex.POC.DM.Framework
{
	using Cytebex.POC.Framework;

	public class ConfigProfileDDO : BaseDO
	{        
        public long ConfigProfilePKID { get; set; }
        public string DeviceModelName {get; set; }
        public bool IsOrganizationDefault { get; set; }
        public bool IsFactoryDefault { get; set; }
        public string InstCode { get; set; }        


	}

}
