/*
 * Defines three filters for device and profile mapping, built in the constructor and exposed as
 * public fields.
 */
using System;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class DeviceAndProfileMappFilterDef
    {
        public FilterDO MeterCOMID;
        public FilterDO DeviceModelPKID;
        public FilterDO ProfileUpdateTime;
  

        public DeviceAndProfileMappFilterDef()
        {
            MeterCOMID = new FilterDO { Name = "MeterCOMID", DataType = FilterDataType.PKID };
            DeviceModelPKID = new FilterDO { Name = "DeviceModelPKID", DataType = FilterDataType.PKID };
            // Only ProfileUpdateTime carries an operator, stored as the string form of
            // FilterOperator.Equal.
            ProfileUpdateTime = new FilterDO { Name = "ProfileUpdateTime", DataType = FilterDataType.DateTime, Opr = FilterOperator.Equal.ToString() };
        }
    }
}
