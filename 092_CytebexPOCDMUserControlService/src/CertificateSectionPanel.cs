/*
 * Abstract base for a titled sub-panel that holds a two-column key/value table about one operator.
 * Build asks the subclass for the title, image path and two CSS classes, creates the frame through
 * DetailSubPanel.CreatePanel, and then adds the table built from GetDetailInfo.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.UserControlService
{
    public abstract class CertificateSectionPanel
    {
        private OperatorDO _Operator;

        /// <summary>
        /// Leaves the operator null, so GetDetailInfo receives null.
        /// </summary>
        public CertificateSectionPanel()
        {
        }

        public CertificateSectionPanel(OperatorDO opr)
        {
            _Operator = opr;
        }
        /// <summary>
        /// build panel components
        /// </summary>
        public Panel Build()
        {
            Panel panel = DetailSubPanel.CreatePanel(GetTitle(), GetImagePath(), GetCurrentPanelCss(), GetCurrentPanelLogoCss());
            OperatorDO Operator = _Operator;
            Table table = BuildDetailTable(GetDetailInfo(Operator));
            panel.Controls.Add(table);
            return panel;
        }

        protected abstract string GetImagePath();

        protected abstract string GetTitle();

        protected abstract string GetCurrentPanelCss();

        protected abstract string GetCurrentPanelLogoCss();

        /// <summary>
        /// build detail panel table
        /// </summary>
        /// <param name="info"></param>
        protected virtual Table BuildDetailTable(List<KeyValueInfoDTO> info)
        {
            // A null list gives one row with the no-info text, while an empty list gives an empty
            // table. Keys go in a right-aligned cell and values in a plain cell, and both are set
            // as the cell Text exactly as given.
            Table table = new Table();
            TableRow row = new TableRow();
            TableCell cell = new TableCell();
            if (info == null)
            {
                cell.Text = TemplateService.UserControlLabelConstants.Noinfoavailable;
                row.Cells.Add(cell);
                table.Rows.Add(row);
                return table;
            }
            foreach (KeyValueInfoDTO kvInfo in info)
            {
                row = new TableRow();
                row.Cells.Add(new TableCell() { Text = kvInfo.Key, CssClass = "alignRight" });
                row.Cells.Add(new TableCell() { Text = kvInfo.Value });
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// The default returns null, which Build turns into the no-info row. Subclasses override it
        /// to supply rows.
        /// </summary>
        protected virtual List<KeyValueInfoDTO> GetDetailInfo(OperatorDO opr)
        {
            return null;
        }
    }
}
