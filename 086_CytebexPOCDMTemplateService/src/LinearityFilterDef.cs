/*
 * Describes the filters for linearity test records on top of TestRecordCommonFilterDef: device
 * model, device serial, kit lot and location. The constructor fills the device, lot and location
 * fields. The device-model descriptor is built on demand and lists the device filter as its child,
 * so it should be read after construction. The combo list handed to the base class holds the
 * model, device and lot filters sorted by Description. ReportComboFilters gives them in fixed
 * model, device, lot order unless an array is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.Utilities; 

namespace Cytebex.POC.DM.TemplateService
{
    public class LinearityFilterDef : TestRecordCommonFilterDef
    {
        private FilterDO[] _ReportComboFilters;
        /// <summary>
        /// Description holds label constants here, so the combo order follows the label text, not
        /// OrderNumber.
        /// </summary>
        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> comboFilters = new List<FilterDO>() { DeviceModelPKID, DevicePKID, ControlLot};
            return comboFilters.OrderBy(c => c.Description).ToList();
        }

        public override FilterDO[] ReportComboFilters
        {
            get
            {
                // Until the setter stores an array, each read returns a fresh array, so edits to
                // it are not kept.
                if (_ReportComboFilters == null)
                {
                    return new FilterDO[] { DeviceModelPKID, DevicePKID, ControlLot
                    };
                }
                else
                    return _ReportComboFilters;
            }
            set { _ReportComboFilters = value; }
        }

        private FilterDO _DeviceModelPKID;
        public FilterDO DeviceModelPKID
        {
            get
            {
                // Nothing here writes the backing field, so every read builds a new descriptor
                // until one is assigned; its Children array points at whatever DevicePKID object
                // exists at that read.
                if (_DeviceModelPKID == null)
                {                    
                    FilterDO deviceModelTypePKIDFilter = new FilterDO();                    
                    deviceModelTypePKIDFilter.Name = "DeviceModelPKID";
                    deviceModelTypePKIDFilter.Description = FilterLabelConstant.DeviceModel_Label;
                    deviceModelTypePKIDFilter.DataType = FilterDataType.DataObject;
                    deviceModelTypePKIDFilter.UIControlType = FilterUIControlType.ComboBox;                    
                    deviceModelTypePKIDFilter.OutputDataItemDOName = OutboundDataItemDONameDef.DT_IN_LINEARITY_DEVICE_MODEL;
                    deviceModelTypePKIDFilter.LoadOutboudData = true;
                    deviceModelTypePKIDFilter.OrderNumber = 1;
                    deviceModelTypePKIDFilter.Children = new FilterDO[] { DevicePKID };
                    return deviceModelTypePKIDFilter;
                }
                else
                    return _DeviceModelPKID;
            }
            set { _DeviceModelPKID = value; }
        }

public FilterDO DevicePKID; 
public FilterDO ControlLot;
public FilterDO LocationPKID; 
public LinearityFilterDef()
{
DevicePKID = new FilterDO();
DevicePKID.Name = "DevicePKID";
DevicePKID.Description = FilterLabelConstant.DeviceSerialNo_Label;
DevicePKID.DataType = FilterDataType.DataObject;
DevicePKID.UIControlType = FilterUIControlType.ComboBox;
DevicePKID.LoadOutboudData = true;
DevicePKID.OutputDataItemDOName = OutboundDataItemDONameDef.DT_IN_LINEARITY_DEVICE;
DevicePKID.OrderNumber = 2;

ControlLot = new FilterDO();
ControlLot.Name = "LotNum";
ControlLot.Description = FilterLabelConstant.LinearityKit_Label;
ControlLot.DataType = FilterDataType.String;
ControlLot.UIControlType = FilterUIControlType.AutoComplete; 
ControlLot.LoadOutboudData = true;
ControlLot.OutputDataItemDOName = OutboundDataItemDONameDef.DT_IN_SPEC_LOT; 
ControlLot.OrderNumber = 3;


// Location gets only a name, a localized label and a data type; no UI control or order number is
// set.
LocationPKID = new FilterDO();
LocationPKID.Name = SharedFilterDef.LocationPKIDString;
LocationPKID.Description = GlobalMgr.Localize(FilterLabelConstant.Location_Label);
LocationPKID.DataType = FilterDataType.DataObject;                                 
                                  
}




 }
}
