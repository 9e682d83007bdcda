/*
 * Turns a membership user into a titled panel holding a one-column table of detail rows.
 * UserDefineSectionPanel.Build follows a template pattern: it asks the subclass for title, image
 * path and two CSS classes, creates the frame through DetailSubPanel.CreatePanel, then appends a
 * table built from the subclass's detail rows. UserDefineSinglePanel supplies fixed strings and
 * one row with the user's name.
 */
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;


namespace Cytebex.POC.DM.UserControlService
{
    public abstract class UserDefineSectionPanel
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used; Build passes it unchanged to
        /// GetDetailInfo.
        /// </summary>
        private MembershipUser _CurrentUser;

        public UserDefineSectionPanel()
        {
        }

        public UserDefineSectionPanel(MembershipUser CurrentUser)
        {
            _CurrentUser = CurrentUser;
        }

        public Panel Build()
        {
            Panel panel = DetailSubPanel.CreatePanel(GetTitle(), GetImagePath(),
                GetCurrentPanelCss(), GetCurrentPanelLogoCss());
            MembershipUser UIConfig = _CurrentUser;
            Table infoTable = BuildDetailTable(GetDetailInfo(UIConfig));
            // The table is added after whatever CreatePanel already placed in the panel.
            panel.Controls.Add(infoTable);
            return panel;

        }

        protected virtual Table BuildDetailTable(List<KeyValueInfoDTO> info)
        {
            Table table = new Table();

            TableRow tableRow = new TableRow();
            TableCell tableCell = new TableCell();
            // Null gives one fallback row, but an empty list gives a table with no rows at all.
            if (info == null)
            {
                tableCell.Text = UserControlLabelConstants.Noinfoavailable;
                tableRow.Cells.Add(tableCell);
                table.Rows.Add(tableRow);
                return table;
            }

            foreach (KeyValueInfoDTO item in info)
            {
                tableRow = new TableRow();
                // Key and value share one cell joined by a space; for example, key "Name:" and
                // value "user1" give "Name: user1".
                tableCell = new TableCell { Text = item.Key + " " + item.Value };
                tableRow.Cells.Add(tableCell);
                table.Rows.Add(tableRow);
            }
            return table;
        }

        /// <summary>
        /// The default returns null, so a subclass that does not override this gets the no-info
        /// row.
        /// </summary>
        protected virtual List<KeyValueInfoDTO> GetDetailInfo(MembershipUser UIConfig)
        {
            return null;
        }



        protected abstract string GetImagePath();
        protected abstract string GetTitle();
        protected abstract string GetCurrentPanelCss();
        protected abstract string GetCurrentPanelLogoCss();
    }

    public class UserDefineSinglePanel : UserDefineSectionPanel
    {
        public UserDefineSinglePanel()
        {
        }

        public UserDefineSinglePanel(MembershipUser CurrentUser)
            : base(CurrentUser)
        {
        }
        protected override string GetTitle()
        {
            return UserControlLabelConstants.UserInfo;
        }

        protected override string GetImagePath()
        {
            return "images/dmicons/userdefined-alerts.png";
        }

        protected override string GetCurrentPanelCss()
        {
            return "detailPatientPos4certificate";
        }

        protected override string GetCurrentPanelLogoCss()
        {
            return "detailOperatorImgPos";
        }

        protected override List<KeyValueInfoDTO> GetDetailInfo(MembershipUser CurrentUser)
        {
            List<KeyValueInfoDTO> list = new List<KeyValueInfoDTO>();
            // A null user yields an empty list, not null, so the table ends up with no rows
            // instead of the no-info message.
            if (CurrentUser != null)
            {
                list.Add(new KeyValueInfoDTO { Key = UserControlLabelConstants.Name + UserControlLabelConstants.UIColumnSeparator, Value = CurrentUser.UserName });
            }
            return list;
        }
    }
    
}
