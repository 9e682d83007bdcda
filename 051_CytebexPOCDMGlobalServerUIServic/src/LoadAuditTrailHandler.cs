/*
 * Answers an audit-trail request. Process reads six named parameters and runs LoadSystemAuditTrail
 * inside DMExceptionMgr.Process, then checks the ExceptionStatusDO it passed in.
 * LoadSystemAuditTrail gets matching entries from AuditTrailMgr, sorts them newest first and
 * copies the over-limit flag and message. When the command is
 * GlobalUICommand.LoadSystemAuditTrail, it also fills the event, function, user and app ID
 * dropdown lists, so other commands receive only the entries. If the call fails, the response is
 * flagged as an error and its Data holds the exception message.
 */
#region Includes
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;


#endregion  Includes

namespace Cytebex.POC.DM.GlobalServerUIService
{
    #region Public class
    public class LoadAuditTrailHandler : BaseHandler
    {
        #region Public Override Methods

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            //1) Run requested method
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(
                () =>
                {
                    // Each parameter is looked up by name, and a missing one makes FirstOrDefault
                    // return null, so reading .Value throws inside the lambda. The UserID value is
                    // passed as the username argument.
                    response.Data = LoadSystemAuditTrail(request.Command, request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault().Value,
                                request.Parameters.Where(c => c.Name == "Event").FirstOrDefault().Value,
                                                    request.Parameters.Where(c => c.Name == "Function").FirstOrDefault().Value,
                                                         request.Parameters.Where(c => c.Name == "Time").FirstOrDefault().Value,
                                                          request.Parameters.Where(c => c.Name == "AppID").FirstOrDefault().Value,
                                                         request.Parameters.Where(c => c.Name == "ObjectID").FirstOrDefault().Value
                                                          );
                },
                exceptionStatus,
                null);

            // Any DTO already stored in Data is overwritten by the message, so the client receives
            // either the audit data or the error text.
            if (exceptionStatus.Success == false)
            {
                response.Error = true;
                response.Data = exceptionStatus.Message;
            }

            return response;

        }
        #endregion

        #region Private methods

        private SystemAuditTrailDTO LoadSystemAuditTrail(string command, string username, string eventname, string functionname, string time, string appID, string objectID)
        {
            AuditTrailMgr mgr = new AuditTrailMgr();
          
                SystemAuditTrailDTO dto = new SystemAuditTrailDTO();
            bool isOverLimit;
            string msg;
                // isOverLimit and msg come back as out values and are copied to the DTO unchanged.
                List<AuditTrailDDO> ds = mgr.LoadSystemAuditTrail(username, eventname, functionname, time, appID, objectID,out isOverLimit,out msg);
                // Entries are sorted by CreateTime descending before conversion, so the newest
                // entry comes first.
                dto.dtoList = AuditTrailConverters.AuditTrailsDOsToDTOs(ds.OrderByDescending(c => c.CreateTime).ToList());
                dto.IsOverLimit = isOverLimit;
                dto.Msg = msg;
                // The dropdown lists are built only for this command; for any other command this
                // method leaves them unset.
                if (command == GlobalUICommand.LoadSystemAuditTrail.ToString())
                {
                    List<DropdownInformationDTO> eventlist = new List<DropdownInformationDTO>();
                    foreach (AuditTrailEventName v in System.Enum.GetValues(typeof(AuditTrailEventName)))
                    {
                        // LoadVisibleEventList is called again for each enum value. Only events it
                        // names are offered, each labelled through LabelMgr, and the list is then
                        // sorted by Name.
                        if (AuditTrailMgr.LoadVisibleEventList().Contains(v.ToString()))
                        {
                            DropdownInformationDTO page = new DropdownInformationDTO() { Name = v.ToString(), Label = LabelMgr.GetRuntimeLabel(v.ToString()) };
                            eventlist.Add(page);
                        }
                    }
                    dto.eventList = eventlist.OrderBy(c => c.Name).ToList();

                    dto.funtionList = new List<DropdownInformationDTO>();

                    // i counts the function types taken and j caps them at 20, so only the first
                    // 20 values in the order Enum.GetValues returns are kept. The alphabetical
                    // sort runs after this cut, not before it.
                    int i = 0;
                    int j = 20;
                    List<string> functionlist = new List<string>();
                    foreach (AuditTrailFunctionType v2 in System.Enum.GetValues(typeof(AuditTrailFunctionType)))
                    {
                        i++;
                        functionlist.Add(v2.ToString());
                        if (i == j)
                        {
                            break;
                        }

                    }
                    functionlist.Sort();

                //hide links and OCMTesting unless OCM is enabled
                    bool ocmEnabled=true;
                    DataAccessor m_DataAccessor = new DataAccessor();
                    // OCM counts as enabled only when an OCMEnabled row exists and its Value is
                    // exactly "1". A missing row or any other value, such as "0" or "true", turns
                    // it off.
                    SysConfigValueDO sysOCMEnabledValueDO = m_DataAccessor.LoadQuery<SysConfigValueDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "OCMEnabled").FirstOrDefault();
                    m_DataAccessor.Dispose();
                    if (sysOCMEnabledValueDO == null || sysOCMEnabledValueDO.Value != "1")
                    {
                        ocmEnabled = false;
                    }
                    foreach (string v2 in functionlist)
                    {
                        // With OCM off, LinkToMachine, UnLinkingFromMachine and OCMTesting are
                        // left out. RestoreDatabase is left out in every case. The remaining
                        // entries keep the alphabetical order from the sort.
                        if (ocmEnabled || (v2 != AuditTrailFunctionType.LinkToMachine.ToString()
                           && v2 != AuditTrailFunctionType.UnLinkingFromMachine.ToString()
                           && v2 != AuditTrailFunctionType.OCMTesting.ToString()))
                        {

                            //the following functios are outside scope 
                            if( v2 != AuditTrailFunctionType.RestoreDatabase.ToString())
                            { 
                                DropdownInformationDTO page = new DropdownInformationDTO() { Name = v2, Label = LabelMgr.GetRuntimeLabel(v2) };
                                dto.funtionList.Add(page);
                            }
                        }

                    }

                    UserManager mgr2 = new UserManager();
                    dto.userList = new List<DropdownInformationDTO>();
                    // User names fill both Name and Label, with no LabelMgr lookup.
                    foreach (System.Web.Security.MembershipUser user in mgr2.LoadAllDMUsers())
                    {
                        DropdownInformationDTO page = new DropdownInformationDTO() { Name = user.UserName, Label = user.UserName };
                        dto.userList.Add(page);
                    }

                    dto.appIDList = new List<DropdownInformationDTO>();
                    // App IDs keep the order GetAppIds returns and get their labels from LabelMgr.
                    foreach (string v3 in AppConstants.GetAppIds())
                    {
                        DropdownInformationDTO page = new DropdownInformationDTO() { Name = v3, Label = LabelMgr.GetRuntimeLabel(v3) };
                        dto.appIDList.Add(page);
                    }

                }         

            return dto;
        }
        #endregion
    }
    #endregion
}
