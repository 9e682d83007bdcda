/*
 * Generates random QC test records from the base class's device, operator and description pools,
 * and from panels, QC file definitions and cartridge lots loaded through the shared data accessor.
 * GetRecords sets the mix of test types and calls GetRecord once per record. GetRecord builds a
 * TestRecordDO, wraps it in a QCRecordDO and returns that wrapper. The virtual GetFailedValue
 * decides whether a record counts as successful, and only successful records go through
 * ProcessSuccessRecord, which adds measured and extra items. Callers get the object from a static,
 * lazily created shared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class RecordQCSource : RecordDataResource
    {
        /// <summary>
        /// Static and protected, so this slot is shared with subclasses; whichever object is stored
        /// first is returned from then on.
        /// </summary>
        protected static RecordQCSource _Instance;

        /// <summary>
        /// The accessor passed on the first call is kept; any accessor passed on a later call is
        /// ignored.
        /// </summary>
        public static RecordQCSource Instance(DataAccessor da)
        {
            if (_Instance == null)
            {
                _Instance = new RecordQCSource(da);
            }
            return _Instance;
        }

        protected RecordQCSource(DataAccessor da)
            : base(da)
        {
        }

        /// <summary>
        /// Get a list of qc test record randomly.
        /// </summary>
        /// <param name="testType"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public override List<BaseDO> GetRecords(string testType, int count)
        {
            // The result always holds six fixed records plus max(count - 6, 0) CONTROL records;
            // for count 10 that is 4 CONTROL, then 2 each of EQC, PROFICIENCY and CALVER_CONTROL.
            List<BaseDO> result = new List<BaseDO>();
            // With count below 6 this loop adds nothing, so the list still has 6 entries rather
            // than count.
            for (int i = 0; i < count - 6; i++)
            {
                // GetRecord returns null when the chosen device has no model, so entries in the
                // list can be null.
                result.Add(this.GetRecord("CONTROL"));
            }
            for (int i = 0; i < 2; i++)
            {
                result.Add(this.GetRecord("EQC"));
            }
            for (int i = 0; i < 2; i++)
            {
                result.Add(this.GetRecord("PROFICIENCY"));
            }
            for (int i = 0; i < 2; i++)
            {
                result.Add(this.GetRecord("CALVER_CONTROL"));
            }
            return result;
        }
        
        /// <summary>
        /// Generate one qc test record.
        /// </summary>
        /// <param name="testTypeName">one valid qc test type.
        /// EQC, CALVER_CONT, CALVER_CONTROL, CONTROL, PROFICIENCY, SUB_EQC, SUB_CONTROL, MIDI_CONTROL</param>
        /// <returns></returns>
        public BaseDO GetRecord(string testTypeName)
        {
            TestRecordDO Record = new TestRecordDO();
            // Start time uses a fixed year, with month and day drawn between the test constants.
            // Annotations and flags use this time; the end time is shifted later.
            DateTime RecordTime = new DateTime(2012, random.Next(TestConstants.MONTH_LOW, TestConstants.MONTH_HIGH),
                    random.Next(TestConstants.DAY_LOW, TestConstants.DAY_HIGH));
            Record.Device = RecordDataResource.devices[DrawRandom(0, (int)((IEnumerable<DeviceDO>)RecordDataResource.devices).Count() - 1)];
            // A device without a model gives no panel or QC definition lookup, so the whole record
            // is dropped as null.
            if (Record.Device.DeviceModel == null)
            {
                return null;
            }
            else
            {
                Record.Location = Record.Device.Location;
            }

            int opRandom = DrawRandom(0, ((IEnumerable<OperatorDO>)RecordDataResource.operators).Count() - 1);
            // The first three operators in the pool are always recorded as uncertified and
            // invalid; any later index is certified. Both branches copy the operator code.
            if (opRandom < 3)
            {
                Record.Operator = RecordDataResource.operators[opRandom];
                Record.OperatorCertified = false;
                Record.InvalidOperator = true;
                Record.OriginalOperatorID = Record.Operator.Code;
            }
            else
            {
                Record.Operator = RecordDataResource.operators[opRandom];
                Record.OperatorCertified = true;
                Record.InvalidOperator = false;
                Record.OriginalOperatorID = Record.Operator.Code;
            }

            int ra = DrawRandom(1, 100);
            // The draw decides the annotation: ra = 40 adds annotation "40" with isFalseOp true,
            // ra = 60 adds "60" with isFalseOp false, and ra of 75 or more adds none.
            if (ra < 75)
            {
                int intrinValue = ra;
                string stringValue = intrinValue.ToString();
                bool isFalseOp = false;
                if (ra < 50)
                {
                    isFalseOp = true;
                }
                if (Record.TestAnnotations == null)
                {
                    Record.TestAnnotations = new List<TestAnnotationDO>();
                }
                Record.TestAnnotations.Add(
                    _CreateTestAnnotation(intrinValue + "", stringValue , isFalseOp, (DateTimeOffset)RecordTime));
            }

            PanelDO panel = null;
            String deviceModelName = string.Empty;
            deviceModelName = Record.Device.DeviceModel.Name;
            // The panel follows the device model name. First throws if no panel with the fixed
            // name exists; any other model takes the first panel of its first cartridge type.
            if (deviceModelName.Equals("IVIS-Hem"))
            {
                panel = _DataAccessor.LoadQuery<PanelDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                    .Where(c =>
                        c.Name == "CBC").First<PanelDO>();
            }
            else if (deviceModelName.Equals("i-STAT300") || deviceModelName.Equals("i-STAT400"))
            {
                panel = _DataAccessor.LoadQuery<PanelDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                    .Where(c =>
                        c.Name == "EC8+").First<PanelDO>();
            }
            else
            {
                panel = Record.Device.DeviceModel.cartridgeTypes.First<CartridgeTypeDO>().Panels.First<PanelDO>();
            }

            Record.PanelName = panel.Name;
            Record.CartridgeType = panel.CartridgeType;
            // This first lot is used only for the expiry check below; the lot kept on the record
            // may be re-picked further down.
            Record.CartridgeLot = Record.CartridgeType.CartridgeLots.FirstOrDefault<CartridgeLotDO>();

            Record.SequenceNum = Guid.NewGuid();
            // Expired is the default and is cleared only when the lot exists, has an expiration
            // date and that date falls after the record's start time.
            Record.ReagentExpired = true;
            if (Record.CartridgeLot != null && Record.CartridgeLot.ExpirationDate != null)
            {
                DateTimeOffset rr = (DateTimeOffset)Record.CartridgeLot.ExpirationDate;
                DateTime endTime = rr.DateTime;
                if (DateTime.Compare(RecordTime, endTime) < 0)
                {
                    Record.ReagentExpired = false;
                }

            }
            if (Record.ReagentExpired == true)
            {
                if (Record.TestRecordFlags == null)
                {
                    Record.TestRecordFlags = new List<TestRecordFlagDO>();
                }
                Record.TestRecordFlags.Add(
                    _CreateTestRecordFlag("CARTRIDGEEXPIRED", (DateTimeOffset)RecordTime));
            }

            int drHour = random.Next(1, 11);
            int drMin = random.Next(1, 59);
            TimeSpan ts1 = new TimeSpan(drHour, drMin, 0);
            // Adds a random hour and minute offset, so end and create time fall after the start
            // time used for annotations and flags.
            RecordTime += ts1;
            Record.MeasureEndTime = (DateTimeOffset)RecordTime;
            Record.CreateTime = (DateTimeOffset)RecordTime; 

            // A random description from the pool with a random number appended straight onto the
            // text.
            Record.Description = desc[DrawRandom(0, desc.Count() - 1)] + DrawRandom(2, 2000);

            QCRecordDO qcRecord = new QCRecordDO();
            // Links both ways: the wrapper points to the test record, and the record lists the
            // wrapper in QCRecords.
            qcRecord.TestRecord = Record;
            if (Record.QCRecords == null)
            {
                Record.QCRecords = new List<QCRecordDO>();
            }
            Record.QCRecords.Add(qcRecord);
          
            IQueryable<QCFileDefDO> qcDefs = _DataAccessor.LoadQuery<QCFileDefDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(c => (c.DeviceModel != null) && (c.DeviceModel.Name == deviceModelName));

            // theDef stays null when no definition matches the model; otherwise it is replaced by
            // a random pick from the list.
            QCFileDefDO theDef = qcDefs.FirstOrDefault<QCFileDefDO>();
            if (qcDefs.Count<QCFileDefDO>() > 0)
            {
                List<QCFileDefDO> defList = qcDefs.ToList<QCFileDefDO>();
                int ir = DrawRandom(0, defList.Count<QCFileDefDO>() - 1);
                theDef = defList[ir];
            }
            qcRecord.QCFileDef = theDef;
            Record.CartridgeType = panel.CartridgeType;
            // Resets to the first lot and then, when more than one lot exists, picks one at
            // random. The expiry flag set above still reflects the first lot.
            Record.CartridgeLot = Record.CartridgeType.CartridgeLots.FirstOrDefault<CartridgeLotDO>();
            int lotCount = Record.CartridgeType.CartridgeLots.Count();
            if (lotCount > 1)
            {
                int ird = DrawRandom(0, lotCount - 1);
                List<CartridgeLotDO> lots = Record.CartridgeType.CartridgeLots.ToList<CartridgeLotDO>();
                Record.CartridgeLot = lots[ird];
            }

            Record.TestType = this.GetTestType(testTypeName);
            // Base class returns false, so records get measured and extra items. A subclass that
            // returns true gets only Failed set.
            if (this.GetFailedValue() == false)
            {
                ProcessSuccessRecord(Record, testTypeName, panel);
                Record.Failed = false;
            }
            else
            {
                Record.Failed = true;
            }

            // ResultStatus is "Failed" only if some flag's type is named "QC Flags", independent
            // of Record.Failed. No flags at all means "Passed".
            if (Record.TestRecordFlags != null && Record.TestRecordFlags.Count > 0)
            {
                bool wrongQC = Record.TestRecordFlags.Where(c => c.Flag.FlagType.Name == "QC Flags").FirstOrDefault() != null;
                if (wrongQC)
                {
                    qcRecord.ResultStatus = "Failed";
                }
                else
                {
                    qcRecord.ResultStatus = "Passed";
                }
            }
            else
            {
                qcRecord.ResultStatus = "Passed";
            }
            return qcRecord;
        }

        protected virtual bool GetFailedValue()
        {
            return false;
        }

        /// <summary>
        /// The EQC test for LiquidQCItemSim uses the name passed in, while the EQC test for the AMP
        /// items uses r.TestType.Name from GetTestType. Both match only if GetTestType keeps the
        /// name.
        /// </summary>
        protected virtual void ProcessSuccessRecord(TestRecordDO r, string testTypeName, PanelDO panel)
        {
            LiquidQCItemSim lqis = null;
            if (!testTypeName.Equals("EQC"))
            {
                lqis = new LiquidQCItemSim();
                lqis._DataAccessor = _DataAccessor;
                lqis.Panel = panel;
                lqis.FillItems4QCRecord(r);
            }
           
            if (r.ExtraItems == null)
            {
                r.ExtraItems = new List<ExtraItemDO>();
            }
            // Software and firmware items are added to every successful record, after any items
            // LiquidQCItemSim filled in.
            r.ExtraItems.Add(new ExtraItemDO()
            {
                Name = "Software",
                Value = "Ver 1.0"
            });
            r.ExtraItems.Add(new ExtraItemDO()
            {
                Name = "Firmware",
                Value = "Ver 1.0"
            });
            if (r.TestType.Name.Equals("EQC"))
            {
                r.ExtraItems.Add(new ExtraItemDO()
                {
                    Name = "AMP0P",
                    Value = "+24.35"
                });
                r.ExtraItems.Add(new ExtraItemDO()
                {
                    Name = "AMP0N",
                    Value = "-24.28"
                });
            }
        }
    }
}
