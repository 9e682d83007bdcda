/*
 * Abstract base for the filter definitions shared by test record reports. The protected
 * constructor builds each FilterDO field once per instance, and derived classes build on these.
 * The device model filter lists DevicePKID as its child, which links the two dropdowns the same
 * way the device event filter set does. CartridgeTypePKID is virtual and rebuilt on every read, so
 * a subclass can override it; the base setter discards assignments.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Linq;

namespace Cytebex.POC.DM.TemplateService
{
    public abstract class TestRecordCommonFilterDef : CommonFilterDef
    {
        public FilterDO CartridgeLotNum;
        public FilterDO OperatorFullName;
        public FilterDO OperatorID;
        public FilterDO CommentText;
        public FilterDO TestTime;
        public FilterDO OperatorCertified;
        public FilterDO DevicePKID;
        FilterDO _DeviceModelPKID;
        public FilterDO OperatorPKID;
        public DateRangeFilterDO TestDateRange;
        public FilterDO IDFilter;
        /// <summary>
        /// Returns a new FilterDO on each read and keeps nothing from the empty setter; a derived
        /// class changes it by overriding. No OrderNumber is set.
        /// </summary>
        public virtual FilterDO CartridgeTypePKID {
            get
            {
                return new FilterDO()
                {
                    Name = "CartridgeTypePKID",
                    Description = FilterLabelConstant.CartridgeType_Label,
                    DataType = FilterDataType.Lookup,
                    UIControlType = FilterUIControlType.Dropdown,
                    LoadOutboudData = true,
                    OutputDataItemDOName = OutboundDataItemDONameDef.INV_INVENTORY_DEF_CartridgeTypeDOs
                };
            }
            set
            { }
        }
        public FilterDO DeviceModelPKID
        {
            get
            {
                // Until a value is set, each read builds a new FilterDO. Its Children holds
                // whatever DevicePKID refers to at that moment, which is the constructor's
                // instance unless that field is reassigned.
                if (this._DeviceModelPKID == null)
                {
                    return new FilterDO()
                    {
                        Name = "DeviceModelPKID",
                        Description = FilterLabelConstant.DeviceModel_Label,
                        DataType = FilterDataType.Lookup,
                        UIControlType = FilterUIControlType.Dropdown,
                        OutputDataItemDOName = OutboundDataItemDONameDef.DEV_DEV_DEF_DEV_DeviceModelDOs,
                        LoadOutboudData = true,
                        OrderNumber = 1,
                        Children = new FilterDO[] { DevicePKID }
                    };
                }
                return this._DeviceModelPKID;
            }
            set
            {
                this._DeviceModelPKID = value;
            }
        }

        protected TestRecordCommonFilterDef()
        {

            // The key is CartridgeLotPKID even though the field is named CartridgeLotNum; it is a
            // dropdown lookup whose options are loaded from its named outbound data item.
            CartridgeLotNum = new FilterDO()
            {
                Name = "CartridgeLotPKID",
                Description = FilterLabelConstant.CartridgeLotNum_Label,
                DataType = FilterDataType.Lookup,
                UIControlType = FilterUIControlType.Dropdown,
                LoadOutboudData = true,
                OutputDataItemDOName = OutboundDataItemDONameDef.INV_CartridgeLotVolatileDOs
            };

            // Only Name and Description are set, so the data type, control type and order keep
            // FilterDO's defaults.
            OperatorFullName = new FilterDO()
            {
                Name = OperatorConstant.OperatorFullName,
                Description = FilterLabelConstant.OperatorName_Label
            };

            // OperatorID, CommentText and OperatorCertified all use OrderNumber 5, so the number
            // alone does not order them among themselves.
            OperatorID = new FilterDO()
            {
                Name = "OperatorID",
                Description = FilterLabelConstant.OperatorID_Label,
                DataType = FilterDataType.String,
                UIControlType = FilterUIControlType.TextBox,
                OrderNumber = 5
            };
            // CommentText has no Description, and its Name is Comment.
            CommentText = new FilterDO()
            {
                Name = "Comment",
                DataType = FilterDataType.Note,
                UIControlType = FilterUIControlType.TextBox,
                OrderNumber = 5
            };
            // TestTime uses the same Name "TestTime" as TestDateRange but holds a time-of-day type
            // with no control or label.
            TestTime = new FilterDO()
            {
                Name = "TestTime",
                DataType = FilterDataType.Time
            };
            // The options are a fixed yes/no list with IDs "1" and "0", and a MaxLength of 20 is
            // set even though the control is a dropdown.
            OperatorCertified = new FilterDO()
            {
                Name = "OperatorCertified",
                Description = FilterLabelConstant.OperatorCertified_Label,
                DataType = FilterDataType.Boolean,
                UIControlType = FilterUIControlType.Dropdown,
                OutboundDataItems = new DataElement[]
               {
                    new DataElement{ID="1", Label=FilterLabelConstant.Yes_LabelVal},
                    new DataElement{ID="0", Label=FilterLabelConstant.No_LabelVal}

               },
                MaxLength = 20,
                OrderNumber = 5
            };

            // Must be assigned here, in the constructor, so the DeviceModelPKID getter can place
            // this instance in its Children.
            DevicePKID = new FilterDO()
            {
                Name = "DevicePKID",
                Description = FilterLabelConstant.DeviceSerialNo_Label,
                DataType = FilterDataType.Lookup,
                UIControlType = FilterUIControlType.Dropdown,
                LoadOutboudData = true,
                OutputDataItemDOName = OutboundDataItemDONameDef.DEV_DeviceAV7DOs,
                OrderNumber = 2,
            };

            // Uses the same label as OperatorFullName, but it is a dropdown lookup keyed by the
            // operator ID rather than a name field.
            OperatorPKID = new FilterDO()
            {
                Name = "OperatorPKID",
                Description = FilterLabelConstant.OperatorName_Label,
                DataType = FilterDataType.Lookup,
                UIControlType = FilterUIControlType.Dropdown,
                LoadOutboudData = true,
                OrderNumber = 3,
                OutputDataItemDOName = OutboundDataItemDONameDef.DEV_OperatorDOs
            };

            // A date-only range at OrderNumber 1, the same number the device model filter uses.
            TestDateRange = new DateRangeFilterDO()
            {
                Name = "TestTime",
                Description = FilterLabelConstant.TestTime_Label,
                DataType = FilterDataType.DateOnly,
                UIControlType = FilterUIControlType.DateTime,
                OrderNumber = 1,
                Display = true,
            };

            // A PKID-typed text box with no OrderNumber and a literal lowercase description.
            IDFilter = new FilterDO()
            {
                Name = "ID",
                Description = "id",
                DataType = FilterDataType.PKID,
                UIControlType = FilterUIControlType.TextBox,
            };
        }
    }
}
