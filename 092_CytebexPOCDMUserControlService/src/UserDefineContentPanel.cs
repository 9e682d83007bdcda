/*
 * Builds the body of the alerts page that summarises the current user's user-defined alerts within
 * a date range. Build wraps the left section made by CreateUserDefinePanel. That method asks
 * UserDefineDS for the user's alerts by user name, passing the start and end dates as given. It
 * then renders them as a three-column table of name, function and alert count.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Cytebex.POC.DM.UserControlService
{
    public class UserDefineContentPanel
    {
        private MembershipUser _CurrentUser;

        /// <summary>
        /// CurrentUser must be non-null, since its UserName is read when the panel is built.
        /// </summary>
        public UserDefineContentPanel(MembershipUser CurrentUser)
        {
            _CurrentUser = CurrentUser;
        }

        public Panel Build(string startDate, string endDate)
        {
            Panel AlertDetailBody = new Panel();
            AlertDetailBody.CssClass = TestResultCss.contentRightBody;

            AlertDetailBody.Controls.Add(CreateUserDefinePanel(_CurrentUser, startDate, endDate));

            return AlertDetailBody;
        }

        /// <summary>
        ///  Create user-defined body for AlertDetails page
        /// </summary>
        /// <param name="CurrentUser"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        private Panel CreateUserDefinePanel(MembershipUser CurrentUser, string startDate, string endDate)
        {
            Panel sectionLeft = new Panel();
            sectionLeft.CssClass = "bodyItemsPos";

            Panel content = new Panel();
            content.CssClass = "bodySectionBG";

            content.Controls.Add(new Label() { Text = UserControlLabelConstants.AlertsInfo });

            //Check the alert count of each user define
            List<UserDefineDTO> dtoList = new List<UserDefineDTO>();

            //Get the user-define info
            UserDefineDS dbMgr = new UserDefineDS();
            // The dates pass through as strings; how they are parsed and filtered is up to
            // UserDefineDS.
            dtoList = dbMgr.GetUserDefineAlerts(CurrentUser.UserName, startDate, endDate);

            //Patient Information secitons
            Panel sectionContent = new Panel();
            sectionContent.CssClass = TestResultCss.bodyItemsPos;

            Panel testItemP = new Panel();
            testItemP.Controls.Add(_BuildUserDefineItem(dtoList));
            sectionContent.Controls.Add(testItemP);


            sectionLeft.Controls.Add(content);
            sectionLeft.Controls.Add(sectionContent);

            return sectionLeft;
        }

        /// <summary>
        /// Produces one header row plus one row per DTO in list order, so an empty list gives a
        /// table with only the header. The name cell carries the Width20percentClicked class,
        /// unlike the other cells.
        /// </summary>
        private Table _BuildUserDefineItem(List<UserDefineDTO> dtoList)
        {
            Table tbl = new Table();
            tbl.CellPadding = 0;
            tbl.CellSpacing = 0;
            tbl.BorderWidth = 0;
            tbl.CssClass = "wbcTbl floatLeft";

            TableHeaderRow firstLine = new TableHeaderRow();
            firstLine.Cells.Add(new TableCell() { Text = UserControlLabelConstants.Name, CssClass = "Width20percent gridTBLheader" });
            firstLine.Cells.Add(new TableCell() { Text = UserControlLabelConstants.Function, CssClass = "Width20percent gridTBLheader" });
            firstLine.Cells.Add(new TableCell() { Text = UserControlLabelConstants.Count, CssClass = "Width20percent gridTBLheader" });

            tbl.Rows.Add(firstLine);
            foreach (var dto in dtoList)
            {
                TableRow info = new TableRow();
                info.Cells.Add(new TableCell() { Text = dto.Name, CssClass = "Width20percentClicked" });
                info.Cells.Add(new TableCell() { Text = dto.FunctionName, CssClass = "Width20percent" });
                // AlertCount is assigned directly to Text, so the DTO supplies it already as a
                // string.
                info.Cells.Add(new TableCell() { Text = dto.AlertCount, CssClass = "Width20percent" });

                tbl.Rows.Add(info);

            }

            return tbl;
        }

    }
}
