/*
 * Lists the current user's user-defined alerts. It loads UIConfigDO entries whose UserID matches
 * and whose IsUDAlert is true. For each one it counts matching items over the given date range
 * through FilterMgr, builds a clickable HTML name and looks up a runtime label for the function
 * type. The result keeps the order in which the entries were loaded.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Cytebex.POC.DM.UserControlService
{
    public class UserDefineDS
    {
        public  List<UserDefineDTO> GetUserDefineAlerts(string CurrentUser,string startDate,string endDate)
        {
            var rtn = new List<UserDefineDTO>();
            using (DataAccessor da = new DataAccessor())
            {
                var udList = da.LoadQuery<UIConfigDO>().Where(c=>c.UserID == CurrentUser && c.IsUDAlert==true).ToList();
                foreach (var ud in udList)
                {
                    UserDefineDTO dto = new UserDefineDTO();
                    // Both dates are converted at time "00:00", and the values do not depend on
                    // the entry.
                    DateTime newStartDate = DateUtilities.ConvertToDateTime(startDate, "00:00");
                    DateTime newEndDate = DateUtilities.ConvertToDateTime(endDate, "00:00");
                    var count = FilterMgr.GetCount4FilterView(ud,newStartDate, newEndDate);
                    string funcTypeJs = HttpUtility.JavaScriptStringEncode(ud.FuncType);
                    string nameJs = HttpUtility.JavaScriptStringEncode(ud.Name);
                    // Encoding is layered: the arguments are JavaScript-string encoded for the
                    // quoted call, then the whole handler is attribute encoded, and the visible
                    // name is HTML encoded.
                    dto.Name = "<div id=\"" + HttpUtility.HtmlAttributeEncode(ud.FuncType + "_" + ud.Name) + "\" onclick=\"" + HttpUtility.HtmlAttributeEncode("UserDefineAlert.onClick('" + funcTypeJs + "','" + nameJs + "')") + "\">" + HttpUtility.HtmlEncode(ud.Name) + "</div>";
                    dto.FunctionName = LabelMgr.GetRuntimeLabel(ud.FuncType);
                    dto.AlertCount = count == 0 ? "0" :count.ToString();
                    rtn.Add(dto);
                }
                return rtn;
            }
        }
    }
}
