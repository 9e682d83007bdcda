/*
 * Builds the detail view for a patient test record. Each property getter creates a new DataElement
 * from the record's patient, transfer and flag fields, giving it a display order and the group
 * number of either the patient-test group or the device group. GetTestTypeElements collects the
 * fixed fields first and then adds any alert elements that end up visible after _ProcessAlertItem
 * has run on them. _HasPIDEditAlert decides whether the patient fields get HTML markup: an
 * editable ID box with a search link, and div wrappers around name, birth date, gender and age.
 * The constructor stores the DDO and, when it is a TestRecordDDO, a typed reference that every
 * patient getter reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class PiccoloPatientDetailView<T> : CommonRecordDetailView<T> where T:CommonTestRecordDDO
    {
        /// <summary>
        /// Typed reference to the constructor's DDO. It stays null when T is not a TestRecordDDO,
        /// and the patient getters dereference it without a check, so this view needs a
        /// TestRecordDDO.
        /// </summary>
        TestRecordDDO _PatientRecordDDO = null;
        public PiccoloPatientDetailView(T ddo)
        {
            _DDO = ddo;
            if (_DDO is TestRecordDDO)
            {
                _PatientRecordDDO = _DDO as TestRecordDDO;
            }
        }
        #region override methods
        /// <summary>
        /// Three groups in this order, which matches the 3 returned by GetGroupCount. The getter
        /// builds a new list on every call, and the setter discards what it is given.
        /// </summary>
        public override List<DataElement> GroupList
        {
            get
            {
                return new List<DataElement>
                {
                    PatientTestGroup,
                    DeviceGroup,
                    OperatorGroup
                };
            }
            set
            {

            }
        }

        public override int GetGroupCount()
        {
            return 3;
        }

        /// <summary>
        /// Fixed counts for this view; nothing here derives them from the record.
        /// </summary>
        public override int GetQCCGroupCount()
        {
            return 1;
        }

        public override int GetExtraGroupCount()
        {
            return 3;
        }

        /// <summary>
        /// The eleven fixed fields always come first, in this order. Each property access builds a
        /// new element, so the element whose Visible is tested and the element that gets added are
        /// two separate instances built from the same record.
        /// </summary>
        protected override List<DataElement> GetTestTypeElements()
        {
             var testTypeElements = new List<DataElement>
            {
                PatientID,
                PatientName,
                PatientDOB,
                Gender,
                Age,
                SpecimentType,
                TransferTime,
                LISStatus,
                LISMsg,
                CartridgeLot,
                CartridgeExpiredDate
            };
             // Visible is read after the getter has passed the element through _ProcessAlertItem.
             // Alerts are added in this order: patient ID, critical range, out of range, LIS
             // rejected.
             if (PatientIDAlert.Visible)
             {
                 testTypeElements.Add(PatientIDAlert);
             }
             if (RangeAlert.Visible)
             {
                 testTypeElements.Add(RangeAlert);
             }
             if (OutOfRangeAlert.Visible)
             {
                 testTypeElements.Add(OutOfRangeAlert);
             }
             if (LISRejected.Visible)
             {
                 testTypeElements.Add(LISRejected);
             }
             return testTypeElements;
        }


        protected DataElement PatientID
        {
            get
            {
                var hasAlert = _HasPIDEditAlert();
                DataElement result = new DataElement
                {
                    Key = "patientID",
                    Label = FilterLabelConstant.PatientID_Label,
                    Value = _PatientRecordDDO.PatientID,
                    DisplayOrder = 2,
                    GroupNum=PatientTestGroup.DisplayOrder                    
                };
                // With an edit alert, the plain value is replaced by a text input (maxlength 15)
                // holding the HTML-encoded ID, followed by a search link with id
                // buttonSelection4PatientID.
                if (hasAlert)
                {
                    string style = string.Empty;
                    // Only the first flag with each name is used; any later duplicates are
                    // ignored.
                    TestRecordFlagDDO noneControlFlag = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == "INVALID_PATIENTID")
                                                                  .FirstOrDefault();
                    TestRecordFlagDDO isLISRejectedFlag = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == TestRecordConstants.FlagName_LISRejected)
                                                                  .FirstOrDefault();

                    // Red bold styling applies only while either flag is still unacknowledged.
                    // _HasPIDEditAlert also counts acknowledged flags, so a record with an
                    // acknowledged INVALID_PATIENTID flag and a status that is neither LIS sent
                    // nor pending still gets the input box, with an empty style.
                    if ((isLISRejectedFlag != null && isLISRejectedFlag.Acknowledged == false) ||
                        (noneControlFlag != null && noneControlFlag.Acknowledged == false))
                        style = @"color: red; font-weight: bold;";

                    result.Markup = "<input type='text' value='" + WebUtility.HtmlEncode(_PatientRecordDDO.PatientID) +
                                    "' class='textbox' id='patientID' maxlength='15' style='" + style + "'>" +
                                    "<div class='floatLeft'>" +
                                    "<a href='#' name='buttonSelection4PatientID' id='buttonSelection4PatientID'>" +
                                    "<img src='images/dmicons/search.png' title='" + CommonLabelConstants.View + "' class='floatLeft'>" +
                                    "</a>" +
                                    "</div>";
                }
                return result;
            }
            set
            {
            }
        }

        protected DataElement PatientName
        {
            get
            {
                var hasAlert = _HasPIDEditAlert();
                DataElement result = new DataElement
                {
                    Key = "patientFullName",
                    Label = FilterLabelConstant.PatientName_Label,
                    Value = TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.PatientName),
                    DisplayOrder = 3,
                    GroupNum = PatientTestGroup.DisplayOrder
                };
                if (hasAlert)
                {
                    // Name, DOB, gender and age each wrap their HTML-encoded display value in a
                    // div with its own id when an edit alert is present.
                    result.Markup = "<div id='patientFullName'>" + WebUtility.HtmlEncode(Convert.ToString(result.Value)) + "</div>";
                }
                return result;
            }
            set
            {
            }
        }

        public override DataElement CartridgeType
        {
            get
            {
                // Exact, case-sensitive model names "Pegasus" and "Gemini" get the reagent label;
                // every other model gets the cartridge label. In both cases the value is the panel
                // name.
                return new DataElement
                {
                    Label = (_DDO.DeviceModelName == "Pegasus" || _DDO.DeviceModelName == "Gemini") ? TestRecordLabelConstants.ReagentType : TestRecordLabelConstants.CartridgeType,
                    Value = _PatientRecordDDO.PanelName,
                    DisplayOrder = 3,
                    GroupNum = DeviceGroup.DisplayOrder
                };
            }
            set
            {
            }
        }

        protected DataElement PatientDOB
        {
            get
            {
                var hasAlert = _HasPIDEditAlert();
                DataElement result = new DataElement
                {
                    Label = FilterLabelConstant.PatientDOB_Label,
                    Value = !_PatientRecordDDO.PatientDOB.HasValue ? "-" : DateUtilities.ConvertToDateString(_PatientRecordDDO.PatientDOB),
                    ValueType = "Date",
                    DisplayOrder = 4,
                    GroupNum = PatientTestGroup.DisplayOrder
                };
                if (hasAlert)
                {
                    result.Markup = "<div id='patientDOB'>" + WebUtility.HtmlEncode(Convert.ToString(result.Value)) + "</div>";
                }
                return result;
            }
            set
            {
            }
        }

        protected DataElement Gender
        {
            get
            {

                var hasAlert = _HasPIDEditAlert();
                DataElement result = new DataElement
                {
                    Label = FilterLabelConstant.PatientGender_Label,
                    Value = TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.PatientGender),
                    DisplayOrder = 5,
                    GroupNum = PatientTestGroup.DisplayOrder
                };
                if (hasAlert)
                {
                    result.Markup = "<div id='patientGender'>" + WebUtility.HtmlEncode(Convert.ToString(result.Value)) + "</div>";
                }
                return result;
            }
            set
            {
            }
        }

        protected DataElement Age
        {
            get
            {
                var hasAlert = _HasPIDEditAlert();
                DataElement result = new DataElement
                {
                    Label = FilterLabelConstant.PatientAge_Label,
                    Value = TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.Age + " " + _PatientRecordDDO.AgeUnit),
                    DisplayOrder = 6,
                    GroupNum = PatientTestGroup.DisplayOrder
                };
                if (hasAlert)
                {
                    result.Markup = "<div id='patientAge'>" + WebUtility.HtmlEncode(Convert.ToString(result.Value)) + "</div>";
                }
                return result;
            }
            set
            {
            }
        }

        protected DataElement SpecimentType
        {
            get
            {
                return new DataElement
                {
                    Label = FilterLabelConstant.SpecimentType_label,
                    Value = TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.SampleType),
                    DisplayOrder = 7,
                    GroupNum = PatientTestGroup.DisplayOrder
                };
            }
            set
            {
            }
        }

        protected DataElement LISStatus
        {
            get
            {
                DataElement result = new DataElement
                {
                    Label = FilterLabelConstant.LISStatus_Label,
                    Value = LabelMgr.GetRuntimeLabel(_PatientRecordDDO.TransferStatus),
                    DisplayOrder = 6,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                // The markup shows the runtime label for the transfer status inside a div with id
                // sendtolistatus.
                result.Markup = "<div id='sendtolistatus'>" + result.Value  + "</div>";
                return result;
            }
            set
            {

            }
        }

        protected DataElement LISMsg
        {
            get
            {
                // A null or empty transfer message shows as "-", and the same text is HTML-encoded
                // into the markup.
                string completeValue = string.IsNullOrEmpty(_PatientRecordDDO.TransferMsg) ? "-" : _PatientRecordDDO.TransferMsg;
                var Element = new DataElement
                {
                    Label = FilterLabelConstant.LISMsg_Label,
                    Value = completeValue,
                    DisplayOrder = 8,
                    Type = "text",
                    GroupNum = DeviceGroup.DisplayOrder,
                    Style = string.Empty,
                    Markup = "<div class='textLISMessage'>" + WebUtility.HtmlEncode(completeValue) + "</div>"
                };
                return Element;
            }
            set
            {
            }
        }

        protected DataElement TransferTime
        {
            get
            {
                DataElement result = new DataElement
                {
                    Label = FilterLabelConstant.TransferTime_Label,
                    ValueType = "DateTime",
                    Value = DateUtilities.ConvertToDateTimeString(_PatientRecordDDO.TransferTime),
                    DisplayOrder = 7,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                return result;
            }
            set
            {
            }
        }

        protected DataElement PatientIDAlert
        {
            get
            {
                var dataElement = new DataElement
                               {
                                   ID = "INVALID_PATIENTID",
                                   Label = TestRecordConstants.TestStatus_InvalidPatient,
                                   DisplayOrder = 8,
                                   GroupNum = DeviceGroup.DisplayOrder
                               };
              // The element and the flag name are handed to _ProcessAlertItem, which determines
              // the Visible value that GetTestTypeElements checks.
              _ProcessAlertItem(dataElement, "INVALID_PATIENTID");
                return dataElement;
            }
            set
            {
            }
        }

        protected DataElement OutOfRangeAlert
        {
            get
            {
                var dataElement = new DataElement
                {
                    ID = "OutOfRange",
                    Label = TestRecordConstants.TestStatus_OutOfRange,
                    DisplayOrder = 8,
                    GroupNum = DeviceGroup.DisplayOrder
                };
                _ProcessAlertItem(dataElement, "OutOfRange");
                return dataElement;
            }
            set
            {
            }
        }

        protected DataElement LISRejected
        {
            get
            {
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
            set
            {
            }
        }

        /// <summary>
        /// True only when the record has an INVALID_PATIENTID flag or an LIS-rejected flag,
        /// acknowledged or not, and the transfer status is neither LIS sent nor LIS pending. For
        /// example, an LIS-rejected flag with status LIS sent gives false, so the patient fields
        /// stay plain; a record with neither flag always gives false.
        /// </summary>
        protected bool _HasPIDEditAlert()
        {
            var noneControlFlag = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == "INVALID_PATIENTID")
                                                           .FirstOrDefault();
            var isLISRejectedFlag = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == TestRecordConstants.FlagName_LISRejected)
                                                          .FirstOrDefault();
            if (isLISRejectedFlag != null || noneControlFlag != null)
            {
                if (_PatientRecordDDO.TransferStatus != TestRecordConstants.TestTransferStatus_LISSent &&
                    _PatientRecordDDO.TransferStatus != TestRecordConstants.TestTransferStatus_LISPending)
                    return true;
            }
            return false;
        }

        protected DataElement RangeAlert
        {
            get
            {
                // Unlike the other alerts, no ID is set here. The element is processed against the
                // flag name "OutOfCriticalRange" while carrying the out-of-range status label.
                var dataElement = new DataElement
                {
                    Label = TestRecordConstants.TestStatus_OutOfRange,
                    DisplayOrder = 9,
                    GroupNum = DeviceGroup.DisplayOrder
                };
                _ProcessAlertItem(dataElement, "OutOfCriticalRange");
                return dataElement;
            }
            set
            {
            }
        }
        #endregion
    }
}
