/*
 * Produces the rows of the device panel for a test record. When the detail-view definition has
 * elements, visible elements are chosen by category for one specific device model name and by
 * group number 2 for every other model, then turned into rows. Otherwise five fixed rows are read
 * straight from the record's device, location, cartridge type and lot. Plain values are
 * HTML-encoded, and a missing fixed value shows UserControlConstants.EmptySeparator.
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
    public class DeviceDetailPanel : BaseDetailPanel
    {
        public DeviceDetailPanel() { }

        public DeviceDetailPanel(TestRecordDO record, DetailViewDTO detailViewDTO)
            : base(record, detailViewDTO)
        { }
        protected override string GetTitle()
        {
            return UserControlLabelConstants.Device;
        }
        protected override string GetImagePath()
        {
            return "images/dmicons/device.png";
        }
        protected override string GetCurrentPanelCss()
        {
            return "detailOperatorPos";
        }
        protected override string GetCurrentPanelLogoCss()
        {
            return "detailDeviceImgPos";
        }

        protected override List<KeyValueInfoDTO> GetDetailInfo(TestRecordDO record, DetailViewDTO detailViewDTO)
        {
            List<KeyValueInfoDTO> ret = new List<KeyValueInfoDTO>();

            // Both branches read record.Device, so record must not be null.
            if (detailViewDTO != null && detailViewDTO.Elements != null && detailViewDTO.Elements.Count() > 0)
            {
                List<DataElement> eles = null;
                // For this model the three category groups are each sorted by DisplayOrder and
                // then concatenated. All Device rows therefore come before Cartridge rows, and
                // those before LIS rows, whatever their DisplayOrder values; for example, a
                // Cartridge element with order 1 still follows a Device element with order 9.
                if (record.Device != null && record.Device.DeviceModel != null && record.Device.DeviceModel.Name == "i-STAT500")
                {
                    eles = detailViewDTO.Elements.Where(c => c.Category == "Device" && c.Visible == true).OrderBy(c => c.DisplayOrder).ToList();
                    eles.AddRange(detailViewDTO.Elements.Where(c => c.Category == "Cartridge" && c.Visible == true).OrderBy(c => c.DisplayOrder).ToList());
                    eles.AddRange(detailViewDTO.Elements.Where(c => c.Category == "LIS" && c.Visible == true).OrderBy(c => c.DisplayOrder).ToList());
                }
                else
                {
                    eles = detailViewDTO.Elements.Where(c => c.GroupNum == 2 && c.Visible == true).OrderBy(c => c.DisplayOrder).ToList();
                }

                KeyValueInfoDTO detailInfo;
                foreach (var e in eles)
                {
                    // Markup with non-whitespace text is used as-is as HTML. Otherwise the value
                    // goes through DashNullOrEmpty and is HTML-encoded, because the base table
                    // writes it unescaped.
                    detailInfo = new KeyValueInfoDTO()
                    {
                        Key = e.Label,
                        Value = string.IsNullOrWhiteSpace(e.Markup) ? HttpUtility.HtmlEncode(TestCommonUtils.DashNullOrEmpty(e.Value)) : e.Markup
                    };
                    // A Style containing the substring red, such as color:red, gives a plain value
                    // the red CSS class; markup keeps its own styling.
                    if (string.IsNullOrWhiteSpace(e.Markup) && e.Style != null && e.Style.Contains("red"))
                    {
                        detailInfo.ControlType = KeyValueInfoDTO.ControlType_redStr;
                    }
                    // Entries whose Value came out null are dropped rather than shown as empty
                    // rows.
                    if (detailInfo.Value != null)
                    {
                        ret.Add(detailInfo);
                    }
                }
                return ret;

            }



            // These fallback rows are used when there is no view definition or it has no elements.
            // Each row falls back to EmptySeparator when any object in its null chain is missing
            // or the text is empty.
            ret.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.Device + UserControlLabelConstants.UIColumnSeparator, Value = (record.Device == null || record.Device.DeviceModel == null || String.IsNullOrEmpty(record.Device.DeviceModel.Description)) ? UserControlConstants.EmptySeparator : HttpUtility.HtmlEncode(record.Device.DeviceModel.Description) });
            ret.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.DeviceName + UserControlLabelConstants.UIColumnSeparator, Value = (record.Device == null || String.IsNullOrEmpty(record.Device.Name)) ? UserControlConstants.EmptySeparator : HttpUtility.HtmlEncode(record.Device.Name) });
            ret.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.DeviceLocation + UserControlLabelConstants.UIColumnSeparator, Value = (record.Device == null || record.Device.Location == null || String.IsNullOrEmpty(record.Device.Location.Name)) ? UserControlConstants.EmptySeparator : HttpUtility.HtmlEncode(record.Device.Location.Name) });
            ret.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.Panel + UserControlLabelConstants.UIColumnSeparator, Value = (record.CartridgeType == null || String.IsNullOrEmpty(record.CartridgeType.Name)) ? UserControlConstants.EmptySeparator : HttpUtility.HtmlEncode(record.CartridgeType.Name) });
            ret.Add(new KeyValueInfoDTO() { Key = UserControlLabelConstants.CartridgeLot + UserControlLabelConstants.UIColumnSeparator, Value = (record.CartridgeLot == null || String.IsNullOrEmpty(record.CartridgeLot.LotNum)) ? UserControlConstants.EmptySeparator : HttpUtility.HtmlEncode(record.CartridgeLot.LotNum) });
            return ret;
        }

    }
}
