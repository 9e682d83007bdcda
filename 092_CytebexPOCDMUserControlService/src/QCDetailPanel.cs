/*
 * Produces the rows of the QC panel for a test record. With a populated detail-view definition,
 * visible elements of the QCType and Alert categories (for one device model) or of group 1 (for
 * the rest) become rows. Otherwise fixed rows show location, test time, type, control lot and
 * level when a QC file definition exists, and status. Test type and status text pass through
 * LabelMgr.GetRuntimeLabel rather than HTML encoding.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Cytebex.POC.DM.UserControlService
{
    public class QCDetailPanel : BaseDetailPanel
    {
        private string _AlertType { get; set; }
        public QCDetailPanel(string alertType, TestRecordDO record, DetailViewDTO detailViewDTO) : base(record, detailViewDTO)
        {
            _AlertType = alertType;
        }

        protected override string GetTitle()
        {
            return UserControlLabelConstants.QC;
        }
        protected override string GetImagePath()
        {
            return "images/dmicons/qc.png";
        }
        protected override string GetCurrentPanelCss()
        {
            return "detailPatientPos";
        }
        protected override string GetCurrentPanelLogoCss()
        {
            return "detailPatientImgPos";
        }

        protected override List<KeyValueInfoDTO> GetDetailInfo(TestRecordDO record, DetailViewDTO detailViewDTO)
        {
            List<KeyValueInfoDTO> ret = new List<KeyValueInfoDTO>();

            if (detailViewDTO != null && detailViewDTO.Elements != null && detailViewDTO.Elements.Count() > 0)
            {
                List<DataElement> eles = null;
                if (record.Device != null && record.Device.DeviceModel != null && record.Device.DeviceModel.Name == "i-STAT500")
                {
                    // Sorting by CategoryDisplayOrder and then DisplayOrder puts the two
                    // categories in their configured order instead of a fixed one; for example,
                    // orders (2,1), (1,5), (1,2) come out as (1,2), (1,5), (2,1).
                    eles = detailViewDTO.Elements.Where(c => (c.Category == "QCType" || c.Category == "Alert") && c.Visible == true).OrderBy(c => c.CategoryDisplayOrder).ThenBy(c => c.DisplayOrder).ToList();
                }
                else
                {

                    eles = detailViewDTO.Elements.Where(c => c.GroupNum == 1 && c.Visible == true).OrderBy(c => c.DisplayOrder).ToList();
                }
                foreach (var e in eles)
                {
                    // The same value rules apply as in the other panels: non-blank Markup is raw
                    // HTML, and anything else is DashNullOrEmpty output, HTML-encoded because the
                    // base table writes Value unescaped. A Style containing red adds the red class
                    // to plain values, and null values are skipped.
                    var detailInfo = new KeyValueInfoDTO()
                    {
                        Key = e.Label,
                        Value = string.IsNullOrWhiteSpace(e.Markup) ? HttpUtility.HtmlEncode(TestCommonUtils.DashNullOrEmpty(e.Value)) : e.Markup
                    };

                    if (string.IsNullOrWhiteSpace(e.Markup) && e.Style != null && e.Style.Contains("red"))
                    {
                        detailInfo.ControlType = KeyValueInfoDTO.ControlType_redStr;
                    }
                    if (detailInfo.Value != null)
                    {
                        ret.Add(detailInfo);
                    }
                }
                return ret;
            }

            // These fallback rows are used for an empty or missing view definition; missing pieces
            // show EmptySeparator.
            ret.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.Location + UserControlLabelConstants.UIColumnSeparator, Value = (record.Location == null || String.IsNullOrEmpty(record.Location.Name)) ? UserControlConstants.EmptySeparator : HttpUtility.HtmlEncode(record.Location.Name) });
            var resultTime = UserControlConstants.EmptySeparator;
            if (record.MeasureEndTime != null)
            {
                // The end time is turned into text, parsed back as a DateTimeOffset, and its
                // DateTime part is formatted. That part is the clock time with no offset
                // conversion.
                resultTime = DateUtilities.ConvertToDateTimeString(DateTimeOffset.Parse(record.MeasureEndTime.ToString()).DateTime);
            }
            ret.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.TestTime + UserControlLabelConstants.UIColumnSeparator, Value = resultTime });
            string testType = null;
            if (record.TestType != null) testType = record.TestType.Description;
            // The type text goes through the runtime label lookup rather than HtmlEncode; an empty
            // or missing description shows EmptySeparator.
            ret.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.Type + UserControlLabelConstants.UIColumnSeparator, Value = String.IsNullOrEmpty(testType) ? UserControlConstants.EmptySeparator : LabelMgr.GetRuntimeLabel(testType) });
            if (record != null)
            {
                // Control lot and level rows appear only for records with a QC file definition, so
                // other records simply have fewer rows.
                if (record.QCFileDef != null)
                {
                    ret.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.ControlLot + UserControlLabelConstants.UIColumnSeparator, Value = String.IsNullOrEmpty(record.QCFileDef.LotNum) ? UserControlConstants.EmptySeparator : HttpUtility.HtmlEncode(record.QCFileDef.LotNum) });
                    ret.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.ControlLevel + UserControlLabelConstants.UIColumnSeparator, Value = (record.QCFileDef.QCLevelRef == null || String.IsNullOrEmpty(record.QCFileDef.QCLevelRef.Description)) ? UserControlConstants.EmptySeparator : HttpUtility.HtmlEncode(record.QCFileDef.QCLevelRef.Description) });
                }

                KeyValueInfoDTO statusInfo = new KeyValueInfoDTO();
                statusInfo.Key = UserControlLabelConstants.Status;
                // Any status other than exactly Passed, including null, is wrapped in a red div;
                // for example, Failed renders red and Passed renders plain.
                if (record.Status != "Passed")
                {
                    statusInfo.Value = "<div style=\"color:red\">" + LabelMgr.GetRuntimeLabel(record.Status) + "</div>";
                }
                else
                {
                    statusInfo.Value = LabelMgr.GetRuntimeLabel(record.Status);
                }

                ret.Add(statusInfo);
            }
            return ret;
        }
    }
}
