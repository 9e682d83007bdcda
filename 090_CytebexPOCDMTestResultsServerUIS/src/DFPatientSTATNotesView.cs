/*
 * Builds the notes detail view for a patient test record: the three note groups from the base
 * class, then a critical callback section taken from the record's critical note. The section is
 * appended through the GetTestTypeElements hook, so it follows the result notes in group 3 with
 * category order 2. Nothing is added when the record has no critical note.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataAcess;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TestResultsServerUIService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class DFPatientSTATNotesView<T> : DFCommonSTATNotesView<T> where T : CommonTestRecordDDO
    {

        /// <summary>
        /// Holds the same record typed as TestRecordDDO. It stays null for any other record type,
        /// and reading CriticalCallBack then throws, so callers need to pass a TestRecordDDO.
        /// </summary>
        private TestRecordDDO _PatientRecordDDO = null;

        public DFPatientSTATNotesView(T ddo)
        {
            _DDO = ddo;
            if (_DDO is TestRecordDDO) _PatientRecordDDO = _DDO as TestRecordDDO;
        }

        public override int GetGroupCount()
        {
            return 3;
        }

        protected override List<DataElement> GetTestTypeElements()
        {
            List<DataElement> dataElements = new List<DataElement>();
            // The property is read twice, which builds the five elements once for the check and
            // again for the copy.
            if (CriticalCallBack != null)
            {
                dataElements.AddRange(CriticalCallBack);
            }
            return dataElements;
        }

        /// <summary>
        /// Returns five elements with display orders 1 to 5 (read-back, notification time,
        /// caregiver, comment, patient name), or null when there is no critical note.
        /// </summary>
        public List<DataElement> CriticalCallBack
        {
            get
            {
                if (_PatientRecordDDO.CriticalNote != null)
                {
                    List<DataElement> dataElements = new List<DataElement>();

                    // The read-back flag is shown as the shared Yes or No label.
                    DataElement dataElement = new DataElement()
                    {
                        Label = TestRecordLabelConstants.ReadBackObtained,
                        Value = _PatientRecordDDO.CriticalNote.ReadBack ? CommonLabelConstants.Yes : CommonLabelConstants.No,
                        DisplayOrder = 1,
                        GroupNum = 3,                        
                        Category = "CriticalCallback",
                        CategoryDisplayOrder = 2,
                        CategoryLabel= TestRecordLabelConstants.CriticalCallback
                    };

                    dataElements.Add(dataElement);

                    // This dash is shown when neither time source has a value.
                    string notifiedTime = "-";

                    // Precedence: a set NotifiedDTTM is formatted as a date string; otherwise the
                    // user-action text is used when it is non-null; otherwise the dash stays. The
                    // element is typed DateTime in all three cases.
                    if (!DateUtilities.IsDateTimeNull(_PatientRecordDDO.CriticalNote.NotifiedDTTM))
                    {
                        notifiedTime = DateUtilities.ConvertToDateTimeString(_PatientRecordDDO.CriticalNote.NotifiedDTTM);
                    }
                    else if (_PatientRecordDDO.CriticalNote.NotifedDTTUserAction != null)
                    {
                        notifiedTime = _PatientRecordDDO.CriticalNote.NotifedDTTUserAction;
                    }

                    dataElement = new DataElement()
                    {
                        Label = TestRecordLabelConstants.NotificationTime,
                        Value = notifiedTime,
                        ValueType = "DateTime",
                        DisplayOrder = 2,
                        GroupNum = 3,                        
                        Category = "CriticalCallback",
                        CategoryDisplayOrder = 2,
                        CategoryLabel = TestRecordLabelConstants.CriticalCallback
                    };

                    dataElements.Add(dataElement);

                    dataElement = new DataElement()
                    {
                        Label = TestRecordLabelConstants.NotificationCaregiver,
                        Value = _PatientRecordDDO.CriticalNote.NotifiedCareGiver,
                        DisplayOrder = 3,
                        GroupNum = 3,
                        Category = "CriticalCallback",
                        CategoryDisplayOrder = 2,
                        CategoryLabel = TestRecordLabelConstants.CriticalCallback
                    };

                    dataElements.Add(dataElement);

                    dataElement = new DataElement()
                    {
                        Label = TestRecordLabelConstants.NotificationComment,
                        Value = _PatientRecordDDO.CriticalNote.Comment,
                        DisplayOrder = 4,
                        GroupNum = 3,
                        Category = "CriticalCallback",
                        CategoryDisplayOrder = 2,
                        CategoryLabel = TestRecordLabelConstants.CriticalCallback
                    };

                    dataElements.Add(dataElement);

                    // Prefers the name stored on the critical note and falls back to the record's
                    // patient name when that one is null or empty.
                    dataElement = new DataElement()
                    {
                        Label = TestRecordLabelConstants.PatientName,
                        Value = !string.IsNullOrEmpty(_PatientRecordDDO.CriticalNote.PatientFullName) ? _PatientRecordDDO.CriticalNote.PatientFullName : _PatientRecordDDO.PatientName,
                        DisplayOrder = 5,
                        GroupNum = 3,
                        Category = "CriticalCallback",
                        CategoryDisplayOrder = 2,
                        CategoryLabel = TestRecordLabelConstants.CriticalCallback
                    };

                    dataElements.Add(dataElement);

                    return dataElements;
                }
                // Null makes GetTestTypeElements skip the section and return an empty list.
                return null;
            }
            set
            {
            }
        }
    }
}
