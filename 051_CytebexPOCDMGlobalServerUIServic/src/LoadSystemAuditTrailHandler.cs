/*
 * Answers an audit trail request. Process reads eight named parameters from the request and runs
 * the load inside DMExceptionMgr.Process; if the returned status reports failure, it turns the
 * response into an error. LoadSystemAuditTrail fetches the matching audit entries newest first,
 * along with an over-limit flag and a message. Only when the command is LoadSystemAuditTrail does
 * it also build dropdown lists of events, functions, users and app IDs; any other command returns
 * the entries alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    public class LoadSystemAuditTrailHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = base.CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            
           DMExceptionMgr.Process(() =>
           {
               // Each parameter is found by its exact name, and the one named UserID is passed on
               // as the user name. If a name is absent, FirstOrDefault yields null and reading
               // Value throws inside the delegate.
               response.Data = LoadSystemAuditTrail(request.Command, 
                        request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault().Value,
                        request.Parameters.Where(c => c.Name == "Event").FirstOrDefault().Value,
                        request.Parameters.Where(c => c.Name == "Function").FirstOrDefault().Value,
                        request.Parameters.Where(c => c.Name == "StartDate").FirstOrDefault().Value,
                        request.Parameters.Where(c => c.Name == "EndDate").FirstOrDefault().Value,
                        request.Parameters.Where(c => c.Name == "AppID").FirstOrDefault().Value,
                        request.Parameters.Where(c => c.Name == "ObjectID").FirstOrDefault().Value);
           }, status, null);

            // On failure, Data is replaced by the status message, so the client gets text instead
            // of a DTO.
            if (!status.Success)
            {
                response.Error = true;
                response.Data = status.Message;
            }
            return response;
        }

        private SystemAuditTrailDTO LoadSystemAuditTrail(string command, string username, string eventname, string functionname, string startDate, string endDate, string appID, string objectID)
        {
            AuditTrailMgr auditTrailMgr = new AuditTrailMgr();
            bool isOverLimit;
            string msg;
            SystemAuditTrailDTO global = new SystemAuditTrailDTO();
            List<AuditTrailDDO> ddos = auditTrailMgr.LoadSystemAuditTrail(username, eventname, functionname, startDate, endDate, appID, objectID, out isOverLimit, out msg);
            // Entries are ordered by CreateTime descending before conversion, so the newest entry
            // comes first.
            global.dtoList = AuditTrailConverters.AuditTrailsDOsToDTOs(ddos.OrderByDescending(c => c.CreateTime).ToList());
            global.IsOverLimit = isOverLimit;
            global.Msg = msg;
            // This compares against the enum member's name, so only this exact command string
            // builds the dropdown lists.
            if (command == GlobalUICommand.LoadSystemAuditTrail.ToString())
            {
                List<DropdownInformationDTO> totalEventlist = new List<DropdownInformationDTO>();
                foreach (AuditTrailEventName name in Enum.GetValues(typeof(AuditTrailEventName)))
                {
                    // Only event names found in the visible event list become options, and each
                    // label comes from LabelMgr.
                    if (AuditTrailMgr.LoadVisibleEventList().Contains(name.ToString()))
                    {
                        DropdownInformationDTO para = new DropdownInformationDTO
                        {
                            Name = name.ToString(),
                            Label = LabelMgr.GetRuntimeLabel(name.ToString())
                        };
                        totalEventlist.Add(para);
                    }
                }

                // Events are sorted by their internal name, not by their displayed label.
                global.eventList = totalEventlist.OrderBy(c => c.Name).ToList();

                
                global.funtionList = new List<DropdownInformationDTO>();
                int i = 0;

                // Only the first 21 AuditTrailFunctionType values, in declaration order, are
                // taken. The counter is incremented before the check, so the 21st value is added
                // and then the loop stops. For an enum of 25 values, 21 names are kept and then
                // sorted alphabetically.
                int sortfunctionlimit = 21;
                List<string> functionlist = new List<string>();
                foreach (AuditTrailFunctionType name in Enum.GetValues(typeof(AuditTrailFunctionType)))
                {
                    i = i + 1;
                    functionlist.Add(name.ToString());
                    if (i == sortfunctionlimit)
                    {
                        break;
                    }
                }

                functionlist.Sort();
                bool OCMEnabled = true;
                DataAccessor objDataAccess = new DataAccessor();

                // OverwriteChanges makes the query return database values instead of already
                // tracked ones.
                IQueryable<SysConfigValueDO> _dbQuery = objDataAccess.LoadQuery<SysConfigValueDO>(System.Data.Objects.MergeOption.OverwriteChanges);

                SysConfigValueDO OCMControlValue = _dbQuery.Where(c => c.Name == "OCMEnabled").FirstOrDefault();
                // Disposal comes after FirstOrDefault has run the query; disposing earlier would
                // leave the query without a context.
                objDataAccess.Dispose();
                // OCM options appear only when a row named OCMEnabled exists and its value is
                // exactly "1". A missing row or any other value, for example "true", hides OCM,
                // OCMBarcode and OCMManual.
                if (OCMControlValue == null || OCMControlValue.Value != "1")
                {
                    OCMEnabled = false;
                }

                foreach (string name in functionlist)
                {
                    if (OCMEnabled ||
                        ((name != AuditTrailFunctionType.OCM.ToString())
                        && (name != AuditTrailFunctionType.OCMBarcode.ToString())
                        && (name != AuditTrailFunctionType.OCMManual.ToString())))
                    {
                        // PVQCLotReceiving is left out whatever the OCM setting is.
                        if (name != AuditTrailFunctionType.PVQCLotReceiving.ToString())
                        {
                            DropdownInformationDTO functionpara = new DropdownInformationDTO()
                            {
                                Name = name,
                                Label = LabelMgr.GetRuntimeLabel(name)
                            };
                            global.funtionList.Add(functionpara);
                        }
                        
                    }
                }

                UserManager usermanager = new UserManager();
                global.userList = new List<DropdownInformationDTO>();
                // Each user appears with the user name as both the value and the label.
                foreach (MembershipUser user in usermanager.LoadAllDMUsers())
                {
                    DropdownInformationDTO para = new DropdownInformationDTO()
                    {
                        Name = user.UserName,
                        Label = user.UserName
                    };
                    global.userList.Add(para);
                }

                global.appIDList = new List<DropdownInformationDTO>();
                // App IDs keep their raw value as Name and take a runtime label for display.
                foreach (string item in AppConstants.GetAppIds())
                {
                    DropdownInformationDTO appIds = new DropdownInformationDTO()
                    {
                        Name = item,
                        Label = LabelMgr.GetRuntimeLabel(item)
                    };
                    global.appIDList.Add(appIds);
                }
                
            }
            return global;
        }
    }
}
