/*
 * Builds the outbound LIS test-result message for one stored test record. The record is loaded
 * with its related entities and rebuilt by _CopyTestRecord into a new TestRecordDO. The copy then
 * gets patient fields, LIS location labels and special-character escaping on its string properties
 * and on those of its operator, device, location, cartridge lot, items and annotations. The result
 * is wrapped in a TestRecordsISMessageDO whose UniqueID is the record ID. QC test types override
 * SpecimenType at the end. The builder returns null when no record matches the ID.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Cytebex.POC.DM.LISConnectivity
{
    public class MessageBuilder
    {
        /// <summary>
        /// Only a record with no Patient gets one, built from the flat DOB, gender and full-name
        /// fields. The name is split on single spaces. "Ann Lee" gives first and last names, and
        /// "Ann Marie Lee" also gives a middle name. One word, four or more words, or "Ann  Lee"
        /// with a double space (three parts, middle empty) give other results, and all name parts
        /// stay empty for one or four-plus words.
        /// </summary>
        private void _PackNonADTPatientData(TestRecordDO testRecord)
        {
            if (testRecord.Patient == null)
            {
                testRecord.Patient = new PatientDO
                {
                    BirthDate = testRecord.PatientDOB,
                    Gender = testRecord.PatientGender,
                };

                testRecord.Patient.FirstName = testRecord.Patient.MiddleName = testRecord.Patient.LastName = String.Empty;
                if ( testRecord.PatientFullName.IsNullOrEmpty() == false)
                {
                    String[] fullName = testRecord.PatientFullName.Split(' ');
                    if (fullName.Length == 2)
                    {
                        testRecord.Patient.FirstName = fullName[0];
                        testRecord.Patient.LastName = fullName[1];
                    }
                    else
                    {
                        if (fullName.Length == 3)
                        {
                            testRecord.Patient.FirstName = fullName[0];
                            testRecord.Patient.MiddleName = fullName[1];
                            testRecord.Patient.LastName = fullName[2];
                        }
                    }
                }
            }
        }

        // Query app sys config table to see if SimLISReject=1; 
        // Fix for issue#1148, a constant sample ID triggers Lis query error.
        private void _SimLISReject(TestRecordDO rd)
        {
            // The setting is off unless the config value parses to exactly 1. A missing or
            // non-numeric value leaves TryParse at 0, which keeps it off. When on, PatientID is
            // blanked.
            bool isSimLISRejectEnabled = false;
            object val = AppCacheMgr.GetInstance().GetSysConfigItemValue("SimLISReject");
            if (val != null)
            {
                int itemValue = 0;
                Int32.TryParse(val.ToString(), out itemValue);
                isSimLISRejectEnabled = (itemValue == 1) ? true : false;
            }
            if (isSimLISRejectEnabled)
            {
                rd.PatientID = "";
            }
        }

        // Builds a Connector test result message from the local DB test record data
        public TestRecordsISMessageDO BuildConnectorTestResultMessage(long recordID)
        {
            // The DataAccessor is disposed when the method returns, after the copy has been built.
            using (DataAccessor accessor = new DataAccessor())
            {
                TestRecordsISMessageDO msg = null;
                // The Include calls load the related entities that _CopyTestRecord reads.
                // OverwriteChanges refreshes any cached entity with database values.
                // FirstOrDefault yields null when the ID is unknown.
                TestRecordDO testrecord = accessor.LoadQuery<TestRecordDO>( System.Data.Objects.MergeOption.OverwriteChanges)
                    .Include("TestItems")
                    .Include("Operator")
                    .Include("TestAnnotations")
                    .Include("Device")
                    .Include("Location")
                    .Include("CartridgeLot")
                    .Include("TestType")
                    .Where(c => c.ID == recordID).FirstOrDefault();

                // _CopyTestRecord returns null for a null input, which leaves msg null so the
                // method returns null.
                testrecord = this._CopyTestRecord(testrecord);
                if (testrecord != null)
                {
                    _PackNonADTPatientData(testrecord);
                    // This reads testRecord.Location.ID, so it runs only for a record with a
                    // Location.
                    if (testrecord.Location != null)
                        _ProcessTestRecordLocs4LIS(testrecord);

                    // Escaping runs after the patient and location fields are filled in, so the
                    // *4LIS strings are escaped too. Only TestRecordDO's own string properties are
                    // walked, so the nested Patient object is not escaped here.
                    testrecord = _ConvertSpecialChar2EscapeSeqChar(testrecord);
                    if (testrecord.Operator != null)
                    {
                        testrecord.Operator = _ConvertSpecialChar2EscapeSeqChar(testrecord.Operator);
                    }
                    if (testrecord.Device != null)
                    {
                        testrecord.Device = _ConvertSpecialChar2EscapeSeqChar(testrecord.Device);
                    }
                    if (testrecord.Location != null)
                    {
                        testrecord.Location = _ConvertSpecialChar2EscapeSeqChar(testrecord.Location);
                    }
                    if (testrecord.CartridgeLot != null)
                    {
                        testrecord.CartridgeLot = _ConvertSpecialChar2EscapeSeqChar(testrecord.CartridgeLot);
                    }

                    // Each item is escaped in place and collected into a new list, which replaces
                    // TestItems.
                    if (testrecord.TestItems != null && testrecord.TestItems.Count > 0)
                    {
                        List<TestItemDO> tis = new List<TestItemDO>();
                        foreach (TestItemDO ti in testrecord.TestItems)
                        {
                            tis.Add(_ConvertSpecialChar2EscapeSeqChar(ti));
                        }
                        testrecord.TestItems = tis;
                    }

                    if (testrecord.TestAnnotations != null && testrecord.TestAnnotations.Count > 0)
                    {
                        List<TestAnnotationDO> tas = new List<TestAnnotationDO>();
                        foreach (TestAnnotationDO ta in testrecord.TestAnnotations)
                        {
                            tas.Add(_ConvertSpecialChar2EscapeSeqChar(ta));
                        }
                        testrecord.TestAnnotations = tas;
                    }

                    // The message carries exactly one result. testrecord is added by reference, so
                    // the SpecimenType changes below still reach the message.
                    msg = new TestRecordsISMessageDO();
                    msg.TestResults.Add(testrecord);
                    msg.UniqueID = testrecord.ID.ToString();

                    // TestType is always set by _CopyTestRecord. These QC overrides run after
                    // escaping, so the constant specimen types are not escaped. For a patient test
                    // type, none matches and the stored SpecimenType stays.
                    if (testrecord.TestType.Name == TestRecordConstants.TestType_Control)
                    {
                        testrecord.SpecimenType = TestRecordConstants.QCSpecimenType_Control;
                    }

                    if (testrecord.TestType.Name == TestRecordConstants.TestType_CalVer)
                    {
                        testrecord.SpecimenType = TestRecordConstants.QCSpecimenType_Calver;
                    }

                    if (testrecord.TestType.Name == TestRecordConstants.TestType_Proficiency)
                    {
                        testrecord.SpecimenType = TestRecordConstants.QCSpecimenType_Proficiency;
                    }
                }
                return msg;
            }
        }

        // LIS team needs the location information set to 'TestLocation4LIS' field, used when outbound (OML_O21 or ORU_R01)
        private void _ProcessTestRecordLocs4LIS(TestRecordDO testRecord)
        {   LocationMgr locMgr = new LocationMgr();

            // The flat view is loaded with User_Admin_Key for the record's location, and only the
            // first row is used.
            List<LocationFlatDTO> data = locMgr.LoadLocationFlatView(SecurityConstant.User_Admin_Key, testRecord.Location.ID);

            if (data != null && data.Count > 0)
            {
                LocationFlatDTO locH = data.FirstOrDefault();
                // A Facility row fills both fields with the facility name, and a Dept row uses the
                // department as the test location. A Ward row joins department and area, for
                // example "Cardiology" and "Bay 2" become "Cardiology/Bay 2". Any other type, or
                // an empty view, leaves both fields unchanged.
                if (locH.TypeName == "Facility")
                {
                    testRecord.FacilityLocation4LIS = locH.FacilityName;
                    testRecord.TestLocation4LIS = locH.FacilityName;
                }
                else
                {
                    if (locH.TypeName == "Dept")
                    {
                        testRecord.FacilityLocation4LIS = locH.FacilityName;
                        testRecord.TestLocation4LIS = locH.DeptName;
                    }
                    else
                    {
                        if (locH.TypeName == "Ward")
                        {
                            testRecord.FacilityLocation4LIS = locH.FacilityName;
                            testRecord.TestLocation4LIS = locH.DeptName + "/" + locH.AreaName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new TestRecordDO from the loaded one. Operator, TestType, annotations and items
        /// are rebuilt as new objects, but Device, Location and CartridgeLot are the loaded objects
        /// themselves, not copies. TestType and TestItems are read without a null check, so the
        /// load must include them.
        /// </summary>
        private TestRecordDO _CopyTestRecord(TestRecordDO inRecord)
        {
            if (inRecord == null)
            {
                return null;
            }

            TestRecordDO testrecord = new TestRecordDO();

            testrecord.ID = inRecord.ID;

            testrecord.RecordKey = inRecord.RecordKey;
            testrecord.PatientID = inRecord.PatientID;
            testrecord.PatientFullName = inRecord.PatientFullName;
            testrecord.PatientFN = inRecord.PatientFN;
            testrecord.PatientMN = inRecord.PatientMN;
            testrecord.PatientLN = inRecord.PatientLN;
            testrecord.PatientDOB = inRecord.PatientDOB;
            testrecord.PatientGender = inRecord.PatientGender;
            testrecord.PatientSex = inRecord.PatientSex;
            testrecord.PanelName = inRecord.PanelName;
            testrecord.MeasureEndTime = inRecord.MeasureEndTime;
            testrecord.SequenceNum = inRecord.SequenceNum;
            testrecord.CreateTime = inRecord.CreateTime;
            testrecord.SampleID = inRecord.SampleID;
            testrecord.SpecimenType = inRecord.SpecimenType;
            testrecord.QCLevel = inRecord.QCLevel;
            testrecord.SampleID = inRecord.SampleID;

            #region Handle Operator
            // OriginalOperatorID is copied only when set. It may be overwritten below when a
            // default operator ID is applied.
            if (inRecord.OriginalOperatorID != null)       // operator can be null, set it to the original string if there's a record.
                testrecord.OriginalOperatorID = inRecord.OriginalOperatorID;

            testrecord.Comment = inRecord.Comment;
            testrecord.OrderNumber = inRecord.OrderNumber;
            // This reads inRecord.Device, so it is copied only when a Device is linked.
            if (inRecord.Device != null)
                testrecord.DeviceModelPKID = inRecord.Device.DeviceModelPKID;
            testrecord.Device = inRecord.Device;
            testrecord.Location = inRecord.Location;
            testrecord.CartridgeLot = inRecord.CartridgeLot;

            // Code could be empty/null
            if (inRecord.Operator != null)
            {
                // A placeholder code of "---" is replaced in both Operator.Code and
                // OriginalOperatorID by the DefaultOperatorID setting, or by empty strings when
                // that setting is absent.
                testrecord.Operator = new OperatorDO
                {
                    FirstName = inRecord.Operator.FirstName,
                    LastName = inRecord.Operator.LastName,
                    Code = inRecord.Operator.Code
                };

                if (inRecord.Operator.Code == "---")
                {
                    object spValue = AppCacheMgr.GetInstance().GetSysConfigItemValue("DefaultOperatorID");
                    if (spValue != null)
                    {
                        testrecord.Operator.Code = spValue.ToString();
                        testrecord.OriginalOperatorID = spValue.ToString();
                    }
                    else
                    {
                        testrecord.Operator.Code = String.Empty;
                        testrecord.OriginalOperatorID = String.Empty;
                    }
                }
            }
            else
            {   if (inRecord.Operator == null || String.IsNullOrWhiteSpace(inRecord.Operator.Code))
                {   object val = AppCacheMgr.GetInstance().GetSysConfigItemValue("DefaultOperatorID");
                    // With no operator on the record, one is created holding only the default
                    // code. If DefaultOperatorID is not configured, Operator stays null.
                    if (val != null)
                    {   testrecord.Operator = new OperatorDO { Code = val.ToString() };
                        testrecord.OriginalOperatorID = val.ToString();
                    }
                }
            }
            #endregion
            
            // Annotations are copied field by field, and critical-notification annotations are
            // appended after them below.
            if (inRecord.TestAnnotations != null)
            {
                testrecord.TestAnnotations = new List<TestAnnotationDO>();
                foreach (TestAnnotationDO ta in inRecord.TestAnnotations)
                {
                    testrecord.TestAnnotations.Add(new TestAnnotationDO()
                    {
                        LISComment = ta.LISComment,
                        CreateTime = ta.CreateTime,
                        Name = ta.Name,
                        Code = ta.Code,
                        Chartable = ta.Chartable,
                        Value = ta.Value,
                        Type = ta.Type,
                        Description = ta.Description,
                        SequenceNum = ta.SequenceNum
                    });
                }
            }

            // result is the same object as testrecord, so the changes below still reach the
            // returned record.
            TestRecordDO result = testrecord;

            #region H a n d l e   C r i t i c a l   N o t e s
            testrecord.TestType = new TestTypeDO { ID = inRecord.TestType.ID, Name = inRecord.TestType.Name };

            // Each notification adds three annotations (caregiver, read-back, notified time), plus
            // one for a non-empty comment and one for a non-empty patient name. For example, one
            // notification with a comment but no patient name adds 4. All of them get the record's
            // MeasureEndTime as CreateTime.
            if (inRecord.CriticalNotifications != null && inRecord.CriticalNotifications.Count > 0)
            {
                if (testrecord.TestAnnotations == null)
                {
                    testrecord.TestAnnotations = new List<TestAnnotationDO>();
                }
                foreach (CriticalNotificationDO cn in inRecord.CriticalNotifications)
                {
                    TestAnnotationDO ta = new TestAnnotationDO();
                    ta.Name = TestRecordConstants.CriticalNote_NotifiedCaregiver;
                    ta.Value = cn.NotifiedCareGiver;
                    ta.Chartable = true;
                    ta.CreateTime = inRecord.MeasureEndTime;
                    testrecord.TestAnnotations.Add(ta);

                    ta = new TestAnnotationDO();
                    ta.Name = TestRecordConstants.CriticalNote_ReadBack;
                    // Only ReadBack == true gives Yes. False or no value gives No.
                    ta.Value = (cn.ReadBack == true) ? CommonBusinessLabel.Yes : CommonBusinessLabel.No;
                    ta.Chartable = true;
                    ta.CreateTime = inRecord.MeasureEndTime;
                    testrecord.TestAnnotations.Add(ta);

                    ta = new TestAnnotationDO();
                    ta.Name = TestRecordConstants.CriticalNote_NotifiedDateTime;
                    // A missing notification time is sent as "-".
                    ta.Value = cn.NotifiedDTTM == null ? "-" : HL7MessageValidator.ConvertDateToString(cn.NotifiedDTTM);
                    ta.Chartable = true;
                    ta.CreateTime = inRecord.MeasureEndTime;
                    testrecord.TestAnnotations.Add(ta);

                    if (!String.IsNullOrEmpty(cn.Comment))
                    {
                        ta = new TestAnnotationDO();
                        ta.Name = TestRecordConstants.CriticalNote_Comment;
                        ta.Value = cn.Comment;
                        ta.Chartable = true;
                        ta.CreateTime = inRecord.MeasureEndTime;
                        testrecord.TestAnnotations.Add(ta);
                    }

                    if (!String.IsNullOrEmpty(cn.PatientFullName))
                    {
                        ta = new TestAnnotationDO();
                        ta.Name = TestRecordConstants.CriticalNote_PatientName;
                        ta.Value = cn.PatientFullName;
                        ta.Chartable = true;
                        ta.CreateTime = inRecord.MeasureEndTime;
                        testrecord.TestAnnotations.Add(ta);
                    }
                }
            }
            #endregion

            testrecord.TestItems = new List<TestItemDO>();
            foreach (var item in inRecord.TestItems)
            {
                // A new AnalyteDO is always attached, so Analyte is never null on the copy, but
                // only its Name is carried over.
                AnalyteDO atemp = new AnalyteDO();
                if (item.Analyte != null)
                {
                    atemp.Name = item.Analyte.Name;
                }
                TestItemDO anItem = new TestItemDO()
                {
                    ReportedUnitLabel = item.ReportedUnitLabel,
                    UnitLabel = item.UnitLabel,
                    ReportedQualityValue = item.ReportedQualityValue,
                    // the values the ASTM (R.4) and HL7 (OBX.5) mapping tables read
                    QualityValue = item.QualityValue,
                    ReportedQuantityValue = item.ReportedQuantityValue,
                    Name = item.Name,
                    DisplayName = item.DisplayName,
                    RefHigh = item.RefHigh,
                    RefLow = item.RefLow,
                    RefMHigh = item.RefMHigh,
                    RefMLow = item.RefMLow,
                    RefCLow = item.RefCLow,
                    RefCHigh = item.RefCHigh,
                    SequenceNum = item.SequenceNum,
                    Analyte = atemp,
                    MethodCode = item.MethodCode,
                    CreateTime = item.CreateTime,
                    Interpretation = item.Interpretation
                };

                //Reference range calculation
                anItem.AppliedAnalyteRangeLimit = String.Empty;
                // For example, RefLow "3.5" and RefHigh "5.1" give "3.5 - 5.1", and only RefHigh
                // "5.1" gives " - 5.1". Neither value leaves the range empty.
                if ((!String.IsNullOrEmpty(item.RefLow) || !String.IsNullOrEmpty(item.RefHigh)))
                {
                    //Concatenate LOW - HIGH value, using an empty string for a missing value
                    anItem.AppliedAnalyteRangeLimit = (String.IsNullOrEmpty(item.RefLow) ? String.Empty : item.RefLow) + " - " +  (String.IsNullOrEmpty(item.RefHigh) ? String.Empty : item.RefHigh);
                }
                
                testrecord.TestItems.Add(anItem);
            }
            return result;
        }

        /// <summary>
        /// Walks the public properties of the compile-time type T, not the runtime type. Each
        /// writable string property that is not null is run through
        /// TestCommonUtils.ReplaceSpecialChar and written back. The object is changed in place and
        /// the same reference is returned.
        /// </summary>
        private T _ConvertSpecialChar2EscapeSeqChar<T>(T inputObj) where T : BaseDO
        {
            PropertyInfo[] propertyLis = typeof(T).GetProperties();

            foreach (PropertyInfo p in propertyLis)
            {
                if (p.PropertyType == typeof(string) && p.CanWrite)
                {
                    object oVal = p.GetValue(inputObj, null);
                    if (oVal != null)
                    {
                        String strVal = oVal.ToString();
                        strVal = TestCommonUtils.ReplaceSpecialChar(strVal);
                        p.SetValue(inputObj, strVal);
                    }
                }
            }
            return inputObj;
        }
    }
}
