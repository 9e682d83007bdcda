/*
 * Creates a user account from a UI request. The named request parameters are gathered into a
 * UserDetailDTO, the password and login are checked, and UserRoleMgr.CreateUser performs the
 * insert. Each failed check returns at once with Error set and a label constant as Data, so later
 * steps never run. An AddNewUser audit record, naming the current login user as actor and the new
 * login as target, is written only when CreateUser reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.UserServerUIService
{
    class CreateUserHandler : UserCmdHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = GetResponse(request);

            //BuildUserDetail
            UserDetailDTO user = BuildUserDetail(request);
 

            //1 Password Complexity Validation
            if (!UserManager.IsPasswordComplex(user.Password))
            {
                // Complexity is checked before the character check, so a weak password is reported
                // as a complexity failure even when it also holds characters that
                // ValidateUserLogin rejects.
                response.Error = true;
                response.Data = UserLabelConst.Password_Complexity;
                return response;
            }

            //2 User Login and Password can't contain invalid characters (SQL statement)
            if (!UserManager.ValidateUserLogin(user.LoginID)
                ||
                !UserManager.ValidateUserLogin(user.Password))
            {
                // The login and the password go through the same ValidateUserLogin check, and
                // failing either gives the shared Invalid_Input label without saying which field
                // was rejected.
                response.Error = true;
                response.Data = CommonBusinessLabel.Invalid_Input; 

                return response;
            }

            UserRoleMgr mgr = new UserRoleMgr();

            // CreateUser reports its outcome as a string, and anything other than the Success name
            // is passed back unchanged as the error text.
            string status = mgr.CreateUser(user);

            if (status.Equals(UserStatus.Success.ToString()))
            {
                IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();

                // The audit label is filled with the new login, for example "Newuseradded_1" with
                // { "jdoe" }. It is written only after a successful insert, so a failed create
                // leaves no audit record.
                auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.AccountManagement
                    , AuditTrailEventName.AddNewUser
                    , false
                    , UserRoleMgr.GetCurrentLoginUserID()
                    , user.LoginID
                , String.Empty
                                , LabelMgr.GetParameterizedLabel("Newuseradded_1", new string[] { user.LoginID })
                               , null);



                response.Error = false;
                response.Data = UserStatus.Success.ToString();
            }
            else
            {
                response.Error = true;
                response.Data = status;
            }

            return response;

        }

        /// <summary>
        /// Each field is read from the first request parameter whose Name equals the UserField
        /// member's name. A missing parameter becomes String.Empty, so the text fields are never
        /// null.
        /// </summary>
        protected UserDetailDTO BuildUserDetail(RequestDO request)
        {
            List<CommandParameterDO> list = request.Parameters;


            UserDetailDTO user = new UserDetailDTO();
                user.LoginID = list.Where(c => c.Name.Equals(UserField.LoginID.ToString())).FirstOrDefault()==null?
                               String.Empty:list.Where(c => c.Name.Equals(UserField.LoginID.ToString())).FirstOrDefault().Value;
                user.Password = list.Where(c => c.Name.Equals(UserField.Password.ToString())).FirstOrDefault() == null ?
                                String.Empty : list.Where(c => c.Name.Equals(UserField.Password.ToString())).FirstOrDefault().Value;
                user.FullName = list.Where(c => c.Name.Equals(UserField.FullName.ToString())).FirstOrDefault() == null ?
                                 String.Empty : list.Where(c => c.Name.Equals(UserField.FullName.ToString())).FirstOrDefault().Value;
                user.Email = list.Where(c => c.Name.Equals(UserField.Email.ToString())).FirstOrDefault() == null ?
                               String.Empty : list.Where(c => c.Name.Equals(UserField.Email.ToString())).FirstOrDefault().Value;
                user.Address = list.Where(c => c.Name.Equals(UserField.Address.ToString())).FirstOrDefault() == null ?
                              String.Empty : list.Where(c => c.Name.Equals(UserField.Address.ToString())).FirstOrDefault().Value;
                user.WorkPhone = list.Where(c => c.Name.Equals(UserField.WorkPhone.ToString())).FirstOrDefault() == null ?
                                 String.Empty : list.Where(c => c.Name.Equals(UserField.WorkPhone.ToString())).FirstOrDefault().Value;
                user.CellPhone = list.Where(c => c.Name.Equals(UserField.CellPhone.ToString())).FirstOrDefault() == null ?
                                String.Empty : list.Where(c => c.Name.Equals(UserField.CellPhone.ToString())).FirstOrDefault().Value;
                user.Comment = list.Where(c => c.Name.Equals(UserField.Comment.ToString())).FirstOrDefault() == null ?
                               String.Empty : list.Where(c => c.Name.Equals(UserField.Comment.ToString())).FirstOrDefault().Value;
                String roleStr = list.Where(c => c.Name.Equals(UserField.Role.ToString())).FirstOrDefault() == null ?
                              String.Empty : list.Where(c => c.Name.Equals(UserField.Role.ToString())).FirstOrDefault().Value;

                // Roles arrive joined with '~', so "Admin~Viewer" gives { "Admin", "Viewer" }. A
                // missing role parameter yields String.Empty, and splitting that gives a
                // one-element array holding an empty string, not an empty array.
                user.Roles = roleStr.Split(new char[] { '~' });



                String locationStr =  list.Where(c => c.Name.Equals(UserField.Location.ToString())).FirstOrDefault() == null ?
                                    String.Empty : list.Where(c => c.Name.Equals(UserField.Location.ToString())).FirstOrDefault().Value;

                // Unlike roles, a missing, empty or whitespace-only location string gives an empty
                // array. Otherwise "A~B" splits into { "A", "B" }.
                if (String.IsNullOrWhiteSpace(locationStr))
                {
                    user.AssignedLocations = new string[0];
                }
                else
                {
                    user.AssignedLocations = locationStr.Split(new char[] { '~' });
                }
            return user;
        }


    }
}
