/*
 * Defines the filters for summary reports. The constructor builds the device and operator filters,
 * and a property supplies the device model filter. The combo list holds only DevicePKID, while the
 * default report list adds the model filter and two operator filters.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class SummaryReportFilterDef : TestRecordCommonFilterDef
    {
        /// <summary>
        /// This list is not sorted, unlike the other filter definitions; with a single entry there
        /// is nothing to order.
        /// </summary>
        protected override System.Collections.Generic.List<FilterDO>
            _ComposeComboFilters()
        {
            System.Collections.Generic.List<FilterDO> fList =
                new System.Collections.Generic.List<FilterDO>();
            fList.AddRange(
                new FilterDO[]
                {
                    DevicePKID
                });

            return fList;
        }

        /// <summary>
        /// While nothing is assigned, each get returns a new four-entry array. Building it calls
        /// the DeviceModelPKID getter, so the array holds whatever that property yields at that
        /// moment.
        /// </summary>
        public override FilterDO[] ReportComboFilters
        {
            get
            {
                if (null == this._ReportComboFilters)
                {
                    return new FilterDO[]
                               {
                                   DevicePKID, DeviceModelPKID,
                                   OperatorFullName, OperatorPKID
                               };
                }
                else
                {
                    return this._ReportComboFilters;
                }
            }
            set
            {
                this._ReportComboFilters = value;
            }
        }

        /// <summary>
        /// Until a value is assigned, each get builds and returns a new FilterDO without keeping
        /// it, so two reads give different objects and changes made to one are lost. Assigning a
        /// FilterDO makes later gets return that object, and assigning null brings back the
        /// build-on-read behavior.
        /// </summary>
        public FilterDO DeviceModelPKID
        {
            get
            {
                if (null == this._DeviceModelPKID)
                {
                    FilterDO filter = new FilterDO();
                    filter.Name = "DeviceModelPKID";
                    filter.Description = FilterLabelConstant.DeviceModel_Label;
                    filter.DataType = FilterDataType.Int;
                    filter.UIControlType =
                        FilterUIControlType.MyComboBox_SingleSelection;
                    filter.OutputDataItemDOName =
                        OutboundDataItemDONameDef.Models;
                    filter.LoadOutboudData = true;
                    filter.OrderNumber = 1;
                    return filter;
                }
                else
                {
                    return this._DeviceModelPKID;
                }
            }
            set
            {
                this._DeviceModelPKID = value;
            }
        }

        /// <summary>
        /// Sets DevicePKID (OrderNumber 2) and OperatorPKID (OrderNumber 3), after the model
        /// filter's OrderNumber 1. Both load their choices from named outbound sources.
        /// </summary>
        public SummaryReportFilterDef()
        {
            FilterDO deviceSerialNo = new FilterDO();
            deviceSerialNo.Name = "DevicePKID";
            deviceSerialNo.Description = FilterLabelConstant.DeviceSerialNo_Label;
            deviceSerialNo.DataType = FilterDataType.Int;
            deviceSerialNo.UIControlType = FilterUIControlType.MyComboBox_SingleSelection;
            deviceSerialNo.LoadOutboudData = true;
            deviceSerialNo.OutputDataItemDOName = OutboundDataItemDONameDef.Devices;
            deviceSerialNo.OrderNumber = 2;
            this.DevicePKID = deviceSerialNo;

            FilterDO operatorIDFilter = new FilterDO();
            operatorIDFilter.Name = "OperatorPKID";
            operatorIDFilter.Description = FilterLabelConstant.OperatorName_Label;
            operatorIDFilter.DataType = FilterDataType.Int;
            operatorIDFilter.UIControlType =
                FilterUIControlType.MyComboBox_SingleSelection;
            operatorIDFilter.LoadOutboudData = true;
            operatorIDFilter.OrderNumber = 3;
            operatorIDFilter.OutputDataItemDOName = 
                OutboundDataItemDONameDef.Operators;
            this.OperatorPKID = operatorIDFilter;
        }
        #region Fields in the Filter Class

        private FilterDO[] _ReportComboFilters;

        public FilterDO DevicePKID;

        /// <summary>
        /// Stays null until DeviceModelPKID is assigned.
        /// </summary>
        private FilterDO _DeviceModelPKID;
        
        public FilterDO OperatorPKID;
        
        #endregion

    }
}
