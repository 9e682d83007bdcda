/*
 * Builds three hidden filter descriptors for operator certification by instrument: a device model
 * name and two data-object keys for device model and facility location. All three have empty
 * labels and order 0, and none is set to load outbound data.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.Utilities; 

namespace Cytebex.POC.DM.TemplateService
{
    public class OperatorCert4InstrFilterDef
    {

public FilterDO DeviceModelName;
public FilterDO DeviceModelPKID;
public FilterDO FacilityLocPKID;

public OperatorCert4InstrFilterDef()
{
DeviceModelName = new FilterDO();
DeviceModelName.Name = "DeviceModelName";
DeviceModelName.Description = "";
DeviceModelName.DataType = FilterDataType.None;
DeviceModelName.UIControlType = FilterUIControlType.None;
DeviceModelName.LoadOutboudData = false;
DeviceModelName.OrderNumber =0;
DeviceModelName.Display = false;


// Both key filters use the data-object type with a combo-box control; since all three share order
// 0, OrderNumber does not rank them.
DeviceModelPKID = new FilterDO();
DeviceModelPKID.Name =  "DeviceModelPKID";
DeviceModelPKID.Description = "";
DeviceModelPKID.DataType = FilterDataType.DataObject; 
DeviceModelPKID.UIControlType =  FilterUIControlType.ComboBox; 
DeviceModelPKID.LoadOutboudData = false;
DeviceModelPKID.OrderNumber = 0;
DeviceModelPKID.Display = false;


FacilityLocPKID = new FilterDO();
FacilityLocPKID.Name = "FacilityLocPKID";
FacilityLocPKID.Description = "";
FacilityLocPKID.DataType = FilterDataType.DataObject;
FacilityLocPKID.UIControlType =  FilterUIControlType.ComboBox; 
FacilityLocPKID.LoadOutboudData = false;
FacilityLocPKID.OrderNumber = 0;
FacilityLocPKID.Display = false;


}




 }
}
