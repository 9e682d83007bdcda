/*
 * Builds the detail view for a proficiency QC test record as a flat list of DataElement entries,
 * each tagged with a group number, category and display order for the caller to lay out. The
 * constructor stores the record as the generic _DDO and, when it is a QCTestRecordDDO, also as
 * _QCRecordDDO, which every getter in this class reads. GetTestTypeElements gathers the alert
 * status, the inherited cartridge and expiry fields, the proficiency ID, the report exclusion, the
 * LIS fields and then any device comments. Each getter builds new elements on every read, and the
 * setters do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.SQLDataAcess;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    #region DFProficiencyDetailView class
    public class DFProficiencyDetailView<T> : DFCommonDetailView<T> where T : CommonTestRecordDDO
    {
        /// <summary>
        /// Set only when the constructor receives a QCTestRecordDDO; otherwise it stays null, and
        /// the getters below read it without a check, so this view expects that type.
        /// </summary>
        private QCTestRecordDDO _QCRecordDDO;

        public DFProficiencyDetailView(T ddo)
        {
            _DDO = ddo;
            if (_DDO is QCTestRecordDDO)
                _QCRecordDDO = _DDO as QCTestRecordDDO;
        }

        /// <summary>
        /// Elements built in this class use GroupNum 1 for general and alert fields and GroupNum 3
        /// for LIS fields.
        /// </summary>
        public override int GetGroupCount()
        {
            return 3;
        }

        #region common methods

        /// <summary>
        /// The list order is the order the caller receives the elements. CartridgeLot,
        /// CartridgeExpirationDate, RMTempExpirationDate and ExcludedFromReports are inherited
        /// members that sit among the fields built here.
        /// </summary>
        protected override List<DataElement> GetTestTypeElements()
        {
            List<DataElement> list = new List<DataElement>()
            {
                ResultStatus, CartridgeLot, CartridgeExpirationDate, RMTempExpirationDate, ProficiencyID, ExcludedFromReports, LISStatus, TransferTime, LISMsg
            };
            //Add device comments
            if (DeviceComments != null && DeviceComments.Count > 0)
            {
                // Reading DeviceComments again re-splits the comment, so the list appended here is
                // a second, fresh build of the same elements that were null-checked above.
                list.AddRange(DeviceComments);
            }

            return list;
        }

        #endregion

        #region Common properties - could belongs to either category

        /// <summary>
        /// Joins the status and how it was decided into one localized phrase using the
        /// Msg_PhraseConnection_2 template. For example, Status "Failed" with StatusDecision
        /// "Manual" passes Status_Failed and DecisionMethod_Manual as the two parameters. A status
        /// other than the four matched strings leaves Value empty. A decision that is neither
        /// Automatic nor Manual passes an empty decision method.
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
        /// Produces one element per semicolon-separated entry of Comment and drops empty entries
        /// and any entry containing EVAS. Returns null when Comment is null or empty, but returns
        /// an empty list when every entry is dropped. For example, "Low temp;EVAS chk;;Retest"
        /// gives "Low temp" with DisplayOrder 1 and "Retest" with DisplayOrder 2.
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
                    //For Proficiency, show all device comments other than "EVAS"
                    int index = 1;
                    for (int i = 0; i < comments.Length; i++)
                    {
                        // The entry is uppercased first, so the match ignores case: "evas" or
                        // "Evas" anywhere in the text also drops the entry.
                        if (!comments[i].ToUpper().Contains("EVAS") )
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
        /// Shows the record's SampleID in the QCType category under the Proficiency label.
        /// </summary>
        public DataElement ProficiencyID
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
                    CategoryLabel = TestRecordLabelConstants.Proficiency
                };
                return element;
            }
            set //Not be used but avoid the set method being considered DataMember
            {
            }
        }
        #endregion

        #region Category: LIS Tab
        /// <summary>
        /// Value is the runtime label for TransferStatus, and Markup wraps that same text in the
        /// div with id sendtolistatus.
        /// </summary>
        protected DataElement LISStatus
        {
            get
            {
                var element = new DataElement
                {
                    Label = FilterLabelConstant.LISStatus_Label,
                    Value = LabelMgr.GetRuntimeLabel(_QCRecordDDO.TransferStatus),
                    DisplayOrder = 1,
                    GroupNum = 3,
                    Category = "LIS",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = TestRecordLabelConstants.LIS
                };
                element.Markup = "<div id='sendtolistatus'>" + element.Value + "</div>";
                return element;
            }
            set//Not be used but avoid the set method being considered DataMember
            {
            }
        }

        /// <summary>
        /// Value holds the transfer time already converted to a string, and ValueType marks it as a
        /// DateTime.
        /// </summary>
        protected DataElement TransferTime
        {
            get
            {
                var element = new DataElement
                {
                    Label = FilterLabelConstant.TransferTime_Label,
                    ValueType = "DateTime",
                    Value = DateUtilities.ConvertToDateTimeString(_QCRecordDDO.TransferTime),
                    DisplayOrder = 2,
                    GroupNum = 3,
                    Category = "LIS",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = TestRecordLabelConstants.LIS
                };
                return element;
            }
            set//Not be used but avoid the set method being considered DataMember
            {
            }
        }

        /// <summary>
        /// A null or empty TransferMsg becomes "-" so the row is never blank. Value keeps the raw
        /// text, and Markup holds the HTML-encoded form, so a message "a&lt;b" appears as
        /// "a&amp;lt;b" inside the div.
        /// </summary>
        protected DataElement LISMsg
        {
            get
            {
                string transferMsg = string.IsNullOrEmpty(_QCRecordDDO.TransferMsg) ? "-" : _QCRecordDDO.TransferMsg;
                var element = new DataElement
                {
                    Label = FilterLabelConstant.LISMsg_Label,
                    Value = transferMsg,
                    DisplayOrder = 4,
                    Type = "text",
                    GroupNum = 3,
                    Category = "LIS",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = TestRecordLabelConstants.LIS,
                    Style = string.Empty,
		            Markup = "<div class='textLISMessage'>" + System.Net.WebUtility.HtmlEncode(transferMsg) + "</div>"
                };
                return element;
            }
            set//Not be used but avoid the set method being considered DataMember
            {
            }
        }
        #endregion
    }
    #endregion
}
