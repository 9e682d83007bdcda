/*
 * Builds the list of display rows for the detail view of a calibration-verification QC test
 * record. The base class's GetDataElements collects the shared rows and then calls
 * GetTestTypeElements here. That method adds the cartridge rows, the exclude checkbox and the LIS
 * rows. It also adds the device comment rows and the QC file definition rows when those getters
 * return something. Each getter builds a new DataElement on every read, from the record held in
 * _QCRecordDDO or from the cached QC file definition found by the record's file key. Group,
 * category and display-order numbers on each element decide where it is placed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;


namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// Adds the QC-specific rows on top of the shared ones. The getters below read through
    /// _QCRecordDDO, so they need the record passed in to be a QCTestRecordDDO.
    /// </summary>
    public class DFCalVerDetailView<T>: DFCommonDetailView<T> where T:CommonTestRecordDDO
    {
        /// <summary>
        /// The same object as _DDO, typed as QCTestRecordDDO. It stays null when the record passed
        /// in is some other CommonTestRecordDDO.
        /// </summary>
        private QCTestRecordDDO _QCRecordDDO;
        public DFCalVerDetailView(T ddo)
        {
            // _DDO has to be set here because the base class has no constructor that takes the
            // record, and every base getter reads it.
            _DDO = ddo;
            if (_DDO is QCTestRecordDDO)
            {
                // The cast goes through object because C# allows no direct explicit conversion
                // from a type parameter to an arbitrary class type.
                _QCRecordDDO = (QCTestRecordDDO)(object)_DDO;
            }
        }

        /// <summary>
        /// The elements built here and in the base class use GroupNum values 1, 2 and 3, which
        /// matches this count.
        /// </summary>
        public override int  GetGroupCount()
        {
            return 3;
        }

        /// <summary>
        /// The first eight rows are always included. The device comments and each of the five QC
        /// file rows are appended only when their getter returns non-null. Each optional getter
        /// runs twice, once for the check and once for the add, so the element and any cache lookup
        /// are built twice.
        /// </summary>
        protected override List<DataElement> GetTestTypeElements()
        {
            List<DataElement> result = new List<DataElement>()
            {
                this.ResultStatus,
                this.CartridgeLot,
                this.CartridgeExpirationDate,
                this.RMTempExpirationDate,
                this.ExcludedFromReports,
                this.LISStatus,
                this.TransferTime,
                this.LISMsg,

            };
            // DeviceComments is null when the record has no comment text. It is an empty list when
            // every piece is filtered out, and then nothing is added.
            if (DeviceComments != null && DeviceComments.Count > 0 )
            {
                result.AddRange(this.DeviceComments);
            }
            if (FluidType != null)
            {
                result.Add(this.FluidType);
            }
            if (FluidProductCode != null)
            {
                result.Add(this.FluidProductCode);
            }
            if (Level != null)
            {
                result.Add(this.Level);
            }
            if (ControlLotNum != null)
            {
                result.Add(this.ControlLotNum);
            }
            if (CtrlExpirationDate != null)
            {
                result.Add(this.CtrlExpirationDate);
            }
            return result;
        }
        #region Alert Group
        protected DataElement ResultStatus
        {
            get
            {
                string resultStatus = string.Empty;
                string decisionMethod = string.Empty;
                // StatusDecision is compared with the enum member names as text. Any other value,
                // including null, leaves decisionMethod empty.
                if (_QCRecordDDO.StatusDecision == ResultStatusDecision.Auto.ToString())
                {
                    decisionMethod = TestRecordLabelConstants.DecisionMethod_Auto;
                }
                else if (_QCRecordDDO.StatusDecision == ResultStatusDecision.Manual.ToString())
                {
                    decisionMethod = TestRecordLabelConstants.DecisionMethod_Manual;
                }

                // Status is matched against four fixed strings, and any other status leaves the
                // value empty. Example: Status "Failed" with StatusDecision "Manual" passes the
                // failed label and the manual label as the two parameters of the
                // Msg_PhraseConnection_2 label.
                if (_QCRecordDDO.Status == "Passed")
                {
                    resultStatus = LabelMgr.GetParameterizedLabel("Msg_PhraseConnection_2", new string[] { TestRecordLabelConstants.Status_Passed, decisionMethod });
                }
                else if (_QCRecordDDO.Status == "Failed")
                {
                    resultStatus = LabelMgr.GetParameterizedLabel("Msg_PhraseConnection_2", new string[] { TestRecordLabelConstants.Status_Failed, decisionMethod });
                    
                }
                else if (_QCRecordDDO.Status == "NoResponse")
                {
                    resultStatus = LabelMgr.GetParameterizedLabel("Msg_PhraseConnection_2", new string[] { TestRecordLabelConstants.Status_NoResponse, decisionMethod });
                }
                else if (_QCRecordDDO.Status == "NotApplicable")
                {
                    resultStatus = LabelMgr.GetParameterizedLabel("Msg_PhraseConnection_2", new string[] { TestRecordLabelConstants.Status_NotApplicable, decisionMethod });
                }
                // DisplayOrder 2 places this ahead of the base class test and upload times, which
                // use orders 8 and 9 in the same Alert category.
                DataElement status = new DataElement
                {
                    Label = TestRecordLabelConstants.ResultStatus,
                    Value = resultStatus,
                    DisplayOrder = 2,
                    GroupNum = 1,
                    Category = "Alert",
                    CategoryDisplayOrder = 1
                };
                return status;
            }
            set { }
        }

        public List<DataElement> DeviceComments
        {
            get
            {
                String[] comments = null;
                // Null or empty comment text skips the split, and the getter then returns null
                // rather than an empty list.
                if ( !String.IsNullOrEmpty(_QCRecordDDO.Comment) )
                {
                    // Entries are separated by semicolons and empty pieces are dropped, so "A;;B;"
                    // yields two entries.
                    comments = _QCRecordDDO.Comment.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                }

                if  ( comments != null )
                {
                    List<DataElement> result = new List<DataElement>();
                    // The display order is counted separately from the loop index, so skipped
                    // entries leave no gaps: kept entries are numbered 1, 2, 3 and so on.
                    int disOrder = 1;
                    for (int i = 0; i < comments.Length; i++)
                    {
                        // Entries containing EVAS in any letter case are left out of the list.
                        if (!comments[i].ToUpper().Contains("EVAS"))
                        {
                            // The comment text itself becomes the label, and the value is left
                            // empty.
                            DataElement comment = new DataElement
                            {
                                Label = comments[i],
                                Value = string.Empty,
                                DisplayOrder = disOrder,
                                GroupNum = 1,
                                Category = "DeviceComments",
                                CategoryDisplayOrder = 2,
                                CategoryLabel = TestRecordLabelConstants.DeviceComments,
                            };
                            result.Add(comment);
                            disOrder++;
                        }
                    }

                    return result;
                }
                return null;
            }
            set { }
        }

        public DataElement FluidType
        {
            get
            {
                // Each file-based row needs the record's QC file definition key. Without the key,
                // or without a cache entry for it, the row is left out rather than shown with a
                // placeholder.
                if ( _QCRecordDDO.QCFileDefPKID == null )
                {
                    return null;
                }
                // The nullable key is converted to long for the cache lookup. This lookup is
                // repeated in all five file-based getters.
                CachedQCFileDefDTO fileDTO = AppCacheMgr.GetInstance().GetCachedQCFile(Convert.ToInt64(_QCRecordDDO.QCFileDefPKID));

                if (fileDTO == null)
                {
                    return null;
                }

                // DisplayOrder 1 to 5 across the file rows orders them as fluid, product code,
                // level, lot and expiration inside the QCType category. The exclude checkbox from
                // the base class follows them at order 6.
                DataElement fluidType = new DataElement
                {
                    Label = TestRecordLabelConstants.FluidName,
                    Value = fileDTO.FluidName,
                    DisplayOrder = 1,
                    GroupNum = 1,
                    Category = "QCType",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = TestRecordLabelConstants.CalVer,
                };
                return fluidType;
            }
            set { }
        }

        public DataElement FluidProductCode
        {
            get
            {
                if (_QCRecordDDO.QCFileDefPKID == null)
                {
                    return null;
                }
                CachedQCFileDefDTO fileDTO = AppCacheMgr.GetInstance().GetCachedQCFile(Convert.ToInt64(_QCRecordDDO.QCFileDefPKID));

                if (fileDTO == null)
                {
                    return null;
                }

                // The value comes from the file's ControlSource. The category label is the
                // liquid-control text rather than the CalVer text used by the other file rows.
                DataElement fluid = new DataElement
                {
                    Label = TestRecordLabelConstants.ProductCode,
                    Value = fileDTO.ControlSource,
                    DisplayOrder = 2,
                    GroupNum = 1,
                    Category = "QCType",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = TestRecordLabelConstants.LiquidControl,
                };
                return fluid;
            }
            set { }
        }

        public DataElement Level
        {
            get
            {
                if (_QCRecordDDO.QCFileDefPKID == null)
                {
                    return null;
                }
                CachedQCFileDefDTO fileDTO = AppCacheMgr.GetInstance().GetCachedQCFile(Convert.ToInt64(_QCRecordDDO.QCFileDefPKID));

                if (fileDTO == null)
                {
                    return null;
                }

                DataElement level = new DataElement
                {
                    Label = TestRecordLabelConstants.Level,
                    Value = fileDTO.LevelCode,
                    DisplayOrder = 3,
                    GroupNum = 1,
                    Category = "QCType",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = TestRecordLabelConstants.CalVer,
                };
                return level;
            }
            set { }
        }

        public DataElement ControlLotNum
        {
            get
            {
                if (_QCRecordDDO.QCFileDefPKID == null)
                {
                    return null;
                }
                CachedQCFileDefDTO fileDTO = AppCacheMgr.GetInstance().GetCachedQCFile(Convert.ToInt64(_QCRecordDDO.QCFileDefPKID));

                if (fileDTO == null)
                {
                    return null;
                }

                DataElement lotNum = new DataElement
                {
                    Label = TestRecordLabelConstants.LotNo,
                    Value = fileDTO.ControlLotNum,
                    DisplayOrder = 4,
                    GroupNum = 1,
                    Category = "QCType",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = TestRecordLabelConstants.CalVer,
                };
                return lotNum;
            }
            set { }
        }

        public DataElement CtrlExpirationDate
        {
            get
            {
                if (_QCRecordDDO.QCFileDefPKID == null)
                {
                    return null;
                }
                CachedQCFileDefDTO fileDTO = AppCacheMgr.GetInstance().GetCachedQCFile(Convert.ToInt64(_QCRecordDDO.QCFileDefPKID));

                if (fileDTO == null)
                {
                    return null;
                }
                // A missing control expiry date is shown as "-" instead of being passed to the
                // date formatter.
                string expireDate = (!fileDTO.ControlExpiredDate.HasValue) ? "-" : DateUtilities.ConvertToDateString(fileDTO.ControlExpiredDate);

                DataElement ctrlExpirationDate = new DataElement
                {
                    Label = TestRecordLabelConstants.ManufacturerExpirationDate,
                    Value = expireDate,
                    DisplayOrder = 5,
                    GroupNum = 1,
                    Category = "QCType",
                    CategoryDisplayOrder = 3,
                    CategoryLabel = TestRecordLabelConstants.CalVer,
                };
                return ctrlExpirationDate;
            }
            set { }
        }

        protected DataElement LISStatus
        {
            get
            {
                // The transfer status code is turned into display text through the runtime label
                // lookup.
                DataElement status = new DataElement
                {
                    Label = FilterLabelConstant.LISStatus_Label,
                    Value = LabelMgr.GetRuntimeLabel(this._QCRecordDDO.TransferStatus),
                    DisplayOrder = 1,
                    GroupNum = 3,
                    Category = "LIS",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = TestRecordLabelConstants.LIS,
                };
                // The value is HTML-encoded before it goes into the markup, so the text shows
                // literally inside the element with id sendtolistatus.
                status.Markup = "<div id='sendtolistatus'>" + HTMLTagEncoder.Encode(status.Value) + "</div>";
                return status;
            }
            set { }
        }

        protected DataElement TransferTime
        {
            get
            {
                DataElement time = new DataElement
                {
                    Label = FilterLabelConstant.TransferTime_Label,
                    ValueType = "DateTime",
                    Value = DateUtilities.ConvertToDateTimeString(this._QCRecordDDO.TransferTime),
                    DisplayOrder = 2,
                    GroupNum = 3,
                    Category = "LIS",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = TestRecordLabelConstants.LIS,
                };
                return time;
            }
            set { }
        }

        protected DataElement LISMsg
        {
            get
            {
                // A null or empty transfer message becomes "-". The same string feeds both Value
                // and the encoded Markup, so the two always agree.
                string value = string.IsNullOrEmpty(this._QCRecordDDO.TransferMsg) ? "-" : _QCRecordDDO.TransferMsg;
                DataElement lisMsg = new DataElement
                {
                    Label = FilterLabelConstant.LISMsg_Label,
                    Value = value,
                    DisplayOrder = 4,
                    Type = "text",
                    GroupNum = 3,
                    Category = "LIS",
                    CategoryDisplayOrder = 2,
                    CategoryLabel = TestRecordLabelConstants.LIS,
                    Style = string.Empty,
                    Markup = "<div class='textLISMessage'>" + HTMLTagEncoder.Encode(value) + "</div>",
                };
                return lisMsg;
            }
            set { }
        }
        #endregion
    }
}
