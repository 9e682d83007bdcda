/*
 * Builds the detail view for a proficiency test record: the proficiency ID in the QC group, plus
 * exclusion, cartridge lot and LIS transfer fields. Status, time and message are read from the
 * QC-typed record cast in the constructor, and each property builds a new DataElement on every
 * read.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class iSTAT1ProficiencyDetailView<T> : CommonQCRecordDetailView<T> where T : CommonTestRecordDDO
    {
        /// <summary>
        /// Set only when the record is a QCTestRecordDDO and null otherwise. The LIS getters read
        /// it directly, so this view expects QC records.
        /// </summary>
        private QCTestRecordDDO _QCRecordDDO;

        public iSTAT1ProficiencyDetailView(T ddo)
        {
            _DDO = ddo;
            if (_DDO is QCTestRecordDDO)
            {
                _QCRecordDDO = _DDO as QCTestRecordDDO;
            }
        }

        public override int GetGroupCount()
        {
            return 3; //there are three groups
        }

        public override int GetQCCGroupCount()
        {
            return 1; //there is one group
        }

        public override int GetExtraGroupCount()
        {
            //PAT-2694, additional details partial view is replaced with test type details partial with head group only
            return 3;
        }

        protected override List<DataElement> GetTestTypeElements()
        {
            // ExcludedFromReports and CartridgeLot are not defined here and come from the base
            // view. The LIS fields reuse the device-group display orders 6, 7 and 8.
            var testTypeElements = new List<DataElement>() { ProficiencyID, ExcludedFromReports, CartridgeLot, LISStatus, TransferTime, LISMsg };
            return testTypeElements;
        }


        protected DataElement ProficiencyID
        {
            get
            {
                // The proficiency ID is the record's SampleID, placed in the QC group rather than
                // the device group.
                return new DataElement
                {
                    Label = TestRecordConstants.ProficiencyID_Label,
                    Value = _DDO.SampleID,
                    DisplayOrder = 2,
                    GroupNum = QCGroup.DisplayOrder
                };

            }
            set
            {
                //do nothing
            }
        }

        //IQCR-1041: LIS Status for Proficiency is not passed. Enabled LIS status for Proficiency and Simulator Test ( all QC ) .

        //PAT-7667
        protected DataElement LISStatus
        {
            get
            {
                DataElement de = new DataElement
                {
                    Label = FilterLabelConstant.LISStatus_Label,
                    Value = LabelMgr.GetRuntimeLabel(_QCRecordDDO.TransferStatus),
                    DisplayOrder = 6,
                    GroupNum = DeviceGroup.DisplayOrder
                };

                // Wraps the status label in a div with a fixed id, the same markup the patient
                // view produces.
                de.Markup = "<div id='sendtolistatus'>" + de.Value + "</div>";

                return de;
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement TransferTime
        {
            get
            {
                return new DataElement { Label = FilterLabelConstant.TransferTime_Label, ValueType = "DateTime", Value = DateUtilities.ConvertToDateTimeString(_QCRecordDDO.TransferTime), DisplayOrder = 7, GroupNum = DeviceGroup.DisplayOrder };
            }
            set
            {
                //do nothing
            }
        }

        protected DataElement LISMsg
        {
            get
            {
                // A null or empty message becomes "-". The markup gets the HTML-encoded text,
                // while Value keeps it unencoded.
                var transferMsg = string.IsNullOrEmpty(_QCRecordDDO.TransferMsg) ? "-" : _QCRecordDDO.TransferMsg;
                DataElement de = new DataElement
                {
                    Label = FilterLabelConstant.LISMsg_Label,
                    Value = transferMsg,
                    DisplayOrder = 8,
                    Type = "text",
                    GroupNum = DeviceGroup.DisplayOrder,
                    Style = string.Empty,
                    Markup = "<div class='textLISMessage'>" + WebUtility.HtmlEncode(transferMsg) + "</div>"
                };
                return de;
            }
            set
            {
                //do nothing
            }
        }

    }
}
