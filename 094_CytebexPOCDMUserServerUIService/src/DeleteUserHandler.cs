/*
 * Deletes the user named by the request's first parameter, refuses the ADMIN account, and records
 * a DeleteUser audit event when the delete succeeds. The delete runs inside
 * DMExceptionMgr.Process, and its outcome is read back from the ExceptionStatusDO rather than
 * caught here.
 */
using System;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

using System.Web;
using System.Web.Security;
using Cytebex.POC.DM.ExceptionManagement;



using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.AudiTrailMgmt;

namespace Cytebex.POC.DM.UserServerUIService
{
    public class DeleteUserHandler : UserCmdHandler
    {
       
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = GetResponse( request);

            string userName = GetRequestUserName( request);

            UserRoleMgr mgr = new UserRoleMgr();

            string msg = String.Empty;

            //handle ADMIN account issue
            if (userName.ToUpper().Equals("ADMIN"))
            {
                // The name is upper-cased before the comparison, so "admin" and "Admin" are
                // refused too. This check runs before any call to DeleteUser.
                msg = UserLabelConst.User_DeleteError_Admin;

                response.Error = true;
                response.Data = msg;
                return response;

            }

            ExceptionStatusDO exStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>  mgr.DeleteUser(userName), exStatus);
  
            //if NO exception
            if (exStatus.Success)
            {
                // On success, Error and Data stay as GetResponse created them, and only the audit
                // record is added.
                IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();

                auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.AccountManagement
                                , AuditTrailEventName.DeleteUser
                                , false
                                , UserRoleMgr.GetCurrentLoginUserID()
                                , userName
                                , String.Empty
                                , LabelMgr.GetParameterizedLabel("UserDeleted_1", new string[] { userName })
                                , null);

            }
                //if exception
                else
                {

                    //set response
                    response.Error = true;
                    // The exception message is inserted into the Msg_FailedException_1 label.
                    response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exStatus.Message });

                }



            return response;

        }

    }

}
