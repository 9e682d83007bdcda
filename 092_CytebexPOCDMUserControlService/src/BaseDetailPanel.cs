/*
 * Builds an ASP.NET WebForms panel that shows one test record as a two-column key/value table.
 * Subclasses supply the title, icon path and CSS classes, and override GetDetailInfo to turn the
 * record and an optional detail-view definition into rows. Build first creates the panel shell,
 * then asks for the rows, then appends the table. The constructor stores the record and view, and
 * they are read only when Build runs.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Cytebex.POC.DM.UserControlService
{
    public abstract class BaseDetailPanel
    {
        private TestRecordDO _TestRecord { get; set; }
        private DetailViewDTO _DetailViewDTO { get; set; }
        public BaseDetailPanel() { }

        public BaseDetailPanel(TestRecordDO record, DetailViewDTO detailViewDTO = null)
        {
            // The parameterless constructor leaves both fields null, so GetDetailInfo then
            // receives nulls.
            _TestRecord = record;
            _DetailViewDTO = detailViewDTO;
        }

        protected abstract string GetImagePath();
        protected abstract string GetTitle();
        protected abstract string GetCurrentPanelCss();
        protected abstract string GetCurrentPanelLogoCss();

        public Panel Build()
        {
            Panel panel = DetailSubPanel.CreatePanel(GetTitle(), GetImagePath(), GetCurrentPanelCss(), GetCurrentPanelLogoCss());
            Table detailTable = BuildDetailTable(GetDetailInfo(_TestRecord, _DetailViewDTO));
            panel.Controls.Add(detailTable);
            return panel;
        }

        protected virtual Table BuildDetailTable(List<KeyValueInfoDTO> info)
        {
            Table table = new Table();

            // Only a null list produces the single no-info row; an empty list produces a table
            // with no rows. The base GetDetailInfo returns null, so a subclass that does not
            // override it always shows this row.
            if (info == null)
            {
                TableRow notTestNotFoundRow_Device = new TableRow();
                TableCell notFoundCell = new TableCell();
                notFoundCell.BorderWidth = 4;
                notFoundCell.Text = UserControlLabelConstants.Noinfoavailable;
                notTestNotFoundRow_Device.Cells.Add(notFoundCell);
                table.Rows.Add(notTestNotFoundRow_Device);
                return table;
            }

            foreach (var item in info)
            {
                TableRow row = new TableRow();
                TableCell keyCell = new TableCell();
                keyCell.Controls.Add(new Label() { Text = item.Key });

                TableCell valueCell = new TableCell();

                Label valueText = new Label();
                // Label.Text is written out without HTML encoding, so Value must already be
                // encoded or be intended markup. ControlType becomes the CSS class, for example
                // the red class that subclasses set.
                valueText.Text = item.Value;
                valueText.CssClass = item.ControlType;
                valueCell.Controls.Add(valueText);
                // An alert is added only when AlertImage has text. It is placed in a Label inside
                // an anchor, and both the anchor ID and the label CSS class come from AlertCss.
                if (!String.IsNullOrEmpty(item.AlertImage))
                {
                    System.Web.UI.HtmlControls.HtmlAnchor anchorImg = new System.Web.UI.HtmlControls.HtmlAnchor();
                    anchorImg.ID = item.AlertCss;
                    Label imgText = new Label();
                    imgText.Text = item.AlertImage;
                    imgText.CssClass = item.AlertCss;
                    anchorImg.Controls.Add(imgText);
                    valueCell.Controls.Add(anchorImg);
                }
                row.Cells.Add(keyCell);
                row.Cells.Add(valueCell);
                table.Rows.Add(row);
            }
            return table;
        }

        protected virtual List<KeyValueInfoDTO> GetDetailInfo(TestRecordDO record, DetailViewDTO detailViewDTO = null)
        {
            return null;
        }
    }
}
