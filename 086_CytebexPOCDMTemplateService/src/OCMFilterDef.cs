/*
 * Describes the filters for operator records: first name, last name, operator ID, device model,
 * location and operator key. The constructor fills every field except the device model, which its
 * getter builds on demand. The combo list given to the base class holds the name, ID and model
 * filters sorted by Description. ReportComboFilters returns them in fixed order unless an array is
 * assigned. The date range reads as null and ignores writes.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

using OutboundDataItemDONameDef = Cytebex.POC.DM.Framework.OutboundDataItemDONameDef;
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class OCMFilterDef : CommonFilterDef
    {      
        private FilterDO[] _ReportComboFilters;

        protected override List<FilterDO> _ComposeComboFilters()
        {
            // Location and operator key are left out of both combo lists, so they are reached only
            // through their public fields.
            List<FilterDO> comboFilters = new List<FilterDO>() { FirstName, LastName, OperatorID, DeviceModelPKID };
            return comboFilters.OrderBy(c => c.Description).ToList();
        }

        public override FilterDO[] ReportComboFilters
        {
            get
            {
                if (_ReportComboFilters == null)
                {
                    return new FilterDO[] { FirstName, LastName, OperatorID, DeviceModelPKID 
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
                // No read stores the result, so each access yields a new combo-box descriptor
                // bound to the device-model outbound item until the setter supplies one.
                if (_DeviceModelPKID == null)
                {                    
                    FilterDO deviceModelTypePKIDFilter = new FilterDO();                    
                    deviceModelTypePKIDFilter.Name = "DeviceModelPKID";
                    deviceModelTypePKIDFilter.Description = FilterLabelConstant.DeviceModel_Label;
                    deviceModelTypePKIDFilter.DataType = FilterDataType.DataObject;
                    deviceModelTypePKIDFilter.UIControlType = FilterUIControlType.ComboBox;                    
                    deviceModelTypePKIDFilter.OutputDataItemDOName = OutboundDataItemDONameDef.DT_IN_OCM_DEVICE_MODEL;
                    deviceModelTypePKIDFilter.LoadOutboudData = true;
                    deviceModelTypePKIDFilter.OrderNumber = 1;                   
                    return deviceModelTypePKIDFilter;
                }
                else
                    return _DeviceModelPKID;
            }
            set { _DeviceModelPKID = value; }
        }


        public DateRangeFilterDO TestDateRange
        {
            // Null on every read, and writes are ignored.
            get { return null; }
            set { return; }
        }
        public FilterDO FirstName ;
 public FilterDO LastName;
 public FilterDO OperatorID;
 public FilterDO LocationPKID;
 public FilterDO OperatorPKID;
 public OCMFilterDef()
{
FirstName = new FilterDO();
FirstName.Name = "FirstName";
FirstName.Description = FilterLabelConstant.OperatorFirstName_Label;
FirstName.DataType = FilterDataType.None; 
FirstName.UIControlType = FilterUIControlType.None; 
FirstName.OrderNumber = 1;


LastName = new FilterDO();
LastName.Name = "LastName";
LastName.Description = FilterLabelConstant.OperatorLastName_Label;
LastName.DataType = FilterDataType.None;
LastName.UIControlType = FilterUIControlType.None;
LastName.OrderNumber = 1;


OperatorID = new FilterDO();
OperatorID.Name = "OperatorID";
OperatorID.Description = FilterLabelConstant.OperatorID_Label;
OperatorID.DataType = FilterDataType.None;
OperatorID.UIControlType = FilterUIControlType.None;
OperatorID.OrderNumber = 2;
// Operator ID is the only filter in this class set to Display false, yet it stays in both combo
// lists beside the visible name filters.
OperatorID.Display = false;
// Location and operator key get just a name, a label constant taken as is, and the data-object
// type.
LocationPKID = new FilterDO();
LocationPKID.Name = "LocationPKID";
LocationPKID.Description = FilterLabelConstant.Location_Label; 
 LocationPKID.DataType = FilterDataType.DataObject; ; 
 
 OperatorPKID = new FilterDO();
OperatorPKID.Name = "OperatorPKID";
OperatorPKID.Description = FilterLabelConstant.OperatorName_Label; 
 OperatorPKID.DataType = FilterDataType.DataObject; ; 
 
}




    }
}
