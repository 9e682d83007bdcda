/*
 * Builds the rows of a detail view for a training-mode QC test record. The constructor keeps the
 * record, casts it to QCTestRecordDDO, and appends a Pass, Fail or Not Applicable suffix to the
 * patient category header based on PatientIDVerified. GetTestTypeElements then reads each element
 * property in display order and appends notes split from the record's comment at the end. Most
 * patient getters call _HasPIDEditAlert. When patient-ID flags exist and the transfer status is
 * neither LIS-sent nor LIS-pending, those getters attach HTML markup, and PatientID becomes an
 * editable text box with a search link.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using System.Net;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.CommonLogicMgmt;




namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// Lays out patient, alert and notes elements for a training record; every element getter here
    /// reads through _QCRecordDDO rather than _DDO.
    /// </summary>
    public class DFTrainingDetailView<T> : DFCommonDetailView<T> where T : CommonTestRecordDDO
    {
        /// <summary>
        /// Typed view of _DDO, set only by the constructor's type check; it stays null when the
        /// record is some other CommonTestRecordDDO type.
        /// </summary>
        QCTestRecordDDO _QCRecordDDO;
        /// <summary>
        /// Category label shared by every Patient-category element; the constructor appends at most
        /// one verification suffix, so the label is fixed for the life of the view.
        /// </summary>
        string _trainingPatientDefaultHeader = TestRecordLabelConstants.TrainingModePatient;

        #region ----------  Constructor  ----------

        public DFTrainingDetailView(T ddo)
        {
            _DDO = ddo;
            if (_DDO is QCTestRecordDDO)
            {
                _QCRecordDDO = _DDO as QCTestRecordDDO;

                // Lifted nullable comparison: 0 appends Fail, 1 appends Pass, null appends Not
                // Applicable, and any other number leaves the header unchanged. The comparisons
                // with 0 and 1 are already false for null.
                if (_DDO.PatientIDVerified == 0 && _DDO.PatientIDVerified != null)
                    _trainingPatientDefaultHeader += TestRecordLabelConstants.ValidationCode_Fail;
                else if (_DDO.PatientIDVerified == 1 && _DDO.PatientIDVerified != null)
                    _trainingPatientDefaultHeader += TestRecordLabelConstants.ValidationCode_Pass;
                else if (_DDO.PatientIDVerified == null)
                    _trainingPatientDefaultHeader += TestRecordLabelConstants.ValidationCode_NotApplicable;

            }
        }

        #endregion

        #region ----------  For DetailView  ----------

        /// <summary>
        /// Patient and alert elements use GroupNum 1, and notes use GroupNum 3.
        /// </summary>
        public override int GetGroupCount()
        {
            //define number of detail view group
            return 3;
        }

        
        /// <summary>
        /// Each getter builds a new element when read here, so the list reflects the record's
        /// values at the moment of the call.
        /// </summary>
        protected override List<DataElement> GetTestTypeElements()
        {
            //The order of these fields as they will display.
            List<DataElement> list = new List<DataElement>
            {
                PatientID,
                PatientIDEntryMethod,
                PatientName,
                PatientDOB,                
                PatientLocation,                
                Age,                
                Gender,                
                Sex,     
                Weight,                
                Height,                
                SampleType,                
                OrderNum,
                UserResponse,
				CartridgeLot,
                CartridgeExpirationDate,
                RMTempExpirationDate
            };

            // Notes is computed, so it is evaluated twice here and Comment is re-split each time;
            // it yields null for an empty Comment and an empty list for a Comment of only
            // separators, and this check skips both.
            if (Notes != null && Notes.Count > 0)
            {
                list.AddRange(Notes);
            }

            return list;
        }

        #region Patient Detail Group

        /// <summary>
        /// Unlike the other patient rows, the value is the raw PatientID with no dash default. With
        /// an open edit alert, the markup turns it into a text box limited to 15 characters plus a
        /// search link, both keyed as patientID.
        /// </summary>
        protected DataElement PatientID
        {
            get
            {
                // Each patient getter calls _HasPIDEditAlert on its own, so the flag list is
                // scanned again for every element built.
                bool hasPIDEdit = _HasPIDEditAlert();

                DataElement dt = new DataElement()
                {
                    Key = "patientID",
                    Label = FilterLabelConstant.PatientID_Label,
                    Value = _QCRecordDDO.PatientID,
                    DisplayOrder = 1,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _trainingPatientDefaultHeader
                };

                if (hasPIDEdit)
                {
                    string style = String.Empty;
                    // Same two lookups as _HasPIDEditAlert; FirstOrDefault takes only the first
                    // flag of each name, so with duplicate flags only the first one's Acknowledged
                    // state counts.
                    TestRecordFlagDDO flagDDOInvalidPID =
                        _QCRecordDDO.TestRecordFlags.Where(c => c.FlagName == "INVALID_PATIENTID").FirstOrDefault();

                    TestRecordFlagDDO flagDDOLISRejected =
                        _QCRecordDDO.TestRecordFlags.Where(c => c.FlagName == TestRecordConstants.FlagName_LISRejected).FirstOrDefault();

                    // Red bold text applies only while a found flag is unacknowledged, e.g.
                    // INVALID_PATIENTID with Acknowledged false; if every found flag is
                    // acknowledged, the style attribute stays empty.
                    if ((flagDDOLISRejected != null && !flagDDOLISRejected.Acknowledged) ||
                        flagDDOInvalidPID != null && !flagDDOInvalidPID.Acknowledged)
                    {
                        style = "color: red; font-weight: bold;";
                    }
                    
                    
                    // The patient ID is HTML-encoded before it goes into the value attribute,
                    // while the style string is inserted as is.
                    dt.Markup = "<input type='text' value='" + WebUtility.HtmlEncode(_QCRecordDDO.PatientID) + "' class='textbox' id='patientID' maxlength='15' style='" + style + "'>" +
                    "<div class='floatLeft'><a href='#' name='buttonSelection4PatientID' id='buttonSelection4PatientID'><img src='images/dmicons/search.png' title='View' class='floatLeft'></a></div>";
                }

                return dt;
            }
            // Empty setter, as on every element property here: assignments are ignored and the
            // getter rebuilds the element on each read.
            set { }
        }

        protected DataElement PatientIDEntryMethod
        {
            get
            {
                string method = string.Empty;
                // SCN maps to the scanned label and MAN to the manual label; any other code,
                // including null or empty, goes through DashNullOrEmpty. This row has no Key and
                // never gets edit-alert markup.
                if (_QCRecordDDO.PatientDataInputType == "SCN")
                {
                    method = FilterLabelConstant.Scanned_Label;
                }
                else if (_QCRecordDDO.PatientDataInputType == "MAN")
                {
                    method = FilterLabelConstant.Manual_Label;
                }
                else
                {
                    method = TestCommonUtils.DashNullOrEmpty(_QCRecordDDO.PatientDataInputType);
                }

                DataElement dt = new DataElement()
                {
                    Label = FilterLabelConstant.PatientIDEntryMethod_Label,
                    Value = method,
                    DisplayOrder = 2,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _trainingPatientDefaultHeader
                };

                return dt;
            }
            set { }
        }

		#region PatientName

        protected DataElement PatientName
        {
            get
            {

                bool hasPIDEdit = _HasPIDEditAlert();

                DataElement dt = new DataElement()
                {
                    Key = "patientFullName",
                    Label = FilterLabelConstant.PatientName_Label,
                    Value = TestCommonUtils.DashNullOrEmpty(_QCRecordDDO.PatientName),
                    DisplayOrder = 3,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _trainingPatientDefaultHeader
                };

                if (hasPIDEdit)
                {
                    // The encoded text is dt.Value, i.e. the name after DashNullOrEmpty, wrapped
                    // in a div with id patientFullName.
                    dt.Markup = "<div id='patientFullName'>" + WebUtility.HtmlEncode(dt.Value) + "</div>";
                }

                return dt;
            }
            set { }
        }
		
		#endregion

        #region PatientDOB

        protected DataElement PatientDOB
        {
            get
            {

                bool hasPIDEdit = _HasPIDEditAlert();

                // A null DOB shows "-" without calling the date formatter; ValueType tags the row
                // as a date.
                DataElement dt = new DataElement()
                {
                    Label = FilterLabelConstant.PatientDOB_Label,
                    Value = _QCRecordDDO.PatientDOB == null ? "-" : DateUtilities.ConvertToDateString(_QCRecordDDO.PatientDOB),
                    ValueType = "Date",
                    DisplayOrder = 4,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _trainingPatientDefaultHeader
                };

                if (hasPIDEdit)
                {

                    dt.Markup = "<div id='patientDOB'>" + WebUtility.HtmlEncode(dt.Value) + "</div>";
                }

                return dt;
            }
            set { }
        }

        #endregion

        #region PatientLocation
        protected DataElement PatientLocation
        {
            get
            {
                bool hasPIDEdit = _HasPIDEditAlert();

                DataElement dt = new DataElement()
                {
                    Label = TestRecordLabelConstants.PatientLocation,
                    Value = TestCommonUtils.DashNullOrEmpty(_QCRecordDDO.PatientLocation),
                    DisplayOrder = 5,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _trainingPatientDefaultHeader
                };

                if (hasPIDEdit)
                {
                    dt.Markup = "<div id='patientLocation'>" + WebUtility.HtmlEncode(dt.Value) + "</div>";
                }

                return dt;
            }
            set { }
        }
        #endregion

        #region Age
        protected DataElement Age
        {
            get
            {
                bool hasPIDEdit = _HasPIDEditAlert();

                string age = "-";
                // Age must be non-null and positive, so 0 or a negative age shows "-". Example:
                // Age 12 with AgeUnit "months" gives "12 months", and with no unit just "12".
                if (_QCRecordDDO.Age != null && _QCRecordDDO.Age > 0)
                {
                    if (!String.IsNullOrEmpty(_QCRecordDDO.AgeUnit))
                    {
                        age = _QCRecordDDO.Age + " " + _QCRecordDDO.AgeUnit;
                    }
                    else
                    {
                        age = _QCRecordDDO.Age.ToString();
                    }
                }



                DataElement dt = new DataElement()
                {
                    Label = FilterLabelConstant.PatientAge_Label,
                    Value = age,
                    DisplayOrder = 6,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _trainingPatientDefaultHeader
                };

                if (hasPIDEdit)
                {
                    dt.Markup = "<div id='patientAge'>" + WebUtility.HtmlEncode(dt.Value) + "</div>";
                }

                return dt;
            }
            set { }
        }
        #endregion

        #region Gender
        protected DataElement Gender
        {
            get
            {
                bool hasPIDEdit = _HasPIDEditAlert();
                // Gender gets edit-alert markup with id patientGender, while the Sex row below
                // never does.
                DataElement dt = new DataElement()
                {
                    Label = FilterLabelConstant.PatientGender_Label,
                    Value = CommonLabelConstants.OutputGenderDisplay(_QCRecordDDO.PatientGender, "-"),
                    DisplayOrder = 7,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _trainingPatientDefaultHeader
                };

                if (hasPIDEdit)
                {
                    dt.Markup = "<div id='patientGender'>" + WebUtility.HtmlEncode(dt.Value) + "</div>";
                }

                return dt;
            }
            set { }
        }
        #endregion

        #region Sex
        protected DataElement Sex
        {
            // OutputGenderDisplay is use to display value properly, value could be PatientSex or PatientGender
            get
            {
                // Reads PatientSex with the same "-" argument as Gender; there is no edit-alert
                // check, so this row never carries markup.
                DataElement dt = new DataElement()
                {
                    Label = TestRecordLabelConstants.BiologicalSex,
                    Value = CommonLabelConstants.OutputGenderDisplay(_QCRecordDDO.PatientSex, "-"),
                    DisplayOrder = 8,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _trainingPatientDefaultHeader
                };

                return dt;
            }
            set { }
        }
        #endregion

        #region Weight
        protected DataElement Weight
        {
            get
            {
                bool hasPIDEdit = _HasPIDEditAlert();

                string weight = "-";
                // Weight is a string: "70" with unit "kg" gives "70 kg", without a unit "70", and
                // null or empty gives "-".
                if (!string.IsNullOrEmpty(_QCRecordDDO.Weight))
                {
                    if (!string.IsNullOrEmpty(_QCRecordDDO.WeightUnit))
                    {
                        weight = _QCRecordDDO.Weight + " " + _QCRecordDDO.WeightUnit;
                    }
                    else
                    {
                        weight = _QCRecordDDO.Weight;
                    }
                }

                DataElement dt = new DataElement()
                {
                    Label = FilterLabelConstant.PatientWeight_Label,
                    Value = weight,
                    DisplayOrder = 9,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _trainingPatientDefaultHeader
                };

                if (hasPIDEdit)
                {
                    dt.Markup = "<div id='patientWeight'>" + WebUtility.HtmlEncode(dt.Value) + "</div>";
                }

                return dt;
            }
            set { }
        }
        #endregion

        #region Height
        protected DataElement Height
        {
            get
            {
                bool hasPIDEdit = _HasPIDEditAlert();


                string height = "-";
                // Same rule as Weight, e.g. Height "170" with HeightUnit "cm" gives "170 cm"; the
                // unit is ignored when Height itself is empty.
                if (!string.IsNullOrEmpty(_QCRecordDDO.Height))
                {
                    if (!string.IsNullOrEmpty(_QCRecordDDO.HeightUnit))
                    {
                        height = _QCRecordDDO.Height + " " + _QCRecordDDO.HeightUnit;
                    }
                    else
                    {
                        height = _QCRecordDDO.Height;
                    }
                }

                DataElement dt = new DataElement()
                {
                    Label = FilterLabelConstant.PatientHeight_Label,
                    Value = height,
                    DisplayOrder = 10,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _trainingPatientDefaultHeader
                };

                if (hasPIDEdit)
                {
                    dt.Markup = "<div id='patientHeight'>" + WebUtility.HtmlEncode(dt.Value) + "</div>";
                }

                return dt;
            }
            set { }
        }

        #endregion

        #region SampleType
        /// <summary>
        /// A plain row with no Key or markup, so the edit alert does not affect it.
        /// </summary>
        protected DataElement SampleType
        {
            get
            {
                //SampleType
                DataElement dt = new DataElement()
                {
                    Label = TestRecordLabelConstants.SampleType,
                    Value = TestCommonUtils.DashNullOrEmpty(_QCRecordDDO.SampleType),
                    DisplayOrder = 11,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _trainingPatientDefaultHeader
                };

                return dt;
            }
            set { }
        }
        #endregion

        #region PatientOrderNumber
        /// <summary>
        /// Plain row like SampleType, with no markup under an edit alert.
        /// </summary>
        protected DataElement OrderNum
        {
            get
            {
                DataElement dt = new DataElement()
                {
                    Label = TestRecordLabelConstants.OrderNoAccessionNo,
                    Value = TestCommonUtils.DashNullOrEmpty(_QCRecordDDO.OrderNumber),
                    DisplayOrder = 12,
                    GroupNum = 1,
                    Category = "Patient",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = _trainingPatientDefaultHeader
                };

                return dt;
            }
            set { }
        }
        #endregion

        #endregion

        #region Alert/Alarm group
        /// <summary>
        /// Maps Status to a label. Accepted is always green bold, Rejected and NoResponse are red
        /// bold only when HasAlert is set, NotApplicable is unstyled, null or empty shows "-", and
        /// any other status leaves Value and Style null. Style here holds a whole style='...'
        /// attribute, unlike the bare CSS used in PatientID.
        /// </summary>
        protected DataElement UserResponse
        {
            get
            {
                string displayValue = null;
                string style = null;

                if (String.IsNullOrEmpty(_QCRecordDDO.Status))
                {
                    displayValue = "-";
                }
                else if (_QCRecordDDO.Status == "Accepted")
                {
                    displayValue = TestRecordLabelConstants.Accepted;
                    style = "style='color: green; font-weight: bold'";
                }
                else if (_QCRecordDDO.Status == "Rejected")
                {
                    displayValue = TestRecordLabelConstants.Rejected;
                    if (_QCRecordDDO.HasAlert)
                        style = "style='color: red; font-weight: bold'";
                }
                else if (_QCRecordDDO.Status == "NoResponse")
                {
                    displayValue = TestRecordLabelConstants.NoResponse;
                    if (_QCRecordDDO.HasAlert)
                        style = "style='color: red; font-weight: bold'";
                }
                else if (_QCRecordDDO.Status == "NotApplicable")
                {
                    displayValue = TestRecordLabelConstants.NotApplicable;
                }



                // Goes in the Alert category with CategoryDisplayOrder 1, ahead of Patient (2) and
                // Other (3), and has no CategoryLabel.
                DataElement dt = new DataElement()
                {
                    Label = TestRecordLabelConstants.UserAcceptReject,
                    Value = displayValue,
                    Style = style,
                    DisplayOrder = 7,
                    GroupNum = 1,
                    Category = "Alert",
                    CategoryDisplayOrder = 1
                };

                return dt;
            }
            set { }
        }
		#endregion

        #region ---------   Get methods auxiliary ------------
        /// <summary>
        /// Returns true only when an INVALID_PATIENTID or LIS-rejected flag exists and
        /// TransferStatus is neither LIS-sent nor LIS-pending; acknowledgement is not considered.
        /// Example: an acknowledged INVALID_PATIENTID flag on an unsent record still returns true,
        /// while the same flag on an LIS-sent record returns false.
        /// </summary>
        protected bool _HasPIDEditAlert()
        {
            TestRecordFlagDDO flagDDOInvalidPID =
            _QCRecordDDO.TestRecordFlags.Where(c => c.FlagName == "INVALID_PATIENTID").FirstOrDefault();

            TestRecordFlagDDO flagDDOLISRejected =
                _QCRecordDDO.TestRecordFlags.Where(c => c.FlagName == TestRecordConstants.FlagName_LISRejected).FirstOrDefault();

            if (flagDDOInvalidPID != null || flagDDOLISRejected != null)
            {
                //if still have not sent to LIS, no need to show patient detail as those field is editable
                if (_QCRecordDDO.TransferStatus != TestRecordConstants.TestTransferStatus_LISSent &&
                    _QCRecordDDO.TransferStatus != TestRecordConstants.TestTransferStatus_LISPending)
                    return true;
            }

            return false;
        }
        #endregion
        #region Notes
        /// <summary>
        /// Public, unlike the other elements. Example: Comment "Recheck;;Spill;" splits, dropping
        /// empty pieces, into two rows labelled "Recheck" and "Spill" with empty values and
        /// DisplayOrder 1 and 2, in GroupNum 3 under the Other category.
        /// </summary>
        public List<DataElement> Notes
        {
            get
            {
                string[] notes = null;

                // A null or empty Comment leaves notes null and the getter returns null; a Comment
                // of only ";" splits to an empty array and returns an empty list instead.
                if (!string.IsNullOrEmpty(_QCRecordDDO.Comment))
                {
                    string[] delimiter = new string[] { ";" };
                    notes = _QCRecordDDO.Comment.Split(delimiter,
                                            StringSplitOptions.RemoveEmptyEntries);
                }

                if (notes != null)
                {
                    List<DataElement> dataElementsList = new List<DataElement>();

                    // displayOrder always equals i + 1, so notes are numbered from 1 in the order
                    // they appear in the comment.
                    int displayOrder = 1;
                    for (int i = 0; i < notes.Length; i++)
                    {
                        DataElement dataElement = new DataElement()
                        {
                            Label = notes[i],
                            Value = string.Empty,
                            DisplayOrder = displayOrder,
                            GroupNum = 3,
                            Category = "Other",
                            CategoryDisplayOrder = 3,
                            CategoryLabel = TestRecordLabelConstants.Other
                        };

                        dataElementsList.Add(dataElement);
                        displayOrder++;
                    }

                    return dataElementsList;
                }

                return null;
            }
            set { }
        }
        #endregion

        #endregion
    }
}
