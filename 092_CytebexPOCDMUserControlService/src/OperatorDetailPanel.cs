/*
 * Produces the rows of the operator panel for a test record. With a populated detail-view
 * definition, visible Operator-category elements (for one device model) or group-3 elements (for
 * the rest) become rows, and plain values may be wrapped in a div that carries the element key as
 * its id. Without one, it shows name, ID and certified rows from the record. The ID row gets an
 * alert icon when the result data source reported the operator ID as invalid.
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
using System.Web.UI.WebControls;

namespace Cytebex.POC.DM.UserControlService
{
    public class OperatorDetailPanel : BaseDetailPanel
    {
        /// <summary>
        /// Computed once in the constructor. The parameterless constructor leaves it false, so no
        /// ID alert is shown.
        /// </summary>
        private bool _isFlaggedInvalidID;

        public OperatorDetailPanel() { }
        public OperatorDetailPanel(ResultBaseDS resultDS, TestRecordDO record, DetailViewDTO detailViewDTO)
            : base(record, detailViewDTO)
        {
            // resultDS must be non-null. The flag is fixed at construction, so later changes to
            // the record are not reflected.
            _isFlaggedInvalidID = resultDS.IsFlaggedInvalidOperatorID(record);
        }

        protected override string GetTitle()
        {
            return UserControlLabelConstants.Operator;
        }
        protected override string GetImagePath()
        {
            return "images/dmicons/operator.png";
        }
        protected override string GetCurrentPanelCss()
        {
            return "detailDevicePos";
        }
        protected override string GetCurrentPanelLogoCss()
        {
            return "detailOperatorImgPos";
        }

        protected override List<KeyValueInfoDTO> GetDetailInfo(TestRecordDO record, DetailViewDTO detailViewDTO = null)
        {
            List<KeyValueInfoDTO> ret = new List<KeyValueInfoDTO>();

            if (detailViewDTO != null && detailViewDTO.Elements != null && detailViewDTO.Elements.Count() > 0)
            {
                List<DataElement> eles = null;
                if (record.Device != null && record.Device.DeviceModel != null && record.Device.DeviceModel.Name == "i-STAT500")
                {
                    eles = detailViewDTO.Elements.Where(c => c.Category == "Operator" && c.Visible == true).OrderBy(c => c.DisplayOrder).ToList();
                }
                else
                {
                    eles = detailViewDTO.Elements.Where(c => c.GroupNum == 3 && c.Visible == true).OrderBy(c => c.DisplayOrder).ToList();
                }
                KeyValueInfoDTO detailInfo;
                foreach (var e in eles)
                {
                    detailInfo = new KeyValueInfoDTO()
                    {
                        Key = e.Label,
                    };
                    // The order of precedence is markup, then keyed div, then plain encoded value;
                    // for example, Key opCode with no markup gives a div with id opCode around the
                    // encoded value. The key is attribute-encoded and the value HTML-encoded,
                    // because the base table renders Value unescaped.
                    if (!string.IsNullOrWhiteSpace(e.Markup))
                    {
                        detailInfo.Value = e.Markup;
                    }
                    else if (!string.IsNullOrWhiteSpace(e.Key))
                    {
                        detailInfo.Value = "<div id='" + HttpUtility.HtmlAttributeEncode(e.Key) + "'>" + HttpUtility.HtmlEncode(TestCommonUtils.DashNullOrEmpty(e.Value)) + "</div>";
                    }
                    else
                    {
                        detailInfo.Value = HttpUtility.HtmlEncode(TestCommonUtils.DashNullOrEmpty(e.Value));
                    }
                    // Only plain values, including keyed divs, can get the red class from a Style
                    // containing red.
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
            string name = UserControlConstants.EmptySeparator;
            OperatorDO op = record.Operator;
            // The name is formatted from its first, middle and last parts before encoding; with no
            // operator the row shows EmptySeparator.
            if (op != null) { name = HttpUtility.HtmlEncode(StringUtilities.FormatNameUIDisplay(op.FirstName, op.MiddleName, op.LastName)); }
            ret.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.Name + UserControlLabelConstants.UIColumnSeparator, Value = name });

            // The flagged variant adds the alert image and opidMulti, which BaseDetailPanel uses
            // as the anchor ID and label CSS class next to the ID value.
            if (_isFlaggedInvalidID)
            {
                ret.Add(new KeyValueInfoDTO()
                {
                    Key = UserControlLabelConstants.ID + UserControlLabelConstants.UIColumnSeparator,
                    Value = (record.Operator == null || String.IsNullOrEmpty(record.Operator.Code)) ? UserControlConstants.EmptySeparator : HttpUtility.HtmlEncode(record.Operator.Code),
                    AlertImage = SharedImages.GetImageSrc(SharedImages.opidAlert),
                    AlertCss = "opidMulti"
                });
            }
            else
            {
                ret.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.ID + UserControlLabelConstants.UIColumnSeparator, Value = (record.Operator == null || String.IsNullOrEmpty(record.Operator.Code)) ? UserControlConstants.EmptySeparator : HttpUtility.HtmlEncode(record.Operator.Code) });
            }
            // A null OperatorCertified counts as not certified and shows No.
            bool isCertified = false;
            if (record.OperatorCertified != null)
            {
                isCertified = (bool)record.OperatorCertified;
            }
            ret.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.Certified + UserControlLabelConstants.UIColumnSeparator, Value = isCertified ? UserControlLabelConstants.Yes : UserControlLabelConstants.No });

            return ret;
        }
    }
}
