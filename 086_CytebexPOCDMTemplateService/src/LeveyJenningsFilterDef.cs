/*
 * Defines the filters for quality-control reports. The constructor builds one FilterDO per
 * standalone filter and stores it in a public field. The overrides then gather those fields into
 * the sorted combo list and the report UI list. The device model filter is a property, not a
 * field: unless a value has been assigned, it is built on each read and links the device filter as
 * its child. The QC level and calculation mode choices are static DataElement objects shared by
 * every instance, with N and the manufacturer default range flagged as defaults. Both list members
 * read the fields, so they hold the configured filters only after the constructor has run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.GlobalServerManagement;


namespace Cytebex.POC.DM.TemplateService
{
    public class LeveyJenningsFilterDef : TestRecordCommonFilterDef
    {
        /// <summary>
        /// Null until ReportComboFilters is assigned; while it is null, the getter builds its
        /// default array.
        /// </summary>
        private FilterDO[] _ReportComboFilters = null;

        /*********Add all combo filters *************/
        private FilterDO _DeviceModelPKID;
        public FilterDO ControlLot;
        public FilterDO CartridgeLotNum;
        public FilterDO Analyte;
        public FilterDO DevicePKID;
        public FilterDO QCLevel;
        public FilterDO Mode;
        public FilterDO LocationPKID;

        /// <summary>
        /// Static, so the Mode filter of every instance holds this same object; IsDefault marks it
        /// as the preselected choice.
        /// </summary>
        public static DataElement DefaultMode = new DataElement() { ID = "DefaultRange", Label = FilterLabelConstant.ManufacturerDefaultRange, IsDefault = true };

        public static DataElement CalulatedMode = new DataElement() { ID = "CalculatedRange", Label = FilterLabelConstant.StatisticallyCalculatedRange };


        /// <summary>
        /// Shared QC level choices offered by the QCLevel filter; of the three, only N is marked as
        /// the default.
        /// </summary>
        public static DataElement QCLevel_L = new DataElement{ ID = "L", Label = "L" };

		public static DataElement QCLevel_N = new DataElement { ID = "N", Label = "N", IsDefault = true};

        public static DataElement QCLevel_H = new DataElement { ID = "H", Label = "H" };


        /// <summary>
        /// Gathers nine combo filters, including the inherited CartridgeTypePKID, and sorts them by
        /// Description so the UI lists them by label. DeviceModelPKID is read through its getter,
        /// so unless it was set, the list holds a freshly built instance. OrderBy is stable, so
        /// filters with equal descriptions keep this list order; a null entry throws when its
        /// Description is read.
        /// </summary>
        protected override List<FilterDO> _ComposeComboFilters()
        {
            List<FilterDO> list = new List<FilterDO>() { ControlLot,DeviceModelPKID,DevicePKID
                                                           , CartridgeTypePKID, CartridgeLotNum 
                                                          ,QCLevel, Analyte, Mode, LocationPKID };

            return list.OrderBy(c=>c.Description).ToList();
        }

        /// <summary>
        /// Filters that show in report filter UI.
        /// Should be subset of ComboFilters WITHOUT TestDateRange
        /// </summary>
        public override FilterDO[] ReportComboFilters
        {
            get
            {
                // With no assigned value, a new array is returned on every read, in this fixed
                // order rather than sorted; assigning null brings this default back.
                if (_ReportComboFilters == null)
                {
                    return new FilterDO[] { ControlLot, DeviceModelPKID, DevicePKID,
                                                           CartridgeTypePKID, CartridgeLotNum ,
                                                          QCLevel, Mode, Analyte, LocationPKID };
                }
                return _ReportComboFilters;
            }
            set
            {
                _ReportComboFilters = value;
            }
        }

        #region DeviceModel

        /// <summary>
        /// Represents the PKID of the Device model to consider for reports
        /// </summary>
        public FilterDO DeviceModelPKID
        {
            get
            {
                // Unset case: a new FilterDO is returned on each read and not stored, so changes
                // made to the returned object are lost on the next read. Children captures
                // DevicePKID as it is at the moment of the read, which is null before the
                // constructor has assigned it.
                if (_DeviceModelPKID == null)
                    return new FilterDO()
                    {
                        Name = "DeviceModelPKID",
                        Description = FilterLabelConstant.DeviceModel_Label,
                        DataType = FilterDataType.LOOKUP_TABLE,
                        UIControlType = FilterUIControlType.COMBO_BOX,
                        OutputDataItemDOName = OutboundDataItemDONameDef.DeviceModel_LookupData,
                        LoadOutboudData = true,
                        OrderNumber = 1,
                        Children = new FilterDO[] { DevicePKID }
                    };
                return _DeviceModelPKID;
            }
            set
            {
                _DeviceModelPKID = value;
            }
        }

        #endregion
        

        /// <summary>
        /// Create instance of the filterdo object with the corresponding values
        /// </summary>
        /// <remarks>As DevDoc, please write each combo filter with below pattern</remarks>
        public LeveyJenningsFilterDef()
        {
            //// **************************************Add all Standalone filters************************************* ////

            FilterDO filterDO;

            #region LotNum Filter

            // Named LotNum and typed as a number, though it is stored in the ControlLot field; the
            // Name, not the field name, is what the filter carries.
            filterDO = new FilterDO()
            {
                Name = "LotNum",
                Description = FilterLabelConstant.ControlLotNum_Label,
                DataType = FilterDataType.NUMBER,
                UIControlType = FilterUIControlType.COMBO_BOX,
                LoadOutboudData = true,
                OutputDataItemDOName = OutboundDataItemDONameDef.ControlInvLot_LookupData,
                MaxLength = 20,
                OrderNumber = 5,
            };

            ControlLot = filterDO;

            #endregion

            #region Cartridge Lot Filter

            // Its Name is CartridgeLotPKID while the field is CartridgeLotNum; it is shown as a
            // drop-down list fed by cartridge lot lookup data.
            filterDO = new FilterDO()
            {
                Name = "CartridgeLotPKID",
                Description = FilterLabelConstant.CartridgeLotNum_Label,
                DataType = FilterDataType.LOOKUP_TABLE,
                UIControlType = FilterUIControlType.DROP_DOWN_LIST,
                LoadOutboudData = true,
                OutputDataItemDOName = OutboundDataItemDONameDef.CartridgeLot_LookupData

            };

            CartridgeLotNum = filterDO;

            #endregion

            #region Analyte Filter

            filterDO = new FilterDO()
            {
                Name = "AnalytePKID",
                Description = FilterLabelConstant.Analyte,
                DataType = FilterDataType.LOOKUP_TABLE,
                UIControlType = FilterUIControlType.COMBO_BOX,
                LoadOutboudData = true,
                OutputDataItemDOName = OutboundDataItemDONameDef.Analyte_LookupData,
                MaxLength = 20,
                OrderNumber = 5,
            };

            Analyte = filterDO;

            #endregion

            #region Device Lookup

            filterDO = new FilterDO()
            {
                Name = "DevicePKID",
                Description = FilterLabelConstant.DeviceSerialNo_Label,
                DataType = FilterDataType.LOOKUP_TABLE,
                UIControlType = FilterUIControlType.COMBO_BOX,
                LoadOutboudData = true,
                OutputDataItemDOName = OutboundDataItemDONameDef.Device_LookupData,
                OrderNumber = 2,
            };

            DevicePKID = filterDO;

            #endregion

            #region QCLevel
            // The choices come from the static QCLevel_L, QCLevel_N and QCLevel_H objects, in that
            // order, rather than from loaded lookup data, so LoadOutboudData is not set.
            filterDO = new FilterDO()
            {
                Name = "QCLevel",
                Description = FilterLabelConstant.ControlLevel_Label,
                DataType = FilterDataType.STRING,
                UIControlType = FilterUIControlType.DROP_DOWN_LIST,
                OrderNumber = 5,
                OutboundDataItems = new DataElement[] {  QCLevel_L, QCLevel_N, QCLevel_H }
            };

            QCLevel = filterDO;
            #endregion

            #region Mode

            // Offers the manufacturer default range and the statistically calculated range, in
            // that order, with the default range preselected through its IsDefault flag.
            filterDO = new FilterDO()
            {
                Name = "Mode",
                Description = FilterLabelConstant.CalculationMethod,
                DataType = FilterDataType.STRING,
                UIControlType = FilterUIControlType.DROP_DOWN_LIST,
                OrderNumber = 2,
                OutboundDataItems = new DataElement[] { DefaultMode, CalulatedMode }
            };

            Mode = filterDO;

            #endregion

            #region Location

            // Unlike the other filters, its description is localized here, once, at construction
            // time; no UI control type or lookup source is set.
            filterDO = new FilterDO()
            {
                Name = SharedFilterDef.LocationPKIDString,
                Description = GlobalMgr.Localize(FilterLabelConstant.Location_Label),
                DataType = FilterDataType.LOOKUP_TABLE
            };

            LocationPKID = filterDO;

            #endregion
        }
    }
}
