/*
 * Builds the detail rows for a proficiency QC record as DataElement entries whose group numbers
 * come from the QC, device, operator and patient/test groups. GetTestTypeElements returns a fixed
 * list of twelve rows in a set order, with no rows added conditionally. Each getter reads _DDO
 * directly, so any CommonTestRecordDDO works without a cast or a typed copy. Every read builds a
 * new element, and the setters discard assignments.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// Unlike the patient view, this class keeps no typed field; the constructor only stores the
    /// record in _DDO.
    /// </summary>
    public class EVVETIAProficiencyDetailView<T> : CommonQCRecordDetailView<T>
        where T : CommonTestRecordDDO
    {
        public EVVETIAProficiencyDetailView(T ddo)
        {
            _DDO = ddo;
        }

        #region A) Intialization

        #region  Group Properties

        #region A. Basic Info Table

        #endregion A. Basic Info Table

        #region  Group Methods

        /// <summary>
        /// Reports three groups, one QC group and three extra groups.
        /// </summary>
        public override int GetGroupCount() { return 3; }
        public override int GetQCCGroupCount() { return 1; }
        public override int GetExtraGroupCount() { return 3; }

        #endregion Methods - Group Methods

        #endregion Properties - Group Properties

        #endregion Initialization

        /// <summary>
        /// Always returns these twelve elements in this order, whatever flags the record carries.
        /// </summary>
        protected override List<DataElement> GetTestTypeElements()
        {
            var list = new List<DataElement>
            { ControlLotNum, 
              QCLevel, 
              ExcludedFromReports, 
              Alerted, 
              FailedQCAlert,
              CartridgeLot,
              OperatorDataInputType,
              ReagentLotScanned, 
              ReagentValidated,
              TestSubjectIDScanned,
              MeterTempInRange,
              StripLotTempRange,
            };

            return list;
        }


        /// <summary>
        /// Shows the record's SampleID as the control lot number, second in the QC group. It is
        /// public, while the other rows here are protected.
        /// </summary>
        public DataElement ControlLotNum
        {
            get
            {
                var dataElement = new DataElement
                {
                    Label = TestRecordLabelConstants.ControlLotNum,
                    Value = _DDO.SampleID,
                    DisplayOrder = 2,
                    GroupNum = QCGroup.DisplayOrder
                };

                return dataElement;
            }
            set { }
        }

        protected DataElement OperatorDataInputType
        {
            get
            {
                // Maps the stored input type to a runtime label and sits fourth in the operator
                // group.
                var dataElement = new DataElement()
                {
                    Label = TestRecordLabelConstants.OperatorIDInputType,
                    Value = LabelMgr.GetRuntimeLabel(_DDO.OperatorDataInputType),
                    DisplayOrder = 4,
                    GroupNum = OperatorGroup.DisplayOrder
                };

                return dataElement;
            }
            set { }
        }

        protected DataElement ReagentLotScanned
        {
            get
            {
                var dataElement = new DataElement()
                {
                    Label = TestRecordLabelConstants.ReagentScanned,
                    Value = _DDO.ReagentScanned ? CommonLabelConstants.Yes : CommonLabelConstants.No,
                    DisplayOrder = 8,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                return dataElement;
            }
            set { }
        }

        protected DataElement ReagentValidated
        {
            get
            {
                var dataElement = new DataElement()
                {
                    Label = TestRecordLabelConstants.ReagentValidated,
                    Value = _DDO.ReagentValidated == 1 ? CommonLabelConstants.Yes : CommonLabelConstants.No,
                    DisplayOrder = 8,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                return dataElement;
            }
            set { }
        }

        protected DataElement TestSubjectIDScanned
        {
            get
            {
                var dataElement = new DataElement()
                {
                    Label = TestRecordLabelConstants.SampleIDScanned,
                    Value = _DDO.TestSubjectIDScanned ? CommonLabelConstants.Yes : CommonLabelConstants.No,
                    DisplayOrder = 9,
                    GroupNum = PatientTestGroup.DisplayOrder
                };

                return dataElement;
            }
            set { }
        }

        protected DataElement MeterTempInRange
        {
            get
            {
                var dataElement = new DataElement()
                {
                    Label = TestRecordLabelConstants.MeterTempRange,
                    Value = _DDO.MeterTempInRange ? TestRecordLabelConstants.InRange : TestRecordLabelConstants.OutsideRange,
                    DisplayOrder = 8,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                return dataElement;
            }
            set { }
        }

        protected DataElement StripLotTempRange
        {
            get
            {
                var dataElement = new DataElement()
                {
                    Label = TestRecordLabelConstants.StripLotTempRange,
                    Value = _DDO.StripTempInRange ? TestRecordLabelConstants.InRange : TestRecordLabelConstants.OutsideRange,
                    DisplayOrder = 8,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                return dataElement;
            }
            set { }
        }
    }
}
