/*
 * Builds the detail view for a patient test record as a list of label/value elements, some
 * carrying HTML markup, arranged into patient, device and operator groups. Each element property
 * builds a fresh DataElement from the patient record on every read, so repeated reads give
 * separate objects. GetTestTypeElements gathers the fixed patient and transfer fields, then
 * appends only those alert elements that report Visible. Editing markup for the patient identity
 * fields appears only when _HasPIDEditAlert finds an invalid-patient or LIS-rejected flag on a
 * record whose transfer is neither sent nor pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TestResultsServerUIService
{

    public class iSTAT1PatientDetailView<T> : CommonRecordDetailView<T> where T : CommonTestRecordDDO
    {

        /// <summary>
        /// Typed view of _DDO, assigned only when the record is a TestRecordDDO and null otherwise;
        /// every patient getter reads it directly, so this view expects a TestRecordDDO.
        /// </summary>
        private TestRecordDDO _PatientRecordDDO;


        public iSTAT1PatientDetailView(T ddo)
        {
            _DDO = ddo;
            if (_DDO is TestRecordDDO)
            {
                _PatientRecordDDO = _DDO as TestRecordDDO;
            }
        }

        /// <summary>
        /// A new list is built on each read, in the order patient, device, operator; anything
        /// assigned through the setter is discarded.
        /// </summary>
        public override List<DataElement> GroupList
        {
            get
            {
                //PAT-8798 changed target order,changed order of device and operator group
                return new List<DataElement>() { PatientTestGroup, DeviceGroup, OperatorGroup };
            }
            set
            {
                //do nothing
            }
        }

        public override int GetGroupCount()
        {
            return 3; //there are three groups
        }

        public override int GetQCCGroupCount()
        {
            return 1; //there is one group
        }

        public override int GetExtraGroupCount()
        {
            //PAT-2694, additional details partial view is replaced with test type details partial with head group only
            return 3;
        }

        protected override List<DataElement> GetTestTypeElements()
        {
            // These 13 elements are always present. List order is not DisplayOrder order: SampleID
            // (8) comes before SpecimentType (7), and several elements share DisplayOrder 8 within
            // the device group.
            var testTypeElements = new List<DataElement>() { PatientID, PatientName, PatientDOB, Gender, Sex, SampleID, SpecimentType, TransferTime, LISStatus, LISMsg, CartridgeLot, CartridgeExpiredDate, OrderNumber };

            //IQCR-37, IQCR-2731
            if (PatientIDAlert.Visible)
            {
                // Each alert getter builds and processes a new element, so Visible is checked on
                // one instance and a second, separately built instance is the one added to the
                // list.
                testTypeElements.Add(PatientIDAlert);
            }
            if (OutOfCriticalRangeAlert.Visible)
            {
                testTypeElements.Add(OutOfCriticalRangeAlert);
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
                // _HasPIDEditAlert runs again in each patient getter, so PatientID, PatientName,
                // PatientDOB and Gender each scan the flags on their own.
                bool IsPIDEditable = _HasPIDEditAlert();

                DataElement de = new DataElement
                {
                    Key = "patientID",
                    Label = FilterLabelConstant.PatientID_Label,
                    Value = _PatientRecordDDO.PatientID,
                    DisplayOrder = 2,
                    GroupNum = PatientTestGroup.DisplayOrder
                };

                // Markup stays unset unless the edit condition holds; otherwise the element
                // carries only its Value.
                if (IsPIDEditable)
                {
                    //PIDDE-287: Since Invalid PatientID alert has LockedOut severity -pid textbox displayed in red
                    string markupStyleOverride = string.Empty;
                    // FirstOrDefault keeps only the first flag with each name, so if a flag name
                    // appears more than once, only the first one's Acknowledged state decides the
                    // colour.
                    var invalidPatientIdFlag = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == "INVALID_PATIENTID").FirstOrDefault();
                    var lisRejectedFlag = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == TestRecordConstants.FlagName_LISRejected).FirstOrDefault();
                    // Red bold text needs an unacknowledged flag, while editability only needs the
                    // flag to exist. For example, an acknowledged INVALID_PATIENTID flag on a
                    // record whose status is neither sent nor pending gives an editable box with
                    // an empty style.
                    if ((lisRejectedFlag != null && lisRejectedFlag.Acknowledged == false) || (invalidPatientIdFlag != null && invalidPatientIdFlag.Acknowledged == false))
                    {
                        markupStyleOverride = "color: red; font-weight: bold;";
                    }

                    // The patient ID is HTML-encoded so quotes in it cannot end the value
                    // attribute early. The box accepts at most 15 characters, and the search link
                    // beside it has a fixed id.
                    de.Markup = "<input type='text' value='" + WebUtility.HtmlEncode(_PatientRecordDDO.PatientID) + "' class='textbox' id='patientID' maxlength='15' style='" + markupStyleOverride + "'>" +
                        "<div class='floatLeft'><a href='#' name='buttonSelection4PatientID' id='buttonSelection4PatientID'><img src='images/dmicons/search.png' title='" + CommonLabelConstants.View + "' class='floatLeft'></a></div>";
                }

                return de;
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement PatientName
        {
            get
            {
                bool IsPIDEditable = _HasPIDEditAlert();

                DataElement de = new DataElement
                {
                    Key = "patientFullName",
                    Label = FilterLabelConstant.PatientName_Label,
                    Value = TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.PatientName),
                    DisplayOrder = 3,
                    GroupNum = PatientTestGroup.DisplayOrder
                };

                if (IsPIDEditable)
                {
                    // Encodes the already-dashed value, so a null or empty name appears as "-"
                    // inside the div.
                    de.Markup = "<div id='patientFullName'>" + WebUtility.HtmlEncode(de.Value) + "</div>";
                }

                return de;
            }
            set
            {
                //do nothing
            }
        }

        public override DataElement CartridgeType
        {
            get
            {
                // The label switches to the reagent wording only for the two listed device model
                // names; any other model, including null, gets the cartridge label. Value is the
                // panel name from the patient record.
                return new DataElement
                {
                    Label = _DDO.DeviceModelName == "Pegasus" || _DDO.DeviceModelName == "Gemini" ? TestRecordLabelConstants.ReagentType : TestRecordLabelConstants.CartridgeType,
                    Value = _PatientRecordDDO.PanelName,
                    DisplayOrder = 3,
                    GroupNum = DeviceGroup.DisplayOrder
                };
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement PatientDOB
        {
            get
            {
                bool IsPIDEditable = _HasPIDEditAlert();

                // A missing date of birth is shown as "-" and is never passed to the date
                // conversion.
                DataElement de = new DataElement
                {
                    Label = FilterLabelConstant.PatientDOB_Label,
                    Value = !(_PatientRecordDDO.PatientDOB.HasValue) ? "-" : DateUtilities.ConvertToDateString(_PatientRecordDDO.PatientDOB),
                    ValueType = "Date",
                    DisplayOrder = 4,
                    GroupNum = PatientTestGroup.DisplayOrder
                };

                if (IsPIDEditable)
                {
                    de.Markup = "<div id='patientDOB'>" + de.Value + "</div>";
                }

                return de;
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement Gender
        {
            get
            {
                bool IsPIDEditable = _HasPIDEditAlert();

                // Gender and Sex both use the same display conversion with "-" as the fallback,
                // but only Gender gets an id'd div when the record is editable.
                DataElement de = new DataElement
                {
                    Label = FilterLabelConstant.PatientGender_Label,
                    Value = CommonLabelConstants.OutputGenderDisplay(_PatientRecordDDO.PatientGender, "-"),
                    DisplayOrder = 5,
                    GroupNum = PatientTestGroup.DisplayOrder
                };

                if (IsPIDEditable)
                {
                    de.Markup = "<div id='patientGender'>" + de.Value + "</div>";
                }

                return de;
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement Sex
        {
            get
            {
                // Sex never gets markup, whatever the edit state.
                DataElement de = new DataElement
                {
                    Label = TestRecordLabelConstants.BiologicalSex,
                    Value = CommonLabelConstants.OutputGenderDisplay(_PatientRecordDDO.PatientSex, "-"),
                    DisplayOrder = 6,
                    GroupNum = PatientTestGroup.DisplayOrder
                };
                return de;
            }
            set
            {
                //do nothing
            }
        }

        //Note: SpecimenType -> SpecimentType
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
                //do nothing
            }
        }

        protected DataElement SampleID
        {
            get
            {
                return new DataElement
                {
                    Label = FilterLabelConstant.SampleID_Label,
                    Value = TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.SampleID),
                    DisplayOrder = 8,
                    GroupNum = PatientTestGroup.DisplayOrder
                };

            }
            set
            {
                //do nothing
            }
        }

        protected DataElement OrderNumber
        {
            get
            {
                // The markup is rebuilt on every read. The text box is rendered disabled, with a
                // 50-character limit, next to an edit button. The order number is dashed before it
                // is encoded, so a missing number reads "-".
                var orderNumInnerMarkup = "<div id='OrderNumWrapper'>" +           //OrderNumber markup wrapper
                                            "<input type='text' value='" + WebUtility.HtmlEncode(TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.OrderNumber)) +
                                            "' class='textbox' id='txtOrderNum' maxlength='50' disabled />" +
                                            "<div class='floatLeft' id='OrderNumBtnContainer'>" +
                                            "<a href='#' class='editbutton floatLeft' id='btnEditOrderNum'>" +
                                            "<img src = 'images/dmicons/edit-pencil.png' title='" + CommonLabelConstants.Edit + "'></a></div>" +
                                          "</div>";  //end of OrderNum markup wrapper

                // No Value is set; only Markup carries the order number.
                DataElement OrderNumber = new DataElement
                {
                    Key = "OrderNum",
                    Label = TestRecordLabelConstants.OrderNoAccessionNo,
                    Markup = orderNumInnerMarkup,
                    DisplayOrder = 9,
                    GroupNum = PatientTestGroup.DisplayOrder
                };
                return OrderNumber;
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement LISStatus
        {
            get
            {
                // Value is the runtime label looked up from the transfer status code, and the
                // markup always wraps it in a div with a fixed id.
                DataElement de = new DataElement
                {
                    Label = FilterLabelConstant.LISStatus_Label,
                    Value = LabelMgr.GetRuntimeLabel(_PatientRecordDDO.TransferStatus),
                    DisplayOrder = 6,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                de.Markup = "<div id='sendtolistatus'>" + de.Value + "</div>";

                return de;
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement LISMsg
        {
            get
            {
                // A null or empty message becomes "-" before both Value and the encoded markup use
                // it, so the two always show the same text.
                var transferMsg = string.IsNullOrEmpty(_PatientRecordDDO.TransferMsg) ? "-" : _PatientRecordDDO.TransferMsg;
                DataElement de = new DataElement
                {
                    Label = FilterLabelConstant.LISMsg_Label,
                    Value = transferMsg,
                    DisplayOrder = 8,
                    Type = "text",
                    GroupNum = DeviceGroup.DisplayOrder,
                    Style = string.Empty,
                    Markup="<div class='textLISMessage'>"+WebUtility.HtmlEncode(transferMsg)+"</div>"
                };
                return de;
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement TransferTime
        {
            get
            {
                return new DataElement { Label = FilterLabelConstant.TransferTime_Label, ValueType = "DateTime", Value = DateUtilities.ConvertToDateTimeString(_PatientRecordDDO.TransferTime), DisplayOrder = 7, GroupNum = DeviceGroup.DisplayOrder };
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement PatientIDAlert
        {
            get
            {
                // The ID and the flag name passed to _ProcessAlertItem are the same string.
                // GetTestTypeElements adds this element only when it comes back Visible.
                var de = new DataElement() { ID = "INVALID_PATIENTID", Label = TestRecordConstants.TestStatus_InvalidPatient, DisplayOrder = 8, GroupNum = DeviceGroup.DisplayOrder };
                _ProcessAlertItem(de, "INVALID_PATIENTID");
                return de;
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement OutOfRangeAlert
        {
            get
            {
                var de = new DataElement() { ID = "OutOfRange", Label = TestRecordConstants.TestStatus_OutOfRange, DisplayOrder = 8, GroupNum = DeviceGroup.DisplayOrder };
                _ProcessAlertItem(de, "OutOfRange");
                return de;
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement LISRejected
        {
            get
            {
                // Uses the same LIS-rejected flag name constant that _HasPIDEditAlert and the
                // PatientID styling check.
                var de = new DataElement()
                {
                    ID = TestRecordConstants.FlagName_LISRejected,
                    Label = TestRecordConstants.TestTransferStatus_LISRejectedLabel,
                    DisplayOrder = 8,
                    GroupNum = DeviceGroup.DisplayOrder
                };
                _ProcessAlertItem(de, TestRecordConstants.FlagName_LISRejected);
                return de;
            }
            set
            {
                //do nothing
            }

        }

        //returns true when PatientID editable from an invalid patient or LIS rejected test
        protected bool _HasPIDEditAlert()
        {
            // Only the presence of a flag counts here; Acknowledged is ignored, so an acknowledged
            // flag still makes the fields editable.
            var hasInvPatient = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == "INVALID_PATIENTID").FirstOrDefault();
            var hasLISRejected = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == TestRecordConstants.FlagName_LISRejected).FirstOrDefault();
            
            // Example: a LIS-rejected flag with status LISPending returns false, while the same
            // flag with any other status returns true. With neither flag present the result is
            // false whatever the status.
            if ((hasLISRejected != null || hasInvPatient != null) &&
                    _PatientRecordDDO.TransferStatus != TestRecordConstants.TestTransferStatus_LISSent &&
                    _PatientRecordDDO.TransferStatus != TestRecordConstants.TestTransferStatus_LISPending)
            {
                return true;
            }

            return false;
        }

        protected DataElement OutOfCriticalRangeAlert
        {
            get
            {
                // Unlike the other alerts this one sets no ID, and it sorts at DisplayOrder 9,
                // after the others' 8.
                var de = new DataElement() { Label = TestRecordConstants.TestStatus_OutOfCriticalRange, DisplayOrder = 9, GroupNum = DeviceGroup.DisplayOrder };
                _ProcessAlertItem(de, "OutOfCriticalRange");
                return de;
            }
            set
            {
                //do nothing
            }
        }




    }
}
