/*
 * Builds the display items for the patient, alerts, LIS and notes sections of a test-record detail
 * view from one test record. The constructor stores the record and works out the patient section
 * header, with a suffix for the patient-ID verification state. GetTestTypeElements reads each
 * data-element property in turn, and each getter builds a new DataElement on every read, then
 * appends the notes split from the record's comment. Several patient getters call _HasPIDEditAlert
 * to decide whether to attach HTML markup. The alert getters read the Visible state of the alerts
 * before them, so the "Alerts" label is left off the later visible ones. Every setter is empty, so
 * assignments to these properties are discarded.
 */
#region Namespace Inclusions

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.SQLDataAcess;
using Cytebex.POC.DM.AppCacheMgmt;

#endregion Namespace Inclusions

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// To retrieve Patient specific information for Test Record UI
    /// </summary>
    public class DFPatientDetailView<T> : DFCommonDetailView<T> where T: CommonTestRecordDDO
    {
        /// <summary>
        /// Typed view of the inherited _DDO, set only when the record is a TestRecordDDO. Every
        /// data-element getter below dereferences it, so this view expects a TestRecordDDO;
        /// otherwise the field stays null.
        /// </summary>
        private TestRecordDDO _PatientRecordDDO = null;
        /// <summary>
        /// Starts as the plain patient label. The constructor may append a verification suffix, and
        /// every patient-section element then uses the result as its CategoryLabel.
        /// </summary>
        private string _patientDefaultHeader = TestRecordLabelConstants.Patient;

        #region Constructor
        /// <summary>
        /// to invoke the constructor    
        /// </summary>     
        /// <param name="ddo"></param>
        public DFPatientDetailView(T ddo)           
        {
            // _DDO is inherited from DFCommonDetailView. The alert getters read it directly for
            // TransferStatus and HasAlert, while the patient getters go through _PatientRecordDDO.
            _DDO = ddo;

            // The header suffix is only worked out for a TestRecordDDO. Any other record keeps the
            // bare patient label.
            if (_DDO is TestRecordDDO)
            {
                _PatientRecordDDO = _DDO as TestRecordDDO;
                // PatientIDVerified is nullable. A value of 0 appends the fail suffix, 1 appends
                // the pass suffix and null appends the not-applicable suffix. Any other value,
                // such as 2, matches none of the branches and leaves the header without a suffix.
                if (_DDO.PatientIDVerified == 0 && _DDO.PatientIDVerified != null)
                {
                    _patientDefaultHeader = _patientDefaultHeader + TestRecordLabelConstants.ValidationCode_Fail;
                }
                else if (_DDO.PatientIDVerified == 1 && _DDO.PatientIDVerified != null)
                {
                    _patientDefaultHeader = _patientDefaultHeader + TestRecordLabelConstants.ValidationCode_Pass;
                }
                else if(_DDO.PatientIDVerified == null)
                {
                    _patientDefaultHeader = _patientDefaultHeader + TestRecordLabelConstants.ValidationCode_NotApplicable;
                }
            }
        }
        #endregion

        /// <summary>
        /// Retrieves the category count necessary for the formatter
        /// </summary>
        /// <returns>Returns an integer for the number of categories</returns>
        public override int GetGroupCount()
        {
            // The formatter is told there are three groups. The elements built here use GroupNum 1
            // for patient and alert fields and 3 for LIS fields and notes.
            return 3;
        }

        /// <summary>
        /// Gets the list of patient elements of a PatientTestRecord
        /// </summary>
        /// <returns>List of DataElements</returns>
        protected override List<DataElement> GetTestTypeElements()
        {
            // The order of this list is not the order shown on screen. Placement comes from each
            // element's Category, CategoryDisplayOrder, GroupNum and DisplayOrder. Reading each
            // property runs its getter, so building this list also re-evaluates the earlier alert
            // getters several times through the label checks in the later alerts.
            List<DataElement> de = new List<DataElement>() {                
                PatientID,
                PatientIDEntryMethod,
                PatientName,
                PatientDOB ,
                PatientLocation,
                Age,                
                Gender,
                Sex,
                Weight,
                Height,
                SampleType,
                OrderNum,                
                OutOfRangeAlert,
                OutOfCriticalRangeAlert,
                PatientIDAlert,
                LISRejected,
                UserRejected,
                UserResponse,
                TransferTime,
                LISStatus,
                LISMsg,
                LISAckTime,
                CartridgeLot,
                CartridgeExpirationDate,
                RMTempExpirationDate
            };

            // Notes returns null when the record has no comment, so the null check must come
            // before Count.
            if (Notes != null && Notes.Count > 0)
                de.AddRange(Notes);

            return de;
        }

        #region Data Elements

        protected DataElement PatientID
        {
            get
            {
                // Worked out first because it decides whether the ID is shown as plain text or as
                // an editable text box.
                bool patientIDEdiTFlag = _HasPIDEditAlert();

                // Key "patientID" matches the id given to the text box in the markup below.
                DataElement element = new DataElement()
                {
                    Key = "patientID",                    
                    Label = FilterLabelConstant.PatientID_Label,
                    Value = _PatientRecordDDO.PatientID,
                    DisplayOrder = 1,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _patientDefaultHeader
                };

                // When _HasPIDEditAlert holds, the ID is rendered as a text box limited to 15
                // characters, followed by a search link named buttonSelection4PatientID.
                if (patientIDEdiTFlag)
                {
                    string fontDisplaySetting = string.Empty;                    
                    // Both flags are looked up again here because this step also checks
                    // Acknowledged, which _HasPIDEditAlert ignores.
                    TestRecordFlagDDO invalidPatientIDFlag = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == "INVALID_PATIENTID").FirstOrDefault();                    
                    TestRecordFlagDDO LISRejectFlag = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == TestRecordConstants.FlagName_LISRejected).FirstOrDefault();

                    // The ID turns red and bold only while either flag exists and is
                    // unacknowledged. For example, an acknowledged INVALID_PATIENTID flag with no
                    // LIS-rejected flag still gives the editable box, but with an empty style.
                    if ((LISRejectFlag != null && !LISRejectFlag.Acknowledged) || 
                        (invalidPatientIDFlag != null && !invalidPatientIDFlag.Acknowledged))
                    {
                        fontDisplaySetting = "color: red; font-weight: bold;";
                    }

                    // The patient ID is HTML-encoded before it goes into the single-quoted value
                    // attribute. fontDisplaySetting holds only the CSS text and is wrapped in
                    // style='...' here, unlike the Style strings used by the alert fields.
                    element.Markup = "<input type='text' value='" + WebUtility.HtmlEncode(_PatientRecordDDO.PatientID) + "' " +
                            "class='textbox' id='patientID' maxlength='15' " +
                            "style='" + fontDisplaySetting + "'>" +
                            "<div class='floatLeft'><a href='#' name='buttonSelection4PatientID' " +
                        "id='buttonSelection4PatientID'><img src='images/dmicons/search.png' title='" +
                        CommonLabelConstants.View + "' class='floatLeft'></a></div>";                    
                }

                return element;

            }
            // Empty setter; values assigned to this property are dropped, and the getter rebuilds
            // the element from the record each time.
            set { }
        }
        protected DataElement PatientIDEntryMethod
        {
            get
            {
                string patientIDEntry = string.Empty;

                // The input-type codes "SCN" and "MAN" map to the scanned and manual labels. Any
                // other code, including null or empty, goes through DashNullOrEmpty.
                if (_PatientRecordDDO.PatientDataInputType == "SCN")
                    patientIDEntry = FilterLabelConstant.Scanned_Label;                
                else if (_PatientRecordDDO.PatientDataInputType == "MAN")
                    patientIDEntry = FilterLabelConstant.Manual_Label;                
                else                
                    patientIDEntry = TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.PatientDataInputType);
                

                // No Key and no markup are set, so this field looks the same whether or not the
                // edit alert holds.
                DataElement element = new DataElement()
                {
                    Label = FilterLabelConstant.PatientIDEntryMethod_Label,
                    Value = patientIDEntry,
                    DisplayOrder = 2,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _patientDefaultHeader
                };

                return element;
            }
            set { }
        }
        protected DataElement PatientName
        {
            get
            {                
                // Under the edit alert the name, DOB, location, age, gender, weight and height
                // fields each get a div with their own id. The value inside the div is the same as
                // the plain Value.
                bool patientIDEdiTFlag = _HasPIDEditAlert();

                DataElement element = new DataElement()
                {
                    Key = "patientFullName",
                    Label = FilterLabelConstant.PatientName_Label,
                    Value = TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.PatientName),
                    DisplayOrder = 3,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _patientDefaultHeader
                };

                if (patientIDEdiTFlag)
                {
                    // The encoded text is taken from element.Value, after DashNullOrEmpty has been
                    // applied, so an empty name appears as the dash substitute inside the div.
                    element.Markup = "<div id='patientFullName'>" + WebUtility.HtmlEncode(element.Value) + "</div>";
                }

                return element;
            }
            set { }
        }
        protected DataElement PatientDOB
        {
            get
            {
                bool patientIDEdiTFlag = _HasPIDEditAlert();

                // A missing DOB is shown as "-". Otherwise DateUtilities formats the date, and
                // ValueType marks it as a date.
                DataElement element = new DataElement()
                {
                    Label = FilterLabelConstant.PatientDOB_Label,
                    Value = !_PatientRecordDDO.PatientDOB.HasValue ? "-" : DateUtilities.ConvertToDateString(_PatientRecordDDO.PatientDOB),
                    ValueType = "Date",
                    DisplayOrder = 4,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _patientDefaultHeader
                };

                if (patientIDEdiTFlag)
                {
                    // The div id 'patientDOB' is added only under the edit alert, like the other
                    // patient fields.
                    element.Markup = "<div id='patientDOB'>" + WebUtility.HtmlEncode(element.Value) + "</div>";
                }

                return element;
            }
            set { }
        }
        protected DataElement PatientLocation
        {
            get
            {
                bool patientIDEdiTFlag = _HasPIDEditAlert();

                // The location label comes from TestRecordLabelConstants, unlike most patient
                // labels, which come from FilterLabelConstant.
                DataElement element = new DataElement()
                {
                    Label = TestRecordLabelConstants.PatientLocation,
                    Value = TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.PatientLocation),
                    DisplayOrder = 5,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _patientDefaultHeader
                };

                if (patientIDEdiTFlag)
                {
                    element.Markup = "<div id='patientLocation'>" + WebUtility.HtmlEncode(element.Value) + "</div>";
                }

                return element;
            }
            set { }
        }
        protected DataElement Age
        {
            get
            {
                bool patientIDEdiTFlag = _HasPIDEditAlert();

                // Defaults to "-" and is replaced only when Age is positive. For example, Age 34
                // with AgeUnit "Y" gives "34 Y", Age 34 with an empty unit gives "34", and Age 0
                // or a negative age stays "-".
                string ageSetting = "-";
                if (_PatientRecordDDO.Age > 0)
                {
                    if (!string.IsNullOrEmpty(_PatientRecordDDO.AgeUnit))
                        ageSetting = _PatientRecordDDO.Age + " " + _PatientRecordDDO.AgeUnit;
                    else                    
                        ageSetting = _PatientRecordDDO.Age.ToString();                    
                }

                DataElement element = new DataElement()
                {
                    Label = FilterLabelConstant.PatientAge_Label,
                    Value = ageSetting,
                    DisplayOrder = 6,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _patientDefaultHeader
                };

                if (patientIDEdiTFlag)
                {
                    element.Markup = "<div id='patientAge'>" + WebUtility.HtmlEncode(element.Value) + "</div>";
                }

                return element;
            }
            set { }
        }
        protected DataElement Gender
        {
            get
            {
                bool patientIDEdiTFlag = _HasPIDEditAlert();

                // The gender code is turned into display text by OutputGenderDisplay, with "-"
                // passed as the fallback text.
                DataElement element = new DataElement()
                {
                    Label = FilterLabelConstant.PatientGender_Label,
                    Value = CommonLabelConstants.OutputGenderDisplay(_PatientRecordDDO.PatientGender, "-"),
                    DisplayOrder = 7,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _patientDefaultHeader
                };

                if (patientIDEdiTFlag)
                {
                    element.Markup = "<div id='patientGender'>" + WebUtility.HtmlEncode(element.Value) + "</div>";
                }

                return element;
            }
            set { }
        }
        protected DataElement Sex
        {
            get
            {
                // Biological sex uses the same display helper as gender, but it never gets markup,
                // even when the edit alert holds.
                DataElement element = new DataElement()
                {
                    Label = TestRecordLabelConstants.BiologicalSex,
                    Value = CommonLabelConstants.OutputGenderDisplay(_PatientRecordDDO.PatientSex, "-"),
                    DisplayOrder = 8,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _patientDefaultHeader
                };

                return element;
            }
            set { }
        }
        protected DataElement Weight
        {
            get
            {
                bool patientIDEdiTFlag = _HasPIDEditAlert();

                // Weight is a string, and the unit is appended only when the unit is present. For
                // example, "70" with "kg" gives "70 kg", "70" with no unit gives "70", and an
                // empty weight gives "-".
                string weightSetting = "-";
                if (!string.IsNullOrEmpty(_PatientRecordDDO.Weight))
                {
                    if (!string.IsNullOrEmpty(_PatientRecordDDO.WeightUnit))
                        weightSetting = _PatientRecordDDO.Weight + " " + _PatientRecordDDO.WeightUnit;
                    else                    
                        weightSetting = _PatientRecordDDO.Weight;                    
                }

                DataElement element = new DataElement()
                {
                    Label = FilterLabelConstant.PatientWeight_Label,
                    Value = weightSetting,
                    DisplayOrder = 9,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _patientDefaultHeader
                };

                if (patientIDEdiTFlag)
                {
                    element.Markup = "<div id='patientWeight'>" + WebUtility.HtmlEncode(element.Value) + "</div>";
                }

                return element;
            }
            set { }
        }
        protected DataElement Height
        {
            get
            {
                bool patientIDEdiTFlag = _HasPIDEditAlert();

                // Uses the same rule as weight. For example, "180" with "cm" gives "180 cm", and
                // an empty height gives "-" whatever the unit is.
                string heightSetting = "-";
                if (!string.IsNullOrEmpty(_PatientRecordDDO.Height))
                {
                    if (!string.IsNullOrEmpty(_PatientRecordDDO.HeightUnit))
                        heightSetting = _PatientRecordDDO.Height + " " + _PatientRecordDDO.HeightUnit;
                    else                    
                        heightSetting = _PatientRecordDDO.Height;                    
                }

                DataElement element = new DataElement()
                {
                    Label = FilterLabelConstant.PatientHeight_Label,
                    Value = heightSetting,
                    DisplayOrder = 10,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _patientDefaultHeader
                };

                if (patientIDEdiTFlag)
                {
                    element.Markup = "<div id='patientHeight'>" + WebUtility.HtmlEncode(element.Value) + "</div>";
                }

                return element;
            }
            set { }
        }
        protected DataElement SampleType
        {
            get
            {
                // Sample type is never wrapped in markup, so it shows the same with or without the
                // edit alert.
                DataElement element = new DataElement()
                {
                    Label = TestRecordLabelConstants.SampleType,
                    Value = TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.SampleType),
                    DisplayOrder = 11,                    
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _patientDefaultHeader
                };

                return element;
            }
            set { }
        }

        protected DataElement OrderNum
        {
            get
            {
                // This element has no Value; it shows only through Markup. That markup is always
                // built, as a disabled text box limited to 50 characters plus an edit-pencil link
                // with id btnEditOrderNum. A missing order number goes through DashNullOrEmpty
                // before encoding, so the box shows that substitute instead of being empty.
                DataElement element = new DataElement()
                {
                    Key = "OrderNum",
                    Label = TestRecordLabelConstants.OrderNoAccessionNo,
                    Markup = "<div id='OrderNumWrapper'>" +
                    "<input type='text' value='" + WebUtility.HtmlEncode(TestCommonUtils.DashNullOrEmpty(_PatientRecordDDO.OrderNumber)) + "' class='textbox' id='txtOrderNum' maxlength='50' disabled />" +
                    "<div class='floatLeft' id='OrderNumBtnContainer'>" +
                    "<a href='#' class='editbutton floatLeft' id='btnEditOrderNum'><img src = 'images/dmicons/edit-pencil.png' title='" +
                    CommonLabelConstants.Edit + "'></a>" +
                    "</div></div>",                                        
                    DisplayOrder = 12,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _patientDefaultHeader
                };

                return element;
            }
            set { }
        }

        protected DataElement LISStatus
        {
            get
            {
                // This is the first LIS field in group 3 under the "LIS" category. The raw
                // TransferStatus code is turned into display text by LabelMgr.GetRuntimeLabel.
                DataElement element = new DataElement()
                {
                    Label = FilterLabelConstant.LISStatus_Label,
                    Value = LabelMgr.GetRuntimeLabel(_PatientRecordDDO.TransferStatus),
                    DisplayOrder = 1,
                    GroupNum = 3,
                    Category = "LIS",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = TestRecordLabelConstants.LIS
                };

                // The markup is always set, giving the status text the element id
                // 'sendtolistatus'.
                element.Markup = "<div id='sendtolistatus'>" + WebUtility.HtmlEncode(element.Value) + "</div>";

                return element;
            }
            set { }
        }

        protected DataElement TransferTime
        {
            get
            {
                // The transfer time is formatted by DateUtilities.ConvertToDateTimeString, and
                // ValueType marks it as a date-time. There is no explicit dash handling here,
                // unlike the DOB field.
                DataElement element = new DataElement()
                {
                    Label = FilterLabelConstant.TransferTime_Label,
                    ValueType = "DateTime" ,
                    Value = DateUtilities.ConvertToDateTimeString(_PatientRecordDDO.TransferTime),                    
                    DisplayOrder = 2,
                    GroupNum = 3,
                    Category = "LIS",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = TestRecordLabelConstants.LIS
                };

                return element;
            }
            set { }
        }
        protected DataElement LISAckTime
        {
            get
            {
                // The acknowledgement time uses the same date-time formatting as the transfer time
                // and comes third in the LIS group.
                DataElement element = new DataElement()
                {
                    Label = FilterLabelConstant.LISAckTime_Label,
                    ValueType = "DateTime",
                    Value = DateUtilities.ConvertToDateTimeString(_PatientRecordDDO.LISAckTime),
                    DisplayOrder = 3,
                    GroupNum = 3,
                    Category = "LIS",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = TestRecordLabelConstants.LIS
                };

                return element;
            }
            set { }
        }
        protected DataElement LISMsg
        {
            get
            {
                // An empty or null transfer message is shown as "-". The same text goes into both
                // Value and the encoded markup div.
                string msg = (string.IsNullOrEmpty(_PatientRecordDDO.TransferMsg)) ? "-" :
                                                        _PatientRecordDDO.TransferMsg;                 

                DataElement element = new DataElement()
                {
                    Label = FilterLabelConstant.LISMsg_Label,
                    Value = msg,
                    DisplayOrder = 4,
                    Type = "text",
                    GroupNum = 3,
                    Category = "LIS",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = TestRecordLabelConstants.LIS,
                    Style = string.Empty,
                    Markup = "<div class='textLISMessage'>" + WebUtility.HtmlEncode(msg) + "</div>"
                };

                return element;
            }
            set { }
        }
        #region Alert fields

        protected DataElement OutOfRangeAlert
        {
            get
            {
                // OutOfRange and OutOfCriticalRange both use DisplayOrder 1 and always carry the
                // "Alerts" label. Value, style and visibility are left to the inherited
                // _ProcessAlertItem.
                DataElement element = new DataElement()
                {
                    ID = "OutOfRange",                    
                    Label = TestRecordLabelConstants.Alerts,
                    DisplayOrder = 1,
                    GroupNum = 1,
                    Category = "Alert",
                    CategoryDisplayOrder = 1
                };

                // Passes the element, its flag name and the status text to _ProcessAlertItem from
                // the base view. The later alerts rely on the Visible value that results.
                _ProcessAlertItem(element, "OutOfRange", TestRecordConstants.TestStatus_OutOfRange);
                
                return element;
            }
            set { }
        }
        protected DataElement OutOfCriticalRangeAlert
        {
            get
            {
                DataElement element = new DataElement()
                {
                    ID = "OutOfCriticalRange",                    
                    Label = TestRecordLabelConstants.Alerts,
                    DisplayOrder = 1,
                    GroupNum = 1,
                    Category = "Alert",
                    CategoryDisplayOrder = 1
                };

                _ProcessAlertItem(element, "OutOfCriticalRange", TestRecordConstants.TestStatus_OutOfCriticalRange);
                
                return element;
            }
            set { }
        }
        protected DataElement PatientIDAlert
        {
            get
            {
                // The label is blank when either range alert is visible, so "Alerts" is not
                // repeated. Working this out calls the OutOfRangeAlert and OutOfCriticalRangeAlert
                // getters again.
                DataElement element = new DataElement()
                {
                    ID = "INVALID_PATIENTID",                    
                    Label = (OutOfRangeAlert.Visible || OutOfCriticalRangeAlert.Visible) ? string.Empty : TestRecordLabelConstants.Alerts,
                    DisplayOrder = 2,
                    GroupNum = 1,
                    Category = "Alert",
                    CategoryDisplayOrder = 1
                };

                // The flag name "INVALID_PATIENTID" is the same literal that _HasPIDEditAlert and
                // the PatientID getter search for.
                _ProcessAlertItem(element, "INVALID_PATIENTID", TestRecordConstants.TestStatus_InvalidPatient);
                
                return element;             
            }
            set { }
        }
        protected DataElement UserRejected
        {
            get
            {
                // Adds PatientIDAlert to the visibility check, so one read of UserRejected also
                // rebuilds all three earlier alerts.
                DataElement element = new DataElement()
                {
                    ID = "UserRejected",                    
                    Label = (OutOfRangeAlert.Visible || OutOfCriticalRangeAlert.Visible || PatientIDAlert.Visible) ? string.Empty : TestRecordLabelConstants.Alerts,
                    DisplayOrder = 3,
                    GroupNum = 1,
                    Category = "Alert",
                    CategoryDisplayOrder = 1
                };

                _ProcessAlertItem(element, "UserRejected", TestRecordConstants.TestStatus_RejectedResultsUser);
             
                return element;
            }
            set { }
        }
        protected DataElement LISRejected
        {
            get
            {
                // The label check covers all four earlier alerts. For example, if only
                // UserRejected is visible, LISRejected gets an empty label, and if none are
                // visible it gets "Alerts".
                DataElement element = new DataElement()
                {
                    ID = TestRecordConstants.FlagName_LISRejected,                   
                    Label = (OutOfRangeAlert.Visible || OutOfCriticalRangeAlert.Visible || PatientIDAlert.Visible || UserRejected.Visible) ? string.Empty : TestRecordLabelConstants.Alerts,
                    DisplayOrder = 4,
                    GroupNum = 1,
                    Category = "Alert",
                    CategoryDisplayOrder = 1
                };

                // Unlike the other alerts, this one does not use _ProcessAlertItem. It is visible
                // only when the transfer status is LIS-rejected and the record has an alert.
                // Either condition alone hides it.
                if (_DDO.TransferStatus == TestRecordConstants.TestTransferStatus_LISRejected && _DDO.HasAlert)
                {
                    element.Value = TestRecordConstants.TestStatus_RejectedResultsLIS;
                    // Style holds the whole attribute text, style='...', not just the CSS.
                    element.Style = "style='color: red; font-weight: bold'";
                    element.Visible = true;
                }
                else
                {                 
                    element.Visible = false;
                }
               
                return element;            
            }
            set { }
        }

        protected DataElement UserResponse
        {
            get
            {
                // Both start as null, so a status outside the listed values ends with a null Value
                // and a null Style.
                string responseSetting = null;
                string styleSetting = null;

                // Mapping: empty gives "-" with no style, "Accepted" is green and bold, and
                // "NotApplicable" has no style. "Rejected" and "NoResponse" are red and bold only
                // when HasAlert is true. For example, "Rejected" without an alert shows the
                // rejected label in the default style.
                if (string.IsNullOrEmpty(_PatientRecordDDO.Status))
                {
                    responseSetting = "-";
                }
                else if (_PatientRecordDDO.Status == "Accepted")
                {
                    responseSetting = TestRecordLabelConstants.Accepted;                    
                    styleSetting = "style='color: green; font-weight: bold'";
                }
                else if (_PatientRecordDDO.Status == "Rejected")
                {
                    responseSetting = TestRecordLabelConstants.Rejected;
                    if (_DDO.HasAlert)                        
                        styleSetting = "style='color: red; font-weight: bold'";
                }
                else if (_PatientRecordDDO.Status == "NoResponse")
                {
                    responseSetting = TestRecordLabelConstants.NoResponse;
                    if (_DDO.HasAlert)
                        styleSetting = "style='color: red; font-weight: bold'";
                }
                else if (_PatientRecordDDO.Status == "NotApplicable")
                {
                    responseSetting = TestRecordLabelConstants.NotApplicable;
                }                 

                // DisplayOrder 7 places the user response after the alert rows, which use orders 1
                // to 4. This element has no Key or markup.
                DataElement element = new DataElement()
                {
                    Label = TestRecordLabelConstants.UserAcceptReject,
                    Value = responseSetting,
                    Style = styleSetting,
                    DisplayOrder = 7,
                    GroupNum = 1,
                    Category = "Alert",
                    CategoryDisplayOrder = 1
                };

                return element;
            }
            set { }
        }
        #endregion Alert fields

        /// <summary>
        /// Returns true when the record has an INVALID_PATIENTID flag or an LIS-rejected flag,
        /// acknowledged or not, and its transfer status is neither LIS-sent nor LIS-pending. For
        /// example, an invalid-ID flag with status LIS-sent gives false, so every patient field
        /// renders as plain text.
        /// </summary>
        protected bool _HasPIDEditAlert()
        {
            bool BiologicalPatientIDAlert = false;

            // TestRecordFlags must not be null, because LINQ Where throws on a null source.
            // FirstOrDefault returns the first match, or null when there is none.
            TestRecordFlagDDO invalidPatientIdFlag = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == "INVALID_PATIENTID").FirstOrDefault();
            TestRecordFlagDDO lisRejectedFlag = _PatientRecordDDO.TestRecordFlags.Where(c => c.FlagName == TestRecordConstants.FlagName_LISRejected).FirstOrDefault();

            if (invalidPatientIdFlag != null || lisRejectedFlag != null)
            {
                // Checked only after a flag is found. A record with no flags never gets the edit
                // markup, whatever its transfer status.
                if(_PatientRecordDDO.TransferStatus != TestRecordConstants.TestTransferStatus_LISSent && 
                    _PatientRecordDDO.TransferStatus != TestRecordConstants.TestTransferStatus_LISPending )
                BiologicalPatientIDAlert = true;
            }

            return BiologicalPatientIDAlert;
        }

        /// <summary>
        /// User Notes
        /// </summary>
        public List<DataElement> Notes
        {
            get
            {
                // Stays null when the comment is null or empty. That is the case that makes the
                // getter return null, not an empty list.
                string[] collection = null;
                if (!string.IsNullOrEmpty(_PatientRecordDDO.Comment))
                {
                    string[] split = new string[] { ";" };
                    // Splits on ";" and drops empty pieces. For example, "Retest;;Called doctor"
                    // gives two notes, and ";;" gives an empty array, so an empty list is
                    // returned. Pieces that are only whitespace are kept.
                    collection =  _PatientRecordDDO.Comment.Split(split, StringSplitOptions.RemoveEmptyEntries);
                }

                if (collection != null)
                {                    
                    List<DataElement> comments = new List<DataElement>();
                    // Runs 1, 2, 3 and so on alongside the loop index, so each note keeps its
                    // position from the comment string.
                    int displayOrder = 1;
                    for (int i = 0; i < collection.Length; i++)
                    {
                        // The note text goes in Label, and Value is left empty. The notes sit in
                        // group 3 under the "Other" category, which has CategoryDisplayOrder 3.
                        DataElement element = new DataElement()
                        {
                            Label = collection[i],                            
                            Value = string.Empty,
                            DisplayOrder = displayOrder,
                            GroupNum = 3,
                            Category = "Other",
                            CategoryDisplayOrder = 3,
                            CategoryLabel = TestRecordLabelConstants.Other
                        };

                        comments.Add(element);
                        displayOrder++;
                    }

                    return comments;
                }

                // Reached only when the comment is null or empty. GetTestTypeElements checks for
                // this null before adding the notes.
                return null;
            }
            set { }
        }

        #endregion Data Elements
    }
}
