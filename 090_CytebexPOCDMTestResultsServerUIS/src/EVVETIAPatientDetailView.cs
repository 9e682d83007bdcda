/*
 * Builds the detail view for a patient test record as a set of DataElement rows, each tagged with
 * a display order and a group number taken from the patient/test, device or operator group.
 * GetTestTypeElements gathers a fixed set of rows first and then adds the alert rows, but only
 * those whose Visible flag is set. A record can carry an invalid-patient-ID flag or an
 * LIS-rejected flag, and its transfer status can be something other than LIS-sent or LIS-pending.
 * When both hold, the patient rows get HTML markup with fixed element ids, and the patient ID
 * becomes an editable text box with a search button. Every getter builds a fresh element from the
 * record each time it is read, and every setter discards what is assigned.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// Accepts any T, but all patient fields are read through _PatientRecordDDO, so the record
    /// passed in is expected to be a TestRecordDDO.
    /// </summary>
    public class EVVETIAPatientDetailView<T> : CommonRecordDetailView<T>
        where T : CommonTestRecordDDO
    {
        /// <summary>
        /// Typed view of the same object as _DDO. It is set only in the constructor and stays null
        /// when the record is not a TestRecordDDO, while every getter below dereferences it.
        /// </summary>
        TestRecordDDO _PatientRecordDDO;

        public EVVETIAPatientDetailView(T ddo)
        {
            _DDO = ddo;
            // The cast runs only after the type check passes, so the field is either null or the
            // same object as _DDO.
            if (_DDO is TestRecordDDO)
                _PatientRecordDDO = _DDO as TestRecordDDO;
        }

        #region A) Intialization

        #region  Group Properties

        #region A. Basic Info Table

        #endregion A. Basic Info Table

        #region  Group Methods

        /// <summary>
        /// Returns a new three-entry list on each read, in patient/test, device, operator order,
        /// matching GetGroupCount. Assignments are ignored.
        /// </summary>
        public override List<DataElement> GroupList { get { return new List<DataElement> { PatientTestGroup, DeviceGroup, OperatorGroup }; } set { } }
        public override int GetGroupCount() { return 3; }
        public override int GetQCCGroupCount() { return 1; }
        public override int GetExtraGroupCount() { return 3; }

        #endregion Methods - Group Methods

        #endregion Properties - Group Properties

        #endregion Initialization

        /// <summary>
        /// Returns the elements in list order. The nineteen fixed rows always come first, followed
        /// by the alert rows in the order checked below. A record with no visible alerts yields 19
        /// elements, and one with all four visible yields 23.
        /// </summary>
        protected override List<DataElement> GetTestTypeElements()
        {
            var list = new List<DataElement>
            {
                PatientID,
                PatientName,
                PatientDOB,
                Gender,
                SampleID,
                SpecimentType,
                TransferTime,
                LISStatus,
                LISMsg,
                CartridgeLot,
                CartridgeExpiredDate,
                OperatorDataInputType,
                ReagentLotScanned,
                ReagentValidated,
                PatientIDVerified,
                TestSubjectIDScanned,
                MeterTempInRange,
                StripLotTempRange,
                ConfigProfileName,
            };

            // Each alert getter builds a new element and runs _ProcessAlertItem. Reading it for
            // Visible and again for Add therefore creates two separate instances, and the added
            // one is the second, built from the same record.
            if (PatientIDAlert.Visible)
                list.Add(PatientIDAlert);

            if (RangeAlert.Visible)
                list.Add(RangeAlert);

            if (OutOfRangeAlert.Visible)
                list.Add(OutOfRangeAlert);

            if (LISRejected.Visible)
                list.Add(LISRejected);

            return list;
        }

        #region Get Properties

        /// <summary>
        /// Carries the plain ID as Value. Markup is filled only when _HasPIDEditAlert holds,
        /// turning the row into an input box that holds the current ID.
        /// </summary>
        protected DataElement PatientID
        {
            get
            {
                bool editPID = _HasPIDEditAlert();
                var dataElement = new DataElement
                {
                    Key = "patientID",
                    Label = FilterLabelConstant.PatientID_Label,
                    Value = _PatientRecordDDO.PatientID,
                    DisplayOrder = 2,
                    GroupNum = PatientTestGroup.DisplayOrder
                };

                if (editPID)
                {
                    string style = string.Empty;
                    // FirstOrDefault takes the first matching flag only, so with duplicate flag
                    // names only that first flag's Acknowledged value counts.
                    var item = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == "INVALID_PATIENTID").FirstOrDefault();
                    var ls = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == TestRecordConstants.FlagName_LISRejected).FirstOrDefault();
                    // Red bold styling needs an unacknowledged flag. For example, an acknowledged
                    // LIS-rejected flag with no invalid-ID flag still makes the box editable
                    // through _HasPIDEditAlert, but leaves it unstyled.
                    if ((ls != null && ls.Acknowledged == false) ||
                        (item != null && item.Acknowledged == false))
                        style = "color: red; font-weight: bold;";

                    // The ID is HTML-encoded before it goes into the value attribute, so quotes or
                    // angle brackets in it cannot break the markup. maxlength limits typed input
                    // to 15 characters, and the ids patientID and buttonSelection4PatientID are
                    // fixed strings.
                    dataElement.Markup = string.Format("<input type='text' value='{0}' class='textbox' id='patientID' maxlength='15' style='{1}'>" +
                                                                "<div class='floatLeft'><a href='#' name='buttonSelection4PatientID' id='buttonSelection4PatientID'><img src='images/dmicons/search.png' title='View' class='floatLeft'></a></div>",
                                                             WebUtility.HtmlEncode(_PatientRecordDDO.PatientID), style);
                }

                return dataElement;
            }
            set { }
        }

        protected DataElement PatientName
        {
            get
            {
                // Same edit condition as PatientID. In edit mode the already-substituted Value is
                // encoded into a div with id patientFullName; otherwise Markup stays unset.
                bool editPID = _HasPIDEditAlert();
                var dataElement = new DataElement
                {
                    Key = "patientFullName",
                    Label = FilterLabelConstant.PatientName_Label,
                    Value = TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.PatientName),
                    DisplayOrder = 3,
                    GroupNum = PatientTestGroup.DisplayOrder
                };

                if (editPID)
                    dataElement.Markup = string.Format("<div id='patientFullName'>{0}</div>", WebUtility.HtmlEncode(dataElement.Value));

                return dataElement;
            }
            set { }
        }

        protected DataElement PatientDOB
        {
            get
            {
                bool editPID = _HasPIDEditAlert();
                // A null DOB shows as "-", otherwise as a date string. That same text is what goes
                // into the patientDOB markup in edit mode.
                var dataElement = new DataElement
                {
                    Label = FilterLabelConstant.PatientDOB_Label,
                    Value = (_PatientRecordDDO.PatientDOB == null) ? "-" : _PatientRecordDDO.PatientDOB.ConvertToDateString(),
                    ValueType = "Date",
                    DisplayOrder = 4,
                    GroupNum = PatientTestGroup.DisplayOrder
                };

                if (editPID)
                    dataElement.Markup = string.Format("<div id='patientDOB'>{0}</div>", WebUtility.HtmlEncode(dataElement.Value));

                return dataElement;
            }
            set { }
        }

        protected DataElement Gender
        {
            get
            {
                // Follows the same pattern as PatientName, using the div id patientGender.
                bool editPID = _HasPIDEditAlert();
                var dataElement = new DataElement
                {
                    Label = FilterLabelConstant.PatientGender_Label,
                    Value = TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.PatientGender),
                    DisplayOrder = 5,
                    GroupNum = PatientTestGroup.DisplayOrder
                };

                if (editPID)
                    dataElement.Markup = string.Format("<div id='patientGender'>{0}</div>", WebUtility.HtmlEncode(dataElement.Value));

                return dataElement;
            }
            set { }
        }

        protected DataElement SpecimentType
        {
            get
            {
                // Takes display order 6 and sample ID takes 7, both in the patient/test group,
                // although the list in GetTestTypeElements adds SampleID first.
                return new DataElement
                {
                    Label = FilterLabelConstant.SpecimentType_label,
                    Value = TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.SampleType),
                    DisplayOrder = 6,
                    GroupNum = PatientTestGroup.DisplayOrder
                };
            }
            set { }
        }

        protected DataElement SampleID
        {
            get
            {
                return new DataElement
                {
                    Label = FilterLabelConstant.SampleID_Label,
                    Value = TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.SampleID),
                    DisplayOrder = 7,
                    GroupNum = PatientTestGroup.DisplayOrder
                };
            }
            set { }
        }

        protected DataElement LISStatus
        {
            get
            {
                // Shows the transfer status through its runtime label rather than the raw value.
                var dataElement = new DataElement
                {
                    Label = FilterLabelConstant.LISStatus_Label,
                    Value = LabelMgr.GetRuntimeLabel(_PatientRecordDDO.TransferStatus),
                    DisplayOrder = 6,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                // Unlike the patient rows, this markup is set on every read, regardless of the
                // edit condition, with the label text encoded into the sendtolistatus div.
                dataElement.Markup = string.Format("<div id='sendtolistatus'>{0}</div>", WebUtility.HtmlEncode(dataElement.Value));
                return dataElement;
            }
            set { }
        }

        protected DataElement LISMsg
        {
            get
            {
                // A null or empty message falls back to "-", and the same string is used for both
                // Value and the encoded textLISMessage markup.
                string value = string.IsNullOrEmpty(_PatientRecordDDO.TransferMsg) ? "-" : _PatientRecordDDO.TransferMsg;

                var dataElement = new DataElement
                {
                    Label = FilterLabelConstant.LISMsg_Label,
                    Value = value,
                    DisplayOrder = 8,
                    Type = "text",
                    GroupNum = DeviceGroup.DisplayOrder,
                    Style = string.Empty,
                    Markup = string.Format("<div class='textLISMessage'>{0}</div>", WebUtility.HtmlEncode(value))
                };

                return dataElement;
            }
            set { }
        }

        protected DataElement TransferTime
        {
            get
            {
                // Shows the transfer time as a date-time string in the device group, at display
                // order 7.
                return new DataElement
                {
                    Label = FilterLabelConstant.TransferTime_Label,
                    ValueType = "DateTime",
                    Value = _PatientRecordDDO.TransferTime.ConvertToDateTimeString(),
                    DisplayOrder = 7,
                    GroupNum = DeviceGroup.DisplayOrder
                };
            }
            set { }
        }

        protected DataElement PatientIDAlert
        {
            get
            {
                // The ID and the flag name passed to _ProcessAlertItem are the same
                // INVALID_PATIENTID string that PatientID and _HasPIDEditAlert search for.
                var dataElement = new DataElement
                {
                    ID = "INVALID_PATIENTID",
                    Label = TestRecordConstants.TestStatus_InvalidPatient,
                    DisplayOrder = 8,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                _ProcessAlertItem(dataElement, "INVALID_PATIENTID");

                return dataElement;
            }
            set { }
        }

        protected DataElement OutOfRangeAlert
        {
            get
            {
                // Uses the "OutOfRange" flag name as both the element ID and the lookup key for
                // _ProcessAlertItem.
                var dataElement = new DataElement
                {
                    ID = "OutOfRange",
                    Label = TestRecordConstants.TestStatus_OutOfRange,
                    DisplayOrder = 7,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                _ProcessAlertItem(dataElement, "OutOfRange");

                return dataElement;
            }
            set { }
        }

        protected DataElement LISRejected
        {
            get
            {
                // Keyed by the LIS-rejected flag name constant, the same one that drives the red
                // style and the edit condition.
                var dataElement = new DataElement
                {
                    ID = TestRecordConstants.FlagName_LISRejected,
                    Label = TestRecordConstants.TestTransferStatus_LISRejectedLabel,
                    DisplayOrder = 8,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                _ProcessAlertItem(dataElement, TestRecordConstants.FlagName_LISRejected);

                return dataElement;
            }
            set { }
        }

        /// <summary>
        /// Decides whether the patient rows switch to edit markup. It searches the record flags
        /// twice, once per flag name, taking the first match of each.
        /// </summary>
        protected bool _HasPIDEditAlert()
        {
            var flag = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == "INVALID_PATIENTID").FirstOrDefault();
            var ls = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == TestRecordConstants.FlagName_LISRejected).FirstOrDefault();

            // Returns true only when at least one of the two flags exists, acknowledged or not,
            // and the transfer status is neither LIS-sent nor LIS-pending. For example, an
            // LIS-rejected flag with a pending status gives false, so the patient rows keep plain
            // values.
            if ((ls != null || flag != null) && (_PatientRecordDDO.TransferStatus != TestRecordConstants.TestTransferStatus_LISSent && _PatientRecordDDO.TransferStatus != TestRecordConstants.TestTransferStatus_LISPending))
                return true;

            return false;
        }

        protected DataElement RangeAlert
        {
            get
            {
                // Unlike the other alerts, this element is given no ID. It is processed against
                // the OutOfCriticalRange flag name and carries the same label as OutOfRangeAlert.
                var dataElement = new DataElement
                {
                    Label = TestRecordConstants.TestStatus_OutOfRange,
                    DisplayOrder = 9,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                _ProcessAlertItem(dataElement, "OutOfCriticalRange");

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
                    Value = LabelMgr.GetRuntimeLabel(_PatientRecordDDO.OperatorDataInputType),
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
                    Value = _PatientRecordDDO.ReagentScanned ? CommonLabelConstants.Yes : CommonLabelConstants.No,
                    DisplayOrder = 7,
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
                    Value = _PatientRecordDDO.ReagentValidated == 1 ? CommonLabelConstants.Yes : CommonLabelConstants.No,
                    DisplayOrder = 7,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                return dataElement;
            }
            set { }
        }

        protected DataElement PatientIDVerified
        {
            get
            {
                var dataElement = new DataElement()
                {
                    Label = TestRecordLabelConstants.PatientIDVerified,
                    Value = _PatientRecordDDO.PatientIDVerified == 1 ? CommonLabelConstants.Yes : CommonLabelConstants.No,
                    DisplayOrder = 8,
                    GroupNum = PatientTestGroup.DisplayOrder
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
                    Label = TestRecordLabelConstants.PatientIDScanned,
                    Value = _PatientRecordDDO.TestSubjectIDScanned ? CommonLabelConstants.Yes : CommonLabelConstants.No,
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
                    Value = _PatientRecordDDO.MeterTempInRange ? TestRecordLabelConstants.InRange : TestRecordLabelConstants.OutsideRange,
                    DisplayOrder = 7,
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
                    Value = _PatientRecordDDO.StripTempInRange ? TestRecordLabelConstants.InRange : TestRecordLabelConstants.OutsideRange,
                    DisplayOrder = 7,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                return dataElement;
            }
            set { }
        }

        protected DataElement ConfigProfileName
        {
            get
            {
                var dataElement = new DataElement()
                {
                    Label = TestRecordLabelConstants.ProfileName,
                    Value = _PatientRecordDDO.ConfigProfileName,
                    DisplayOrder = 7,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                return dataElement;
            }
            set { }
        }

        #endregion Get Properties
    }
}
