/*
 * Detail view for EVVETIAControl records. Its element list and fixed group counts match the
 * EVVETIACalVer view; the one difference is the label on the scanned-subject element.
 * GetTestTypeElements adds control lot, QC level, exclusion, alert, cartridge lot, operator input,
 * reagent, scan and temperature elements after the common QC elements. Every getter builds a new
 * element from _DDO, and every setter ignores its value.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// This is the "EVVETIAControl" test detatail view class.
    /// </summary>
    public class EVVETIAControlDetailView <T> : CommonQCRecordDetailView<T> where T : CommonTestRecordDDO
    {
        /// <summary>
        /// The record passed here is the one every element reads, so it must not be null.
        /// </summary>
        public EVVETIAControlDetailView(T ddo)
        {
            _DDO = ddo;
        }

        /// <summary>
        /// Returns the constant 3 for main groups; the QCC and extra counts below are 1 and 3.
        /// </summary>
        public override int GetGroupCount()
        {
            return 3;
        }

        public override int GetQCCGroupCount()
        {
            return 1;
        }

        public override int GetExtraGroupCount()
        {
            return 3;
        }

        protected override List<DataElement> GetTestTypeElements()
        {
            // The two alert elements can be listed without always showing, because the base class
            // sets their Visible flag from the record's alert data.
            var testtypeElements = new List<DataElement>
                           {
                               ControlLotNum,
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
                               StripLotTempRange
                           };
            return testtypeElements;
        }

        #region unique test record element lists

        /// <summary>
        /// SampleID holds the control lot number for this record type, and it is shown second in
        /// the QC group.
        /// </summary>
        public DataElement ControlLotNum
        {
            get
            {
                var item = new DataElement
                {
                    Label = TestRecordLabelConstants.ControlLotNum,
                    Value = _DDO.SampleID,
                    DisplayOrder = 2,
                    GroupNum = QCGroup.DisplayOrder
                };

                return item;
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement OperatorDataInputType
        {
            get
            {
                // LabelMgr resolves the stored input-type key to a runtime label, and the element
                // is fourth in the operator group.
                var item = new DataElement
                {
                    Label = TestRecordLabelConstants.OperatorIDInputType,
                    Value = LabelMgr.GetRuntimeLabel(_DDO.OperatorDataInputType),
                    DisplayOrder = 4,
                    GroupNum = OperatorGroup.DisplayOrder
                };

                return item;
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement ReagentLotScanned
        {
            get
            {
                // Yes when ReagentScanned is true, otherwise No.
                var item = new DataElement
                {
                    Label = TestRecordLabelConstants.ReagentScanned,
                    Value = _DDO.ReagentScanned ? CommonLabelConstants.Yes : CommonLabelConstants.No,
                    DisplayOrder = 8,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                return item;
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement ReagentValidated
        {
            get
            {
                // Shows Yes only when ReagentValidated holds exactly 1; null or any other number
                // shows No.
                return new DataElement
                {
                    Label = TestRecordLabelConstants.ReagentValidated,
                    Value = _DDO.ReagentValidated.GetValueOrDefault() == 1 && _DDO.ReagentValidated.HasValue ? CommonLabelConstants.Yes : CommonLabelConstants.No,
                    DisplayOrder = 8,
                    GroupNum = DeviceGroup.DisplayOrder
                };
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement TestSubjectIDScanned
        {
            get
            {
                // Uses the control-lot-scanned label and places the element in the patient test
                // group, which is GroupNum 1.
                var item = new DataElement
                {
                    Label = TestRecordLabelConstants.ControlLotScanned,
                    Value = _DDO.TestSubjectIDScanned ? CommonLabelConstants.Yes : CommonLabelConstants.No,
                    DisplayOrder = 9,
                    GroupNum = PatientTestGroup.DisplayOrder
                };

                return item;
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement MeterTempInRange
        {
            get
            {
                // A true MeterTempInRange gives the in-range label and false gives the
                // outside-range label, at DisplayOrder 8 in the device group.
                var item = new DataElement
                {
                    Label = TestRecordLabelConstants.MeterTempRange,
                    Value = _DDO.MeterTempInRange ? TestRecordLabelConstants.InRange : TestRecordLabelConstants.OutsideRange,
                    DisplayOrder = 8,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                return item;
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement StripLotTempRange
        {
            get
            {
                // Reads the record's StripTempInRange flag and maps it to the in-range or
                // outside-range label, at the same DisplayOrder 8.
                var item = new DataElement
                {
                    Label = TestRecordLabelConstants.StripLotTempRange,
                    Value = _DDO.StripTempInRange ? TestRecordLabelConstants.InRange : TestRecordLabelConstants.OutsideRange,
                    DisplayOrder = 8,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                return item;
            }
            set
            {
                //do nothing
            }
        }

        #endregion
    }
}
