/*
 * Builds the rows shown on the detail page for a control (QC) test record. The constructor stores
 * the record, and keeps a typed QC reference when the record is a QCTestRecordDDO. Every property
 * getter reads that reference. GetTestTypeElements collects the alert, status, cartridge,
 * exclusion and LIS rows, then appends device comments and the liquid-control rows from the cached
 * QC file definition when they are available. Each getter builds a new DataElement on every read,
 * stamped with group, category and display order for layout, and every setter discards what it is
 * given.
 */
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// Detail view for control test records. It adds QC-specific rows (alerts, status, device
    /// comments, liquid-control data, LIS transfer) to the common detail view.
    /// </summary>
    public class DFControlDetailView<T> : DFCommonDetailView<T>
        where T : CommonTestRecordDDO
    {
        /// <summary>
        /// Typed view of _DDO. The getters in this class dereference it directly, so they need the
        /// view to be built from a QCTestRecordDDO.
        /// </summary>
        private QCTestRecordDDO _QCRecordDDO;

        /// <summary>
        /// Stores the record for the common view. The typed QC reference is set only when the
        /// runtime type matches; otherwise it stays null.
        /// </summary>
        public DFControlDetailView(T ddo)
        {
            _DDO = ddo;
            if (_DDO is QCTestRecordDDO)
            {
                _QCRecordDDO = _DDO as QCTestRecordDDO;
            }
        }

        /// <summary>
        /// Rows built in this class use GroupNum 1 (alerts, comments, liquid control) and GroupNum
        /// 3 (LIS).
        /// </summary>
        public override int GetGroupCount()
        {
            return 3;
        }

        protected override List<Framework.DataElement> GetTestTypeElements()
        {
            // The alert, status, cartridge, exclusion and LIS rows are always included. The rows
            // added below depend on what the record and cache hold.
            var result = new List<Framework.DataElement>
            {
                QCFailedAlert,
                ResultStatus,
                CartridgeLot,                //Framework.DataElement
                CartridgeExpirationDate,     //Framework.DataElement
                RMTempExpirationDate,        //Framework.DataElement
                ExcludedFromReports,
                LISStatus,
                TransferTime,
                LISMsg
            };
            // Each use of DeviceComments runs its getter again, so the comment text is split once
            // per reference. Null means there was no comment. A count of zero means every piece
            // was filtered out.
            if (DeviceComments!= null && DeviceComments.Count > 0)
            {
                result.AddRange(DeviceComments);
            }
            // These five getters return null under the same conditions: no QC file key, or no
            // cache entry for it. They are therefore normally added together or not at all.
            if (FluidType != null)
            {
                result.Add(FluidType);
            }
            if (FluidProductCode != null)
            {
                result.Add(FluidProductCode);
            }
            if (Level != null)
            {
                result.Add(Level);
            }
            if (ControlLotNum != null)
            {
                result.Add(ControlLotNum);
            }
            if (CtrlExpirationDate != null)
            {
                result.Add(CtrlExpirationDate);
            }
            return result;
        }

        /// <summary>
        /// Alert row at the top of group 1. Before it is returned, it is passed with its ID and the
        /// QC-failed flag label to _ProcessAlertItem, so that call can adjust it.
        /// </summary>
        protected Framework.DataElement QCFailedAlert
        {
            get
            {
                Framework.DataElement qcFailedAlert = new Framework.DataElement
                {
                    ID = "QCFAILED",
                    Label = TestRecordLabelConstants.Alerts,
                    DisplayOrder = 1,
                    GroupNum = 1,
                    Category ="Alert",
                    CategoryDisplayOrder =1,
                };
                _ProcessAlertItem(qcFailedAlert, "QCFAILED",
                                  TestRecordConstants.FlagName_QCFailed_Label);
                return qcFailedAlert;
            }
            // The setter ignores its value. Reads always rebuild the element, as with every
            // property below.
            set { }
        }

        protected Framework.DataElement ResultStatus
        {
            get
            {
                // Both strings stay empty when the stored value matches none of the branches. The
                // status row then shows an empty value.
                string _Status = string.Empty;
                string _Decision = string.Empty;
                // StatusDecision is stored as text and compared with the enum member name, such as
                // "Auto". Comparison is case-sensitive.
                if (_QCRecordDDO.StatusDecision == ResultStatusDecision.Auto.ToString())
                {
                    _Decision = TestRecordLabelConstants.DecisionMethod_Auto;
                }
                else if (_QCRecordDDO.StatusDecision == ResultStatusDecision.Manual.ToString())
                {
                    _Decision = TestRecordLabelConstants.DecisionMethod_Manual;
                }
                
                // Status is matched against fixed strings. Example: Status "Failed" with decision
                // "Manual" formats the "Msg_PhraseConnection_2" label with Status_Failed and
                // DecisionMethod_Manual as its two arguments.
                if (_QCRecordDDO.Status == "Passed")
                {
                    _Status = LabelMgr.GetParameterizedLabel("Msg_PhraseConnection_2", new string[] { TestRecordLabelConstants.Status_Passed, _Decision });
                }
                else if (_QCRecordDDO.Status == "Failed")
                {
                    _Status = LabelMgr.GetParameterizedLabel("Msg_PhraseConnection_2", new string[] { TestRecordLabelConstants.Status_Failed, _Decision });
                }
                else if (_QCRecordDDO.Status == "NoResponse")
                {
                    _Status = LabelMgr.GetParameterizedLabel("Msg_PhraseConnection_2", new string[] { TestRecordLabelConstants.Status_NoResponse, _Decision });
                }
                else if (_QCRecordDDO.Status == "NotApplicable")
                {
                    _Status = LabelMgr.GetParameterizedLabel("Msg_PhraseConnection_2", new string[] { TestRecordLabelConstants.Status_NotApplicable, _Decision });
                }


                // Placed second in the Alert category, right after the QC-failed alert.
                Framework.DataElement _resultStatus = new Framework.DataElement
                                        {
                                            Label = TestRecordLabelConstants.ResultStatus,
                                            Value = _Status,
                                            DisplayOrder = 2, GroupNum = 1,
                                            Category = "Alert",
                                            CategoryDisplayOrder = 1,
                                        };
                return _resultStatus;
            }
            set { }
        }
        public List<Framework.DataElement> DeviceComments
        {
            get
            {
                
                // Stays null when the record has no comment text, and the getter then returns null
                // instead of an empty list.
                string[] _comments = null;
                if (!string.IsNullOrEmpty(_QCRecordDDO.Comment))
                {
                    string[] delimiters = { ";" };
                    // Splits on semicolons and drops empty pieces. Example: "A;;B;" gives ["A",
                    // "B"].
                    _comments = _QCRecordDDO.Comment.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    
                }

                if (_comments != null)
                {
                    List<Framework.DataElement> dataList = new List<Framework.DataElement>();
                    int displayOrder = 1;
                    for (int i = 0; i < _comments.Length; i++)
                    {
                        // Pieces containing "EVAS" in any letter case are skipped. Skipped pieces
                        // do not use up a display order. Example: "X;evas 1;Y" gives X at order 1
                        // and Y at order 2.
                        if (!_comments[i].ToUpper().Contains("EVAS"))
                        {
                            // Each comment is shown as a label with an empty value, grouped under
                            // the DeviceComments category heading.
                            Framework.DataElement spo2 = new Framework.DataElement
                            {
                                Label = _comments[i],
                                Value = string.Empty,
                                DisplayOrder = displayOrder,
                                GroupNum = 1,
                                Category = "DeviceComments",
                                CategoryDisplayOrder = 2,
                                CategoryLabel = TestRecordLabelConstants.DeviceComments
                            };
                            dataList.Add(spo2);
                            displayOrder++;
                        }
                        
                    }
                    // Can be an empty list when every piece was filtered out.
                    return dataList;
                }
                return null;
            }
            set { }
        }
        
        public Framework.DataElement FluidType
        {
            get
            {
                // Records with no QC file definition key get no liquid-control row.
                if (!_QCRecordDDO.QCFileDefPKID.HasValue)
                {
                    return null;
                }
                else
                {
                    // Looks up the QC file definition in the shared application cache by key,
                    // converted to long. Each of the five liquid-control getters repeats this
                    // lookup.
                    CachedQCFileDefDTO _cachedQCFileDto = AppCacheMgr.GetInstance().GetCachedQCFile(Convert.ToInt64(_QCRecordDDO.QCFileDefPKID));
                    
                    // No cache entry for the key means the row is left out, not shown blank.
                    if (_cachedQCFileDto == null)
                        return null;

                    // The five liquid-control rows share category "QCType" at category order 3 and
                    // use display orders 1 to 5 in this order: fluid name, product code, level,
                    // lot number, expiration date.
                    Framework.DataElement _fluidName = new Framework.DataElement
                    {
                        Label = TestRecordLabelConstants.FluidName, Value = _cachedQCFileDto.FluidName,
                        DisplayOrder = 1, GroupNum = 1,
                        Category = "QCType",
                        CategoryDisplayOrder = 3, CategoryLabel = TestRecordLabelConstants.LiquidControl
                    };
                    return _fluidName;
                }
            }
            set { }
        }
        
        public Framework.DataElement FluidProductCode
        {
            get
            {
                if (!_QCRecordDDO.QCFileDefPKID.HasValue)
                {
                    return null;
                }
                else
                {
                    CachedQCFileDefDTO _cachedQCFileDto = AppCacheMgr.GetInstance().GetCachedQCFile(Convert.ToInt64(_QCRecordDDO.QCFileDefPKID));

                    if (_cachedQCFileDto == null)
                        return null;
                    
                    // The product-code row takes its value from the cached ControlSource field.
                    Framework.DataElement _fluidProductCode = new Framework.DataElement
                    {
                        Label = TestRecordLabelConstants.ProductCode,
                        Value = _cachedQCFileDto.ControlSource, DisplayOrder = 2, GroupNum = 1,
                        Category = "QCType",
                        CategoryDisplayOrder = 3, CategoryLabel = TestRecordLabelConstants.LiquidControl
                    };
                    return _fluidProductCode;
                }
            }
            set { }
        }
        
        public Framework.DataElement Level
        {
            get
            {
                if (!_QCRecordDDO.QCFileDefPKID.HasValue)
                {
                    return null;
                }
                else
                {
                    CachedQCFileDefDTO _cachedQCFileDto = AppCacheMgr.GetInstance().GetCachedQCFile(Convert.ToInt64(_QCRecordDDO.QCFileDefPKID));

                    if (_cachedQCFileDto == null)
                        return null;

                    Framework.DataElement _levelCode = new Framework.DataElement
                    {
                        Label = TestRecordLabelConstants.Level, Value = _cachedQCFileDto.LevelCode,
                        DisplayOrder = 3, GroupNum = 1,
                        Category = "QCType",
                        CategoryDisplayOrder = 3, CategoryLabel = TestRecordLabelConstants.LiquidControl
                    };
                    return _levelCode;
                }
            }
            set { }
        }
        
        public Framework.DataElement ControlLotNum
        {
            get
            {
                if (!_QCRecordDDO.QCFileDefPKID.HasValue)
                {
                    return null;
                }
                else
                {
                    CachedQCFileDefDTO _cachedQCFileDto = AppCacheMgr.GetInstance().GetCachedQCFile(Convert.ToInt64(_QCRecordDDO.QCFileDefPKID));

                    if (_cachedQCFileDto == null)
                        return null;

                    Framework.DataElement _controlLotNum = new Framework.DataElement
                    {
                        Label = TestRecordLabelConstants.LotNo, Value = _cachedQCFileDto.ControlLotNum,
                        DisplayOrder = 4, GroupNum = 1,
                        Category = "QCType",
                        CategoryDisplayOrder = 3, CategoryLabel = TestRecordLabelConstants.LiquidControl
                    };
                    return _controlLotNum;
                }
            }
            set { }
        }
        
        public Framework.DataElement CtrlExpirationDate
        {
            get
            {
                if (!_QCRecordDDO.QCFileDefPKID.HasValue)
                {
                    return null;
                }
                else
                {
                    CachedQCFileDefDTO _cachedQCFileDto = AppCacheMgr.GetInstance().GetCachedQCFile(Convert.ToInt64(_QCRecordDDO.QCFileDefPKID));

                    if (_cachedQCFileDto == null)
                        return null;

                    // A missing control expiration date is shown as "-". Otherwise the date is
                    // formatted through DateUtilities.
                    string expireddate = _cachedQCFileDto.ControlExpiredDate.HasValue ? DateUtilities.ConvertToDateString(_cachedQCFileDto.ControlExpiredDate).ToString() : "-";
                    
                    Framework.DataElement _controlExpiredDate = new Framework.DataElement { Label = TestRecordLabelConstants.ManufacturerExpirationDate, Value = expireddate, DisplayOrder = 5, GroupNum = 1, Category = "QCType", CategoryDisplayOrder = 3, CategoryLabel = TestRecordLabelConstants.LiquidControl };
                    return _controlExpiredDate;
                }
            }
            set { }
        }

        protected Framework.DataElement LISStatus
        {
            get
            {

                // The stored transfer status is turned into display text by the runtime label
                // lookup. This is first in the LIS category of group 3.
                Framework.DataElement _lisStatus = new Framework.DataElement
                                                   {
                                                       Label = FilterLabelConstant.LISStatus_Label,
                                                       Value =
                                                           LabelMgr.
                                                           GetRuntimeLabel(
                                                               _QCRecordDDO.TransferStatus),
                                                                DisplayOrder = 1, GroupNum = 3,
                                                                Category = "LIS",
                                                                CategoryDisplayOrder = 2,
                                                                CategoryLabel = TestRecordLabelConstants.LIS
                                                   };
                // Markup holds the same status text wrapped in a div with the fixed id
                // "sendtolistatus".
                _lisStatus.Markup = "<div id='sendtolistatus'>" + _lisStatus.Value + "</div>";
                return _lisStatus;
            }
            set { }
        }

        protected Framework.DataElement TransferTime
        {
            get
            {

                // ValueType marks the value as a date-time. The transfer time is formatted as a
                // date-time string by DateUtilities.
                Framework.DataElement _transferTime = new Framework.DataElement
                                                      {
                                                          Label =
                                                              FilterLabelConstant
                                                              .TransferTime_Label,
                                                          ValueType = "DateTime",
                                                          Value =
                                                              DateUtilities.
                                                              ConvertToDateTimeString(
                                                                  _QCRecordDDO.
                                                                      TransferTime),
                                                         DisplayOrder = 2,
                                                          GroupNum = 3,
                                                          Category = "LIS",
                                                         CategoryDisplayOrder = 2,
                                                         CategoryLabel = TestRecordLabelConstants.LIS
                                                      };
                return _transferTime;
            }
            set { }
        }

        protected Framework.DataElement LISMsg
        {
            get
            {
                // An empty or null transfer message is shown as "-" so the row is never blank.
                string _lisMsg = string.IsNullOrEmpty(_QCRecordDDO.TransferMsg)
                                     ? "-"
                                     : _QCRecordDDO.TransferMsg;
                // Display order 4 follows TransferTime at 2 in the LIS category; order 3 is not
                // used by rows built here.
                Framework.DataElement _lisMessage = new Framework.DataElement
                                                    {
                                                        Label =
                                                            FilterLabelConstant
                                                            .LISMsg_Label,
                                                        Value = _lisMsg,
                                                        DisplayOrder = 4,
                                                        Type = "text",
                                                        GroupNum = 3,
                                                        Category = "LIS",
                                                        CategoryDisplayOrder = 2,
                                                        CategoryLabel = TestRecordLabelConstants.LIS,
                                                        Style = "",
                                                        Markup = "<div class='textLISMessage'>" + System.Net.WebUtility.HtmlEncode(_lisMsg) + "</div>"
                                                    };

                return _lisMessage;
            }
            set { }
        }
    }
}
