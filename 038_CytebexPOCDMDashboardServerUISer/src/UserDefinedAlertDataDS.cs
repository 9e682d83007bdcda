/*
 * Lists the current user's own saved alert views for the dashboard, newest first. Each view comes
 * with the count its filter yields over the given date range.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;


namespace Cytebex.POC.DM.DashboardServerUIService
{
    /// <summary>
    /// UserDefinedAlert Dashboard represent common methods for user defined alert Dashboard UI.
    /// </summary>
    public class UserDefinedAlertDataDS
    {
        /// <summary>
        /// Retrieve the UserDefinedAlert data.
        /// </summary>
        /// <returns></returns>
        public static List<DashboardItemDTO> retrieveUserDefinedAlertData(DateTime StartDate, DateTime EndDate)
        {
            var resultData = new List<DashboardItemDTO>();
            UserManager userMgr = new UserManager();
            String CurrentUser = userMgr.GetCurrentLoginUserID();

            DataAccessor accessor = new DataAccessor();
            // The query keeps only the logged-in user's configurations that are flagged as
            // user-defined alerts. OverwriteChanges makes the loaded entities take the database
            // values over any values already held in the context.
            List<UIConfigDO> uiconfigList = accessor.LoadQuery<UIConfigDO>(MergeOption.OverwriteChanges).Where(c => c.UserID == CurrentUser && c.IsUDAlert == true).OrderByDescending(c => c.CreateTime).ToList();

            foreach (var item in uiconfigList)
            {
                var dataitem = new DashboardItemDTO();
                dataitem.count = FilterMgr.GetCount4FilterView(item, StartDate, EndDate);
                dataitem.label = item.Name;

                // The id joins the function type and the name with an underscore, e.g. type Alert
                // and name Late give Alert_Late; two views that share both would get the same id.
                dataitem.id = item.FuncType + "_" + item.Name;
                resultData.Add(dataitem);
            }

            return resultData;
        }
    }
}
