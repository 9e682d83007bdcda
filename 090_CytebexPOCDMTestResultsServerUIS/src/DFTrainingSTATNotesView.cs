/*
 * Builds the notes detail view for a training record: the three note groups from the base class
 * plus a critical callback section from the record's critical note, appended in group 3 with
 * category order 2. The record is read through its QCTestRecordDDO form, so the constructor must
 * receive that type for the section to be built.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataAcess;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TestResultsServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class DFTrainingSTATNotesView<T> : DFCommonSTATNotesView<T> where T : CommonTestRecordDDO
    {
        /// <summary>
        /// Set only when the record is a QCTestRecordDDO. Otherwise it stays null, and reading
        /// CriticalCallBack throws.
        /// </summary>
        private QCTestRecordDDO _QCRecordDDO = null;

        public DFTrainingSTATNotesView(T ddo)
        {
            _DDO = ddo;
            if (_DDO is QCTestRecordDDO) _QCRecordDDO = _DDO as QCTestRecordDDO;
        }

        public override int GetGroupCount()
        {
            return 3;
        }

        protected override List<DataElement> GetTestTypeElements()
        {
            List<DataElement> dataElements = new List<DataElement>();
            // Each read rebuilds the section, so the check and the copy produce two separate lists
            // with the same content.
            if (CriticalCallBack != null)
            {
                dataElements.AddRange(CriticalCallBack);
            }
            return dataElements;
        }

        /// <summary>
        /// Five elements with display orders 1 to 5, or null when the record has no critical note.
        /// </summary>
        public List<DataElement> CriticalCallBack
        {
            get
            {
                if (_QCRecordDDO.CriticalNote != null)
                {
                    List<DataElement> dataElements = new List<DataElement>();

                    // The read-back flag is shown as the shared Yes or No label.
                    DataElement dataElement = new DataElement()
                    {
                        Label = TestRecordLabelConstants.ReadBackObtained,
                        Value = _QCRecordDDO.CriticalNote.ReadBack ? CommonLabelConstants.Yes : CommonLabelConstants.No,
                        DisplayOrder = 1,
                        GroupNum = 3,
                        Category = "CriticalCallback",
                        CategoryDisplayOrder = 2,
                        CategoryLabel = TestRecordLabelConstants.CriticalCallback
                    };

                    dataElements.Add(dataElement);

                    // This placeholder is shown when neither time source has a value.
                    string notifiedTime = "-";

                    // A notification time counts as set when it differs from
                    // DateTimeOffset.MinValue, and then it is formatted. Otherwise the user-action
                    // text is used if non-null; otherwise the dash remains.
                    if (_QCRecordDDO.CriticalNote.NotifiedDTTM != DateTimeOffset.MinValue)
                    {
                        notifiedTime = DateUtilities.ConvertToDateTimeString(_QCRecordDDO.CriticalNote.NotifiedDTTM);
                    }
                    else if (_QCRecordDDO.CriticalNote.NotifedDTTUserAction != null)
                    {
                        notifiedTime = _QCRecordDDO.CriticalNote.NotifedDTTUserAction;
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
                        Value = _QCRecordDDO.CriticalNote.NotifiedCareGiver,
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
                        Value = _QCRecordDDO.CriticalNote.Comment,
                        DisplayOrder = 4,
                        GroupNum = 3,
                        Category = "CriticalCallback",
                        CategoryDisplayOrder = 2,
                        CategoryLabel = TestRecordLabelConstants.CriticalCallback
                    };

                    dataElements.Add(dataElement);

                    // Uses only the name on the critical note with no fallback, so a missing name
                    // is shown as null.
                    dataElement = new DataElement()
                    {
                        Label = TestRecordLabelConstants.PatientName,
                        Value = _QCRecordDDO.CriticalNote.PatientFullName,
                        DisplayOrder = 5,
                        GroupNum = 3,
                        Category = "CriticalCallback",
                        CategoryDisplayOrder = 2,
                        CategoryLabel = TestRecordLabelConstants.CriticalCallback
                    };

                    dataElements.Add(dataElement);

                    return dataElements;
                }
                // Null makes GetTestTypeElements return an empty list, which adds nothing after
                // the notes.
                return null;
            }
            set
            {
            }
        }
    }
}
