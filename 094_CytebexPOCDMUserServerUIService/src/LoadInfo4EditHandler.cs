/*
 * Gathers what an edit screen needs for one user, namely the user's details, every role and the
 * user's saved locations, into one FullInformation4Edit sent as the response data. The loading
 * runs inside DMExceptionMgr.Process, and a failure replaces the data with a formatted error
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;

using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserManagement;


namespace Cytebex.POC.DM.UserServerUIService
{
    public class LoadInfo4EditHandler : UserCmdHandler
    {

        /// <summary>
        /// Container returned as Data on success. AllRoles holds every role, not only the ones the
        /// user has.
        /// </summary>
        public class FullInformation4Edit
        {
            public UserDetailDTO UserData { get; set; }

            public DataElement[] AllRoles { get; set; }

            public List<LocationNodeDTO> Locations { get; set; }

        }

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = GetResponse( request);
            ExceptionStatusDO exStatus = new ExceptionStatusDO();


            //1. wrap the execption around
            DMExceptionMgr.Process(() => _LoadInfo4Edit(request, response), exStatus);

            //2. if no error
            if (exStatus.Success)
            {
                response.Error = false;
            }
            //3. error
            else
            {                
                //set response
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exStatus.Message });

            }

            return response;
        }

        private void _LoadInfo4Edit(RequestDO request, ResponseDO response)
        {
            // The login comes from the parameter named "LoginUserName". If that parameter is
            // absent, FirstOrDefault yields null and reading Value throws inside the wrapped call.
            String loginUserName = request.Parameters.Where(c => c.Name == "LoginUserName").FirstOrDefault().Value;

            FullInformation4Edit info = new FullInformation4Edit();

            UserRoleMgr mgr = new UserRoleMgr();

            info.UserData = mgr.LoadDetailUser(loginUserName);

            info.AllRoles = mgr.LoadRoleDataElements();
            
            info.Locations = mgr.GetSavedLocation(loginUserName);


            // Data is set only after all three loads finish, so a failure part-way never sends a
            // partial object.
            response.Data = info;

        }


    }
}
