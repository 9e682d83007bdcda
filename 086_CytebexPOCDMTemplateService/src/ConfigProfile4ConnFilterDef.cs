/*
 * Defines four named filters for configuration profiles, built once per instance in the
 * constructor and exposed as public fields.
 */
using System;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class ConfigProfile4ConnFilterDef
    {
        public FilterDO DeviceModelName;
        public FilterDO ConfigProfilePKID;
        public FilterDO IsFactoryDefault;
        public FilterDO IsOrganizationDefault;

        public ConfigProfile4ConnFilterDef()
        {
            // Each filter gets only a name, an empty description and a data type; no UI control or
            // operator is set here.
            DeviceModelName = new FilterDO { Name = "DeviceModelName", Description = "" , DataType=FilterDataType.String};
            ConfigProfilePKID = new FilterDO { Name = "ConfigProfilePKID", Description = "", DataType = FilterDataType.PKID };
            IsFactoryDefault = new FilterDO { Name = "IsFactoryDefault", Description = "", DataType = FilterDataType.Boolean };
            IsOrganizationDefault = new FilterDO { Name = "IsOrganizationDefault", Description = "", DataType = FilterDataType.Boolean };
        }
    }
}
