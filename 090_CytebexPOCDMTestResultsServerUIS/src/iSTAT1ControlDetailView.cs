/*
 * Builds detail-view elements for a QC record whose SampleID is shown as a control lot number. The
 * constructor keeps the record and casts it to QCTestRecordDDO. GetTestTypeElements then gathers,
 * in display order, the lot row, the QC level, exclusion, alert and failed-QC rows, the cartridge
 * lot, and three LIS rows numbered by DeviceGroup. The group count overrides return fixed values
 * of 3, 1 and 3.
 */
using System.Collections.Generic;
using System;
using System.Net;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.AppCacheMgmt;



namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// Every getter declared here reads _QCRecordDDO, which is set only when the record passed in
    /// is a QCTestRecordDDO.
    /// </summary>
    public class iSTAT1ControlDetailView<T> : CommonQCRecordDetailView<T> where T : CommonTestRecordDDO
    {
        QCTestRecordDDO _QCRecordDDO;

        #region ----------  Constructor  ----------

        public iSTAT1ControlDetailView(T ddo)
        {
            _DDO = ddo;

            if (_DDO is QCTestRecordDDO)
            {
                _QCRecordDDO = _DDO as QCTestRecordDDO;
            }
        }

        #endregion

        #region ----------  For DetailView  ----------

        public override int GetGroupCount()
        {
            return 3;
        }

        public override int GetQCCGroupCount()
        {
            return 1;
        }

        public override int GetExtraGroupCount()
        {
            return 3;
        }

        /// <summary>
        /// Each getter builds a new element when read here. Alerted and FailedQCAlert sit between
        /// the exclusion row and the cartridge lot.
        /// </summary>
        protected override List<DataElement> GetTestTypeElements()
        {
            List<DataElement> list = new List<DataElement>
            {
                //we are sure these are not null
                ControlLotNum, //result
                QCLevel,
                ExcludedFromReports,
                Alerted,
                FailedQCAlert,
                CartridgeLot,
                LISStatus,
                TransferTime,
                LISMsg
            };

            return list;
        }

        #region QC Info group
        /// <summary>
        /// The Lot number of the Control Material (CM) used to run the test.
        /// </summary>
        public DataElement ControlLotNum
        {
            // Takes the lot number from SampleID through _QCRecordDDO and places it in the group
            // numbered by QCGroup.DisplayOrder.
            get
            {
                DataElement dt = new DataElement()
                {
                    Label = TestRecordLabelConstants.ControlLotNum,
                    Value = _QCRecordDDO.SampleID,
                    DisplayOrder = 2,
                    GroupNum = QCGroup.DisplayOrder
                };
                return dt;
            }
            set { }
        }
        #endregion

        #region Device/LIS Info group


        #region LISStatus
        protected DataElement LISStatus
        {
            get
            {
                // TransferStatus is shown through LabelMgr.GetRuntimeLabel, and the label is also
                // HTML-encoded into a div with id sendtolistatus.
                DataElement dt = new DataElement()
                {
                    Label = FilterLabelConstant.LISStatus_Label,
                    Value = LabelMgr.GetRuntimeLabel(_QCRecordDDO.TransferStatus),
                    DisplayOrder = 6,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                dt.Markup = "<div id='sendtolistatus'>" + WebUtility.HtmlEncode(dt.Value) + "</div>";

                return dt;
            }
            set { }
        }
        #endregion

        #region TransferTime
        protected DataElement TransferTime
        {
            get
            {
                // Formatted by DateUtilities.ConvertToDateTimeString and tagged with ValueType
                // DateTime.
                DataElement dt = new DataElement()
                {
                    Label = FilterLabelConstant.TransferTime_Label,
                    ValueType = "DateTime",
                    Value = DateUtilities.ConvertToDateTimeString(_QCRecordDDO.TransferTime),
                    DisplayOrder = 7,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                return dt;
            }
            set { }
        }
        #endregion

        #region LISMsg
        protected DataElement LISMsg
        {
            get
            {
                // A null or empty TransferMsg shows "-"; the same value, HTML-encoded, fills the
                // textLISMessage div in Markup.
                string value = String.IsNullOrEmpty(_QCRecordDDO.TransferMsg) ? "-" : _QCRecordDDO.TransferMsg;

                DataElement dt = new DataElement()
                {
                    Label = FilterLabelConstant.LISMsg_Label,
                    Value = value,
                    DisplayOrder = 8,
                    Type = "text",
                    GroupNum = DeviceGroup.DisplayOrder,
                    Style = String.Empty,
                    Markup = "<div class='textLISMessage'>" +
                                WebUtility.HtmlEncode(value) + "</div>"
                };

                return dt;
            }
            set { }
        }

        #endregion

        #endregion
        #endregion
    }
}
