/*
 * Renders the disconnected information system view in two pieces. An abstract template class
 * builds a header block through DetailSubPanel from four overridable strings, then appends a table
 * of key/value rows from GetDetailInfo. ISDisconnectPanel fills those hooks with the device title,
 * icon, CSS and two detail rows. ISDisconnectContentPanel separately builds the right-hand body: a
 * history section with a status table and a comment section with an editable text box. Both keep
 * the connectivity record given at construction and read it only when Build runs.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.TemplateService;
using System.Web.UI.WebControls;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.UserControlService
{
    /// <summary>
    /// Template for header sections: subclasses supply title, image and CSS through the abstract
    /// getters and data rows through GetDetailInfo, and Build is where they are combined.
    /// </summary>
    public abstract class ISDisconnectHeaderSectionPanel
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, and is then handed to
        /// GetDetailInfo as null.
        /// </summary>
        private ConnectivityConfigDO _informationSystem;
        protected abstract string GetImagePath();
        protected abstract string GetTitle();
        protected abstract string GetCurrentPanelCss();
        protected abstract string GetCurrentPanelLogoCss();

        public ISDisconnectHeaderSectionPanel()
        {
        }

        public ISDisconnectHeaderSectionPanel(ConnectivityConfigDO infoSystem)
        {
            _informationSystem = infoSystem;
        }

        /// <summary>
        /// The header block is created first and the detail table appended after it, so the table
        /// renders below the title and logo.
        /// </summary>
        public Panel Build()
        {
            Panel panel = DetailSubPanel.CreatePanel(GetTitle(), GetImagePath(), GetCurrentPanelCss(), GetCurrentPanelLogoCss());
            var infoSystem = _informationSystem;

            // The base GetDetailInfo returns null, which makes BuildDetailTable produce its single
            // no-info row.
            Table resultTable = this.BuildDetailTable(GetDetailInfo(infoSystem));

            panel.Controls.Add(resultTable);

            return panel;
        }

        /// <summary>
        /// To Build detail content for Information System info
        /// </summary>
        /// <param name="info">status list</param>
        /// <returns> data Table for </returns>
        protected virtual Table BuildDetailTable(List<KeyValueInfoDTO> info)
        {
            Table resultTable = new Table();

            TableRow titleRow = new TableRow();
            TableCell dataCell = new TableCell();
            // A null list yields a one-cell table with the no-info label. An empty list yields a
            // table with no rows, because the initial row is added only in the null branch.
            if (info == null)
            {
                dataCell.Text = UserControlLabelConstants.Noinfoavailable;
                titleRow.Cells.Add(dataCell);
                resultTable.Rows.Add(titleRow);
                return resultTable;
            }

            foreach (var item in info)
            {
                // Each entry becomes its own one-cell row with key and value joined by a space;
                // for example key "A:" and value "B" give the text "A: B".
                titleRow = new TableRow();
                dataCell = new TableCell() {
                    Text = item.Key + " " + item.Value
                };
                titleRow.Cells.Add(dataCell);
                resultTable.Rows.Add(titleRow);
            }
            return resultTable;
        }

        /// <summary>
        /// The default hook returns null, so a subclass that does not override it shows the no-info
        /// row.
        /// </summary>
        protected virtual List<KeyValueInfoDTO> GetDetailInfo(ConnectivityConfigDO informationSystem)
        {
            return null;
        }
    }

    /// <summary>
    /// Device header section with a fixed title, icon path and CSS classes.
    /// </summary>
    public class ISDisconnectPanel : ISDisconnectHeaderSectionPanel
    {
        public ISDisconnectPanel() : base()
        {
        }
        public ISDisconnectPanel(ConnectivityConfigDO informationSystem) : base(informationSystem)
        {
        }

        protected override string GetTitle()
        {
            return "Device";
        }
        protected override string GetImagePath()
        {
            return "images/dmicons/device.png";
        }
        protected override string GetCurrentPanelCss()
        {
            return "detailPatientPos";
        }
        protected override string GetCurrentPanelLogoCss()
        {
            return "detailPatientImgPos";
        }

        /// <summary>
        /// Requires a non-null record because Name is read directly. The status row always carries
        /// the disconnected label, whatever the record holds.
        /// </summary>
        protected override List<KeyValueInfoDTO> GetDetailInfo(ConnectivityConfigDO informationSystem)
        {
            return new List<KeyValueInfoDTO>() {
                new KeyValueInfoDTO(){Key = UserControlLabelConstants.InformationSystemName+UserControlLabelConstants.UIColumnSeparator,Value = informationSystem.Name},
                new KeyValueInfoDTO(){Key = UserControlLabelConstants.ConnectionStatus+UserControlLabelConstants.UIColumnSeparator,Value = UserControlLabelConstants.Disconnected}
            };
        }
    }

    /// <summary>
    /// Right-hand body for the disconnected view, holding a history section and then a comment
    /// section inside one contentRightBody panel.
    /// </summary>
    public class ISDisconnectContentPanel
    {
        ConnectivityConfigDO _informationSystem;
        public ISDisconnectContentPanel(ConnectivityConfigDO informationSystem)
        {
            _informationSystem = informationSystem;
        }

        public Panel Build()
        {

            // The collection initializer adds the history panel before the comment panel, which
            // fixes their order in the markup.
            Panel result = new Panel()
            {
                CssClass = TestResultCss.contentRightBody,
                Controls = { CreateHistoryPanel(), CreateCommentPanel() }
            };

            return result;
        }

        /// <summary>HistoryPanel
        /// </summary>
        private Panel CreateHistoryPanel()
        {
            var panel = new Panel();
            panel.CssClass = TestResultCss.bodyHisPos;

            // A null information system gives an empty title, and BuildStatusTable shows its "no
            // info" row.
            var title = _informationSystem == null ? null : _informationSystem.ConnectorType;
            panel.Controls.Add(CreateTitlePanel(title));

            var statusPanel = new Panel();
            Table statusTable = BuildStatusTable(_informationSystem);
            statusPanel.Controls.Add(statusTable);

            panel.Controls.Add(statusPanel);

            return panel;
        }

        /// <summary>
        /// The parameter shadows the field of the same name. CreateHistoryPanel passes the field,
        /// so both refer to the same record.
        /// </summary>
        protected virtual Table BuildStatusTable(ConnectivityConfigDO _informationSystem)
        {
            // Fixed 720-pixel table. The first and third rows have three cells, and the second row
            // has a single cell.
            Table resultTable = new Table() { CellPadding = 3, CellSpacing = 0, Width = 720, CssClass = "wbcTbl" };
            TableRow titleRow = new TableRow();
            TableCell dataCell = new TableCell();
            // A null record gives a single no-info row, matching the header table's null case.
            if (_informationSystem == null)
            {
                dataCell.Text = UserControlLabelConstants.Noinfoavailable;
                titleRow.Cells.Add(dataCell);
                resultTable.Rows.Add(titleRow);
                return resultTable;
            }

            #region The first row of Information System Status Table
            titleRow = new TableRow();
            TableCell serviceNameCell = new TableCell();
            serviceNameCell.CssClass = "borderRightLight";
            serviceNameCell.Text = UserControlLabelConstants.ConnectorName + _informationSystem.ConnectorName;
            TableCell ISStatusCell = new TableCell();
            ISStatusCell.CssClass = "borderRightLight";
            // The connection status text comes from the record's ToString. The reported status is
            // always the disconnected label wrapped in a red span.
            ISStatusCell.Text = UserControlLabelConstants.ConnectionStatus + UserControlLabelConstants.UIColumnSeparator + _informationSystem.ToString();
            TableCell reportStatusCell = new TableCell();
            reportStatusCell.CssClass = "borderRightLight";
            reportStatusCell.Text = UserControlLabelConstants.ReportedStatus + UserControlLabelConstants.UIColumnSeparator + "<span class=\"red\">" + UserControlLabelConstants.Disconnected + "</span>";
            titleRow.Cells.Add(serviceNameCell);
            titleRow.Cells.Add(ISStatusCell);
            titleRow.Cells.Add(reportStatusCell);
            resultTable.Rows.Add(titleRow);
            #endregion

            #region 2nd Row
            titleRow = new TableRow();
            serviceNameCell = new TableCell();
            serviceNameCell.Text = UserControlLabelConstants.Type + UserControlLabelConstants.UIColumnSeparator + _informationSystem.ConnectorType;
            titleRow.Cells.Add(serviceNameCell);
            resultTable.Rows.Add(titleRow);
            #endregion

            #region 3nd Row
            titleRow = new TableRow();
            serviceNameCell = new TableCell();
            serviceNameCell.CssClass = "borderRightLight bordernone";
            // This row shows only the last download label and separator with an empty middle cell,
            // so it carries no values from the record.
            serviceNameCell.Text = UserControlLabelConstants.LastDownloadTime + UserControlLabelConstants.UIColumnSeparator;
            ISStatusCell = new TableCell();
            ISStatusCell.CssClass = "borderRightLight bordernone";
            ISStatusCell.Text = "";
            reportStatusCell = new TableCell();
            reportStatusCell.CssClass = "borderRightLight bordernone";
            reportStatusCell.Text = UserControlLabelConstants.Operational + UserControlLabelConstants.UIColumnSeparator + "<span class=\"red\">" + UserControlLabelConstants.No + "</span>";
            titleRow.Cells.Add(serviceNameCell);
            titleRow.Cells.Add(ISStatusCell);
            titleRow.Cells.Add(reportStatusCell);
            resultTable.Rows.Add(titleRow);
            #endregion

            return resultTable;
        }


        /// <summary>
        /// Comment section with a title bar and a 60-column by 8-row text box whose ID comes from
        /// ControlIDs.
        /// </summary>
        private Panel CreateCommentPanel()
        {
            var panel = new Panel();
            panel.CssClass = TestResultCss.bodyCommentPos;

            panel.Controls.Add(CreateTitlePanel(UserControlLabelConstants.Comments));

            var commentPanel = new Panel();
            commentPanel.CssClass = TestResultCss.addComments;
            var comments = new TextBox();
            comments.ID = ControlIDs.UserCommentID;
            comments.Columns = 60;
            comments.Rows = 8;
            commentPanel.Controls.Add(comments);

            panel.Controls.Add(commentPanel);

            return panel;
        }

        /// <summary>TitlePanel
        /// </summary>
        public Panel CreateTitlePanel(string titleName)
        {
            var panel = new Panel();
            panel.CssClass = "bodySectionBG";

            panel.Controls.Add(new Label { Text = titleName });

            return panel;
        }
    }
}
