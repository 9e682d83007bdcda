/*
 * Lists three integer filters for device alerts: by device, by alert and by location. Unlike the
 * other filter definitions it has no base class and sets no UI control type. It stores the result
 * of GlobalMgr.Localize for each label while the instance is being constructed.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class DeviceAlertFilterDef
    {
        public FilterDO DevicePKID = new FilterDO()
        {
            Name = "DevicePKID",
            Description = GlobalMgr.Localize(FilterLabelConstant.DeviceID_Label),
            DataType = FilterDataType.Int
        };

        public FilterDO AlertPKID = new FilterDO()
        {
            Name = "AlertPKID",
            Description = GlobalMgr.Localize(FilterLabelConstant.AlertID_Label),
            DataType = FilterDataType.Int,
        };

        public FilterDO LocationPKID = new FilterDO()
        {
            Name = "LocationPKID",
            Description = GlobalMgr.Localize(FilterLabelConstant.LocationPKID_Label),
            DataType = FilterDataType.Int,
        };
    }
}
