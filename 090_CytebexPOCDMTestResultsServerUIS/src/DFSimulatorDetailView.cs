/*
 * Builds the detail view for a simulator QC test record as a flat list of DataElement entries
 * tagged with group, category and display order. The constructor keeps _QCRecordDDO only when the
 * record is a QCTestRecordDDO, and every getter here reads it. GetTestTypeElements assembles
 * result status, simulator ID, device comments, the thermal probe check and, when a QCC code
 * annotation exists, the QCC code, error type and description. Optional elements return null when
 * their source data is absent and are then left out. The error type is resolved through the
 * application cache, keyed by device model and QCC code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.SQLDataAcess;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;


namespace Cytebex.POC.DM.TestResultsServerUIService
{
    #region DFSimulatorDetailView class
    public class DFSimulatorDetailView<T>: DFCommonDetailView<T> where T : CommonTestRecordDDO
    {
        /// <summary>
        /// Stays null unless the constructor received a QCTestRecordDDO; the getters read it
        /// without a check, so this view expects that type.
        /// </summary>
        private QCTestRecordDDO _QCRecordDDO;

        public DFSimulatorDetailView(T ddo)
        {
            _DDO = ddo;
            if (_DDO is QCTestRecordDDO)
                _QCRecordDDO = _DDO as QCTestRecordDDO;
        }

        public override int GetGroupCount()
        {
            return 3;//General, Alert, LIS(not supported, Invoker may override it)
        }

        #region common methods

        /// <summary>
        /// Null checks decide which optional elements appear. QCCErrorType never returns null, so
        /// it is added only together with QCCCode, and QCCDescription is added only when a code
        /// exists, so a description without a code is dropped. Each property read reruns its
        /// search, so DeviceComments and QCCCode are each built twice here.
        /// </summary>
        protected override List<DataElement> GetTestTypeElements()
        {
            List<DataElement> list = new List<DataElement>()
            {
                ResultStatus,
                SimulatorID
            };
            //Add device comments
            if (DeviceComments != null && DeviceComments.Count > 0)
            {
                list.AddRange(DeviceComments);
            }
            if (ThermalProbeCheck != null)
                list.Add(ThermalProbeCheck);
            //QCC Code and QCC Error Type
            if (QCCCode != null)
            {
                list.Add(QCCCode);
                list.Add(QCCErrorType);
                if (QCCDescription != null)
                {
                    list.Add(QCCDescription);
                }
            }
            return list;
        }
        #endregion

        #region Common properties - could belongs to either category

        /// <summary>
        /// Joins status and decision method through the Msg_PhraseConnection_2 template. For
        /// example, Status "Passed" with StatusDecision "Automatic" passes Status_Passed and
        /// DecisionMethod_Auto. An unmatched status leaves Value empty, and an unmatched decision
        /// passes an empty method.
        /// </summary>
        protected DataElement ResultStatus
        {
            get
            {
                string status = string.Empty;
                string decisionMethod = string.Empty;
                if (_QCRecordDDO.StatusDecision == Cytebex.POC.Framework.ResultStatusDecision.Automatic.ToString())
                    decisionMethod = TestRecordLabelConstants.DecisionMethod_Auto;
                else if(_QCRecordDDO.StatusDecision == Cytebex.POC.Framework.ResultStatusDecision.Manual.ToString())
                    decisionMethod = TestRecordLabelConstants.DecisionMethod_Manual;

                if (_QCRecordDDO.Status  == "Passed")
                    status = LabelMgr.GetParameterizedLabel("Msg_PhraseConnection_2", TestRecordLabelConstants.Status_Passed, decisionMethod);
                else if(_QCRecordDDO.Status == "Failed")
                    status = LabelMgr.GetParameterizedLabel("Msg_PhraseConnection_2", TestRecordLabelConstants.Status_Failed, decisionMethod);
                else if(_QCRecordDDO.Status == "NoResponse")
                    status = LabelMgr.GetParameterizedLabel("Msg_PhraseConnection_2", TestRecordLabelConstants.Status_NoResponse, decisionMethod);
                else if(_QCRecordDDO.Status == "NotApplicable")
                    status = LabelMgr.GetParameterizedLabel("Msg_PhraseConnection_2", TestRecordLabelConstants.Status_NotApplicable, decisionMethod);

                var dataElm = new DataElement
                {
                    Label = TestRecordLabelConstants.ResultStatus,
                    Value = status, 
                    DisplayOrder = 2,
                    GroupNum = 1,
                    Category = "Alert",
                    CategoryDisplayOrder = 1,
                };
                return dataElm;
            }
            set//Not be used but avoid the set method being considered DataMember
            {
            }
        }
        #endregion

        #region Category: General Tab

        /// <summary>
        /// Returns null for a null or empty Comment, and an empty list when every entry is dropped.
        /// Entries are split on semicolons with empty entries removed, and index grows only for
        /// kept entries, so "A;EVAS;;B" gives A with DisplayOrder 1 and B with DisplayOrder 2.
        /// </summary>
        public List<DataElement> DeviceComments
        {
            get
            {
                string[] comments = null;
                if (!string.IsNullOrEmpty(_QCRecordDDO.Comment))
                {
                    string[] seperator = { ";" };
                    comments = _QCRecordDDO.Comment.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
                }
                if (comments != null)
                {
                    var dataElements = new List<DataElement>();
                    //For Simulator, Show all device comments other than "EVAS"
                    int index = 1;
                    for (int i = 0; i < comments.Length; i++)
                    {
                        // The entry is uppercased before the check, so any entry containing EVAS
                        // in any letter case is skipped.
                        if (!comments[i].ToUpper().Contains("EVAS"))
                        {
                            var comment = new DataElement
                            {
                                Label = comments[i],
                                Value = string.Empty,
                                DisplayOrder = index,
                                GroupNum = 1,
                                Category = "DeviceComments",
                                CategoryDisplayOrder = 2,
                                CategoryLabel = TestRecordLabelConstants.DeviceComments
                            };
                            dataElements.Add(comment);
                            index++;
                        }
                    }
                    return dataElements;
                }
                return null;
            }
            set//Not be used but avoid the set method being considered DataMember
            {
            }
        }

       /// <summary>
       /// Shows SampleID in the QCType category under the Simulator label.
       /// </summary>
       public DataElement SimulatorID
        {
            get
            {
                var element = new DataElement
                {
                    Label = TestRecordLabelConstants.ID,
                    Value = _QCRecordDDO.SampleID,
                    DisplayOrder = 1,
                    GroupNum = 1,
                    Category = "QCType",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = TestRecordLabelConstants.Simulator
                };
                return element;
            }
            set //Not be used but avoid the set method being considered DataMember
            {
            }
        }

       /// <summary>
       /// Takes the first test item named AnalyteName_PRDLT and returns null when there is none, so
       /// GetTestTypeElements leaves the row out. A status equal to the string of
       /// ValidationCode.Pass shows "-", and any other status shows its runtime label. The
       /// comparison uses ==, so it is exact and case-sensitive.
       /// </summary>
       public DataElement ThermalProbeCheck
       {
           get
           {
               var testItem = _QCRecordDDO.TestItems.Where(c => c.Name == TestRecordConstants.AnalyteName_PRDLT).
                   FirstOrDefault();
               if (testItem != null)
               {
                   var element = new DataElement
                   {
                       Label = TestRecordConstants.ThermalProbeCheckTab_Label,
                       Value = testItem.IntQCL1Status == ValidationCode.Pass.ToString() ? "-" : LabelMgr.GetRuntimeLabel(testItem.IntQCL1Status),
                       DisplayOrder = 10,
                       GroupNum = 1,
                       Category = "Alert",
                       CategoryDisplayOrder = 1
                   };
                   return element;
               }
               else
                   return null;
           }
           set //Not be used but avoid the set method being considered DataMember
           {
           }
       }

       /// <summary>
       /// Takes the first annotation with Type "QCC" and Name "QCCCode" and shows its raw Value. A
       /// null or empty TestAnnotations list, or no match, returns null.
       /// </summary>
       public DataElement QCCCode
       {
           get
           {
               TestAnnotationDDO annoDDO = null;
               if (_QCRecordDDO.TestAnnotations != null && _QCRecordDDO.TestAnnotations.Count > 0)
               {
                   annoDDO = _QCRecordDDO.TestAnnotations.Where(c => c.Type == "QCC" && c.Name == "QCCCode").FirstOrDefault();
               }
               if (annoDDO != null)
               {
                   var element = new DataElement
                   {
                       Label = TestRecordLabelConstants.QualityCode,
                       Value = annoDDO.Value,
                       DisplayOrder = 10,
                       GroupNum = 1,
                       Category = "Alert",
                       CategoryDisplayOrder = 1
                   };
                   return element;
               }
               return null;
           }
           set //Not be used but avoid the set method being considered DataMember
           {
           }
       }

        /// <summary>
        /// Unlike QCCCode, this always returns an element, and its value defaults to "-". When a
        /// QCCCode annotation exists, its value and the device-model PKID form the cache key, and
        /// the runtime label of the cached lookup's Type is shown. A missing code or a cache miss
        /// leaves "-".
        /// </summary>
        public DataElement QCCErrorType
        {
           get
            {
                string errorValue = "-";
                TestAnnotationDDO annoDDO = null;
                if (_QCRecordDDO.TestAnnotations != null && _QCRecordDDO.TestAnnotations.Count > 0)
                {
                    annoDDO = _QCRecordDDO.TestAnnotations.Where(c => c.Type == "QCC" && c.Name == "QCCCode").FirstOrDefault();
                }
                if (annoDDO != null)
                {
                    //get QCCErrorType from QCCCode;                
                    string qcc = annoDDO.Value;
                    // Each read calls for the device-model ID and the cache again; nothing is
                    // stored on the view between reads.
                    string key = CachedQCCLookupDTO.GenerateDTOKey(DirectDBQuery.GetiSTAT1DeviceModelPKID(), qcc);
                    CachedQCCLookupDTO cachedQCCLookupDTO = AppCacheMgr.GetInstance().GetCachedQCCLookupByKey(key);

                    if (cachedQCCLookupDTO != null)
                    {
                        errorValue = LabelMgr.GetRuntimeLabel(cachedQCCLookupDTO.Type);
                    }
                }
                var element = new DataElement
                {
                    Label = TestRecordLabelConstants.ErrorType,
                    Value = errorValue,
                    DisplayOrder = 11,
                    GroupNum = 1,
                    Category = "Alert",
                    CategoryDisplayOrder = 1,
                };
                return element;
            }
           set //Not be used but avoid the set method being considered DataMember
           {
           }
        }

        /// <summary>
        /// Runs the same search as QCCCode but for Name "QCCDescription". DisplayOrder 12 places it
        /// after the code (10) and the error type (11) in the Alert category.
        /// </summary>
        public DataElement QCCDescription
        {
           get
           {
               TestAnnotationDDO annoDDO = null;
               if (_QCRecordDDO.TestAnnotations != null && _QCRecordDDO.TestAnnotations.Count > 0)
               {
                   annoDDO = _QCRecordDDO.TestAnnotations.Where(c => c.Type == "QCC" && c.Name == "QCCDescription").FirstOrDefault();
               }
               if (annoDDO != null)
               {
                   var element = new DataElement
                   {
                       Label = TestRecordLabelConstants.Description,
                       Value = annoDDO.Value,
                       DisplayOrder = 12,
                       GroupNum = 1,
                       Category = "Alert",
                       CategoryDisplayOrder = 1
                   };
                   return element;
               }
               return null;
           }
           set //Not be used but avoid the set method being considered DataMember
           {
           }
       }
        #endregion
    }
    #endregion
}
