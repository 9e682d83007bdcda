/*
 * Serves a UI service layer with user, role and user-to-location management, combining ASP.NET
 * Membership and Roles with location rows read and written through DataAccessor. Profile fields
 * other than email travel through UserExtension, which is built from a MembershipUser or from DTO
 * fields and produces the string stored in the membership Comment. Create and update write the
 * membership record first, then role links, then UserByFacilityDO rows. UpdateUser builds its
 * audit diff before changing anything, because the diff reads the current membership values, roles
 * and location rows. The private helpers at the end turn location ids into names and compare role
 * and location lists regardless of order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.UserServerUIService
{
    /// <summary>
    /// The class has no fields, so instances carry no state between calls. Each method creates its
    /// own UserManager, or uses a DataAccessor from GetInstance or from a using block.
    /// </summary>
    public class UserRoleMgr
    {
        /// <summary>
        /// load all the users in DB
        /// </summary>
        /// <returns></returns>
        public UserDTO[] LoadUsers()
        {
            // UserManager supplies the full membership list; each entry is mapped to a UserDTO
            // below.
            UserManager userMgr = new UserManager();
            MembershipUserCollection users = null;
            users = userMgr.LoadAllDMUsers();

            List<UserDTO> userList = new List<UserDTO>();

            //for now we only have one location..
            long locationId = 1;
            // The location name is looked up once, before the loop, so every returned user gets
            // the same Location text and the query runs once no matter how many users exist.
            string loc = GetLocationById(locationId);
             

            foreach (MembershipUser user in users)
            {
                UserDTO dtoUser = new UserDTO();
                dtoUser.Email = user.Email;
                // Both id and LoginID carry the membership UserName, so callers can key rows by
                // either one.
                dtoUser.id = user.UserName;
                dtoUser.LoginID = user.UserName;

                // Full name, phones, address and comment come from UserExtension built on the
                // membership user, not from separate MembershipUser properties.
                UserExtension userExt = new UserExtension(user);

                dtoUser.FullName = userExt.FullName;
                dtoUser.WorkPhone = userExt.WorkPhone;
                dtoUser.CellPhone = userExt.CellPhone;
                dtoUser.Address = userExt.Address;
                dtoUser.Comment = userExt.Comment;
                dtoUser.Location = loc;
                userList.Add(dtoUser);
            }

            return userList.ToArray();
        }

        /// <summary>
        /// This function is used to retrieve the location name by its database id.
        /// </summary>
        /// <param name="id">the database id of the location</param>
        /// <returns>the location name</returns>
        private string GetLocationById(long id)
        {
            // Uses the accessor from GetInstance without disposing it, unlike the using blocks in
            // GetAssignedLocations and GetSavedLocations.
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            // Expects a LocationDO with this id to exist. FirstOrDefault yields null when none
            // matches, and reading Name on the next line then throws.
            LocationDO user = dataAccessor.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
            return user.Name;
        }

        /// <summary>
        /// This function is used to retrieve the user name by its userLoginID.
        /// </summary>
        /// <param name="user name">the userLoginId of the login user</param>
        /// <returns>the user name</returns>
        public string GetUserFullNameByLogin(string loginName)
        {
            // Runs the whole detail load, including the assigned-location and role queries, even
            // though only FullName is read from the result.
            UserDetailDTO user = LoadDetailUser(loginName);

            return user.FullName;
        }


        /// <summary>
        /// This function is used to get the current login userLoginId.
        /// </summary>
        /// <param name="user name">the userLoginId of the login user</param>
        /// <returns>the user name</returns>
        public static string  GetCurrentLoginUserID()
        {
            UserManager userMgr = new UserManager();
            // A static wrapper, so UpdateUser can pass the acting user's id to the audit trail
            // without an instance.
            return userMgr.GetCurrentLoginUserID();
        }
        

        /// <summary>
        /// Check if the database is running
        /// </summary>
        /// <returns></returns>
        public bool CheckIsDBLive()
        {
            // The result is true whenever LoadUsers returns. If the database cannot be reached,
            // the exception from LoadUsers reaches the caller instead of a false result.
            bool isDBLive = true;

            //try to load users. Will throw exception if db is not available.
            LoadUsers();

            return isDBLive;
        }

        /// <summary>
        /// This function will return the location corresponding to the userID
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        private string[] GetAssignedLocations(string userID)
        {
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                // Filters the user-to-facility rows by login. The query runs at ToList below,
                // while the using block still holds the accessor open.
                var query = dataAccessor.LoadQuery<UserByFacilityDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                   .Where(c => c.LoginID == userID);

                List<UserByFacilityDO> dbItems = query.ToList();

                List<string> assignedLocations = new List<string>();

                foreach (var item in dbItems)
                {
                    // The name is read through the row's Facility navigation property. A login
                    // with no rows yields an empty array.
                    assignedLocations.Add(item.Facility.Name);
                }

                return assignedLocations.ToArray();           
            }
        }

        /// <summary>
        /// load detail user information from user name
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public UserDetailDTO LoadDetailUser(string userName)
        {
            UserDetailDTO userDetail = new UserDetailDTO();

            // Membership.GetUser returns null for an unknown name, and reading Email then throws,
            // so callers must pass an existing login.
            MembershipUser user = Membership.GetUser(userName);
            userDetail.Email = user.Email;
            userDetail.IsLockout = user.IsLockedOut;
            userDetail.LoginID = user.UserName;

            UserExtension userExt = new UserExtension(user);

            userDetail.FullName = userExt.FullName;
            userDetail.WorkPhone = userExt.WorkPhone;
            userDetail.CellPhone = userExt.CellPhone;
            userDetail.Address = userExt.Address;
            userDetail.Comment = userExt.Comment;
            // Location is the single value kept in the UserExtension data. AssignedLocations below
            // is a separate list of facility names from the UserByFacilityDO rows.
            userDetail.Location = userExt.Location;

            userDetail.AssignedLocations = GetAssignedLocations(userDetail.LoginID);

            // Roles are read by the name passed in, which is the same value stored in LoginID
            // above.
            userDetail.Roles = Roles.GetRolesForUser(userName);
            return userDetail;
        }

        /// <summary>
        /// This function will return saved locations
        /// </summary>
        /// <param name="User"></param>
        /// <returns></returns>
        public List<LocationNodeDTO> GetSavedLocations(string user)
        {
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                List<LocationNodeDTO> returnValue = new List<LocationNodeDTO>();
                // Rows are matched on LoginID. A login with no rows returns an empty list, not
                // null.
                var query = dataAccessor.LoadQuery<UserByFacilityDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                    .Where(c => c.LoginID == user);

                List<UserByFacilityDO> locations = query.ToList();

                if (locations != null && locations.Count > 0)
                {
                    foreach (UserByFacilityDO location in locations)
                    {
                        LocationNodeDTO locNode = new LocationNodeDTO();
                        // The facility id is returned as a string, the same form
                        // CreateUserLocations later converts back with Convert.ToInt32.
                        locNode.ID = location.Facility.ID.ToString();
                        locNode.Name = location.Facility.Name;
                        returnValue.Add(locNode);
                    }
                }

                return returnValue;
            }


        }

        
        /// <summary>
        /// Function to return the list of users associated with a particular role
        /// </summary>
        /// <param name="roleName">roleName passed to sp</param>
        /// <returns></returns>
        public string[] loadUserNames(string roleName)
        {
            // Returns login names only, straight from the Roles provider.
            return Roles.GetUsersInRole(roleName);
        }



        /// <summary>
        /// Create new user
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public string CreateUser(UserDetailDTO user)
        {
            MembershipCreateStatus status;

            //Create user, with no security question or answer: the provider asks for none
            MembershipUser userMember = Membership.CreateUser(
                user.LoginID, user.Password, user.Email, TemplateService.UserConstants.PasswordQuestion,
                TemplateService.UserConstants.PasswordAnswer, true, out status);


            // Built before the status check but used only after creation succeeds.
            UserExtension userExt = new UserExtension(user.FullName, user.WorkPhone, user.CellPhone,
            user.Address, user.Comment, user.Location);
            //if there is any error, we can return here..
            if (status != MembershipCreateStatus.Success)
            {
                // The enum name is returned as text, for example "DuplicateUserName". No comment,
                // role or location is written in that case.
                return status.ToString();
            }

            // The profile fields are packed into the membership Comment. UpdateUser is needed
            // because CreateUser has already saved the record without them.
            userMember.Comment = userExt.GetComentBuilt();
            Membership.UpdateUser(userMember);

            //to create convenient, we use loop here
            foreach (string role in user.Roles)
            {
                // Each role is added in its own call with a one-element array. A null Roles array
                // makes the foreach throw after the membership user already exists.
                Roles.AddUsersToRole(new string[] { user.LoginID }, role);
            }

            // Location rows are written after roles. A false result, caused by a blank id, is not
            // checked, and the method still returns "Success".
            CreateUserLocations(user);
            foreach (string loc in user.AssignedLocations)
            {
                int locid = Convert.ToInt32(loc);
            }

            // Reaching this line means creation succeeded, so the text is "Success".
            return status.ToString();

        }

        /// <summary>
        /// Writes one UserByFacilityDO row per assigned-location id, each saved on its own.
        /// UpdateUser calls it after deleting the user's old rows, and CreateUser calls it for a
        /// new user.
        /// </summary>
        public bool CreateUserLocations(UserDetailDTO user)
        {
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            UserByFacilityDO dbItem;
            foreach (string id in user.AssignedLocations)
            {
                // A null or empty id stops the loop with false. Rows saved for earlier ids stay
                // saved.
                if (id == null || id == "")
                {
                    return false;
                }
                // Convert.ToInt32 throws FormatException for non-numeric text and
                // OverflowException for values outside the Int32 range.
                long locationID = Convert.ToInt32(id);

                var query = dataAccessor.LoadQuery<UserByFacilityDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                    .Where(c => c.ID == locationID);
                dbItem = query.FirstOrDefault();

                // Both branches end the same way: a new row with this login and facility key is
                // saved in Created state. The row found by the lookup is not modified.
                if (dbItem == null)
                {
                    dbItem = new UserByFacilityDO();

                    dbItem.LoginID = user.LoginID;
                    dbItem.FacilityPKID = Convert.ToInt32(id);
                    dbItem.SetState(DOState.Created, true);
                    // SaveChanges runs per row, so each id is committed separately rather than as
                    // one batch.
                    dataAccessor.SaveChanges(dbItem);
                }
                else
                {

                    var query1 = dataAccessor.LoadQuery<UserByFacilityDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                        .Where(c => c.ID == locationID);
                    UserByFacilityDO dbItem1 = query1.FirstOrDefault();

                    DOState oState = DOState.Created;
                    UserByFacilityDO itemUpdated = new UserByFacilityDO();
                    itemUpdated.LoginID = user.LoginID;
                    itemUpdated.FacilityPKID = Convert.ToInt32(id);
                    itemUpdated.SetState(oState, true);
                    dataAccessor.SaveChanges(itemUpdated);
                }

            }

            return true;
        }





        /// <summary>
        /// Update user
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public void UpdateUser(UserDetailDTO user)
        {
            // The order below matters: unlock, build the audit diff from the stored values, change
            // the password, save the audit, write the profile, then replace roles and location
            // rows.
            UserManager userMgr = new UserManager();

            //Get member from detail user info
            MembershipUser memberUpdate = userMgr.GetUser(user.LoginID);


            //Unlock user if new password is entered
            if (!string.IsNullOrWhiteSpace(user.Password))
            {
                // Unlocking depends on a non-whitespace password. A whitespace-only password is
                // not unlocked but still passes the IsNullOrEmpty check below.
                userMgr.UnlockUser(memberUpdate);
            }

            // The diff must be taken here, while the membership record, roles and location rows
            // still hold the old values. Any later position would compare the new data with
            // itself.
            List<DetailInfoDTO> details = _GetAuditList(memberUpdate, user);

            //Reset the password and change it to the new one
            string password;
            if (!string.IsNullOrEmpty(user.Password))
            {
                // The generated password returned by the reset serves as the old password that
                // ChangePassword needs to set the requested one.
                password = userMgr.ResetPassword(memberUpdate);
                userMgr.ChangePassword(memberUpdate, password, user.Password);
            }

            AuditTrailMgr auditTrail = new AuditTrailMgr();
            // The audit entry is written before the profile, roles and locations are saved. An
            // exception in a later step leaves an entry for changes that were not applied.
            auditTrail.SaveAuditTrail(
                AuditTrailFunctionType.SecurityMgmt,
                AuditTrailEventName.User_Profile_Changed,
                false,
                UserRoleMgr.GetCurrentLoginUserID(),
                user.LoginID,
                string.Empty,
                details,
                null);


            memberUpdate.Email = user.Email;
            UserExtension userExt = new UserExtension(user.FullName, user.WorkPhone, user.CellPhone,
            user.Address, user.Comment, user.Location);
            // The whole Comment is replaced by the newly built string, so every profile field is
            // rewritten, not only the changed ones.
            memberUpdate.Comment = userExt.GetComentBuilt();

            userMgr.UpdateUser(memberUpdate);
            // Roles are replaced, not merged: every current role is removed, then each requested
            // role is added. A role kept in both lists is removed and added back.
            string[] oldRoles = Roles.GetRolesForUser(user.LoginID);
            foreach (string r in oldRoles)
            {
                Roles.RemoveUserFromRole(user.LoginID, r);
            }

            foreach (string role in user.Roles)
            {
                Roles.AddUsersToRole(new string[] { user.LoginID }, role);
            }

            // DeleteUserLocations always returns true, so new location rows are created after all
            // old rows for this login are deleted.
            if (DeleteUserLocations(user))
            {
                CreateUserLocations(user);
            }

        }
        /// <summary>
        /// Marks every UserByFacilityDO row for the DTO's login as Deleted and saves each one. It
        /// returns true even when no rows exist.
        /// </summary>
        private bool DeleteUserLocations(UserDetailDTO user)
        {
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            UserByFacilityDO dbItem;

            var query = dataAccessor.LoadQuery<UserByFacilityDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                    .Where(c => c.LoginID == user.LoginID);
            List<UserByFacilityDO> dbItems = query.ToList();
            foreach (UserByFacilityDO item in dbItems)
            {
                dbItem = item;
                dbItem.SetState(DOState.Deleted, true);
                dataAccessor.SaveChanges(dbItem);
            }




            return true;
        }

        /// <summary>
        /// Same deletion as the overload above, keyed by a login string. DeleteUser uses it.
        /// </summary>
        private bool DeleteUserLocations(string userID)
        {
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            UserByFacilityDO dbItem;

            var query = dataAccessor.LoadQuery<UserByFacilityDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                                   .Where(c => c.LoginID == userID);
            List<UserByFacilityDO> dbItems = query.ToList();
            foreach (UserByFacilityDO item in dbItems)
            {
                dbItem = item;
                dbItem.SetState(DOState.Deleted, true);
                dataAccessor.SaveChanges(dbItem);
            }




            return true;
        }




        /// <summary>
        /// delete user
        /// </summary>
        /// <param name="user"></param>
        public void DeleteUser(string userName)
        {
            // Order is roles, then location rows, then the membership record. Because the location
            // delete always returns true, Membership.DeleteUser is reached unless an earlier step
            // throws.
            string[] oldRoles = Roles.GetRolesForUser(userName);
            foreach (string r in oldRoles)
            {
                Roles.RemoveUserFromRole(userName, r);
            }
            if (DeleteUserLocations(userName))
            {
                Membership.DeleteUser(userName);
            }
        }

        /// <summary>
        /// Gets all the Template Elements that can be part of a role
        /// </summary>
        /// <returns></returns>
        public DataElement[] LoadRoleDataElements()
        {
            // Returns the SecurityConstants value directly, without a database call.
            return SecurityConstants.RoleElements;

        }


        /// <summary>
        /// Creates a second UserRoleMgr and delegates, so the result equals calling
        /// GetSavedLocations on this instance.
        /// </summary>
        public List<LocationNodeDTO> GetSavedLocation(string User)
        {
            UserRoleMgr userMgr = new UserRoleMgr();
            List<LocationNodeDTO> Locationlist = userMgr.GetSavedLocations(User);
            return Locationlist;

        }

        #region role managment


        /// <summary>
        /// load all the roles in DB
        /// </summary>
        /// <returns></returns>
        public string[] LoadRoles()
        {
            // Role names come straight from the Roles provider. The methods in this region are
            // thin wrappers over it.
            return Roles.GetAllRoles();
        }

        /// <summary>
        /// load all the roles for User
        /// </summary>
        /// <returns></returns>
        public string[] LoadRoles(string userName)
        {
            return Roles.GetRolesForUser(userName);
        }
        /// <summary>
        /// add new role to db
        /// </summary>
        /// <param name="roleDTO"></param>
        public void AddRole(string roleName)
        {
            Roles.CreateRole(roleName);
        }

        /// <summary>
        /// delete role in db
        /// </summary>
        /// <param name="roleDTO"></param>
        public void DeleteRole(string roleName)
        {
            Roles.DeleteRole(roleName);
        }

        /// <summary>
        /// Adds user to a particulat role
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="roleName"></param>
        public void AddUserToRole(string userName, string roleName)
        {
            // Roles.AddUsersToRole takes an array, so the single name is wrapped in one.
            string[] users = { userName };
            Roles.AddUsersToRole(users, roleName);
        }

        /// <summary>
        /// Adds all users in the array to a particular role
        /// </summary>
        /// <param name="users"></param>
        /// <param name="roleName"></param>
        public void AddUsersToRole(string[] users, string roleName)
        {
            Roles.AddUsersToRole(users, roleName);
        }

        /// <summary>
        /// Removes a user from a particular role
        /// </summary>
        /// <param name="roleName"></param>
        /// <param name="user"></param>
        public void RemoveUserFromRole(string roleName, UserDTO user)
        {
            // Note the parameter order, role first and user second. Only the DTO's LoginID is
            // used.
            Roles.RemoveUserFromRole(user.LoginID, roleName);
        }

               
        #endregion


        /// <summary>
        /// Gets list of audit from old info getting from database and new info posted from client
        /// </summary>
        /// <param name="existingUserInfo"></param>
        /// <param name="newUserInfo"></param>
        /// <returns></returns>
        private List<DetailInfoDTO> _GetAuditList(MembershipUser existingUserInfo, UserDetailDTO newUserInfo)
        {
            // Each entry is one changed property with its old and new text. An empty list means
            // nothing audited changed.
            List<DetailInfoDTO> details = new List<DetailInfoDTO>();

            //Add password if new password is entered
            if (!String.IsNullOrEmpty(newUserInfo.Password))
            {
                // Both sides carry the mask string, so the audit records that the password changed
                // without holding either value.
                details.Add(new DetailInfoDTO
                {
                    PropertyName = DMSysLabelConstants.Password,
                    OldValue = CommonLabelConstants.PasswordMaskString,
                    NewValue = CommonLabelConstants.PasswordMaskString
                });
            }

            //Add Email information if changed
            if (existingUserInfo.Email != newUserInfo.Email)
            {
                // A plain != comparison, so a change in letter case alone counts as a change.
                details.Add(new DetailInfoDTO
                {
                    PropertyName = DMSysLabelConstants.MailDomain,
                    OldValue = existingUserInfo.Email,
                    NewValue = newUserInfo.Email
                });
            }

            // The old profile fields are taken from the stored membership Comment through
            // UserExtension and compared field by field with the posted DTO.
            UserExtension existingUserExt = new UserExtension(existingUserInfo);
            if (existingUserExt != null)
            {
                //Add Full name information if changed
                if (existingUserExt.FullName != newUserInfo.FullName)
                {
                    details.Add(new DetailInfoDTO
                    {
                        PropertyName = DMSysLabelConstants.FullName,
                        OldValue = existingUserExt.FullName,
                        NewValue = newUserInfo.FullName
                    });
                }

                //Add Work phone information if changed
                if (existingUserExt.WorkPhone != newUserInfo.WorkPhone)
                {
                    details.Add(new DetailInfoDTO
                    {
                        PropertyName = DMSysLabelConstants.WorkPhone,
                        OldValue = existingUserExt.WorkPhone,
                        NewValue = newUserInfo.WorkPhone
                    });
                }

                //Add Cell phone information if changed
                if (existingUserExt.CellPhone != newUserInfo.CellPhone)
                {
                    details.Add(new DetailInfoDTO
                    {
                        PropertyName = DMSysLabelConstants.CellPhone,
                        OldValue = existingUserExt.CellPhone,
                        NewValue = newUserInfo.CellPhone
                    });
                }

                //Add address information if changed
                if (existingUserExt.Address != newUserInfo.Address)
                {
                    details.Add(new DetailInfoDTO
                    {
                        PropertyName = DMSysLabelConstants.Address,
                        OldValue = existingUserExt.Address,
                        NewValue = newUserInfo.Address
                    });
                }

                //Add comment if changed
                if (existingUserExt.Comment != newUserInfo.Comment)
                {
                    details.Add(new DetailInfoDTO
                    {
                        PropertyName = DMSysLabelConstants.Comment,
                        OldValue = existingUserExt.Comment,
                        NewValue = newUserInfo.Comment
                    });
                }

                //existing roles
                string[] existingRolesArray = Roles.GetRolesForUser(newUserInfo.LoginID);
                // Empty role arrays stay null, so "no roles" and "roles missing" compare as equal.
                // For example, stored roles [] and posted null give null and null, so no entry is
                // added.
                List<string> existingRoles = null;
                if (existingRolesArray != null && existingRolesArray.Length > 0)
                {
                    existingRoles = existingRolesArray.ToList<string>();
                }
                //new roles
                string[] newRolesArray = newUserInfo.Roles;
                List<string> newRoles = null;
                if (newRolesArray != null && newRolesArray.Length > 0)
                {
                    newRoles = newRolesArray.ToList<string>();
                }

                // Role names are compared raw. Only the text stored in the audit is turned into
                // labels.
                if (_AreStringListsDifferent(existingRoles, newRoles))
                {
                    //Labelized old roleList
                    List<string> oldRoleList = (existingRoles != null) ? existingRoles.Select(n =>
                    {
                        // Each role name is replaced by its runtime label for the audit text.
                        return LabelMgr.GetRuntimeLabel(n);
                    }).ToList() : new List<string>();
                    //Labelized new roleList
                    List<string> newRoleList = (newRoles != null) ? newRoles.Select(n =>
                    {
                        return LabelMgr.GetRuntimeLabel(n);
                    }).ToList() : new List<string>();
                    // A missing list is written as an empty string. The labelled lists are joined
                    // with commas.
                    details.Add(new DetailInfoDTO
                    {
                        PropertyName = DMSysLabelConstants.Role,
                        OldValue = (existingRoles == null) ? "" : _CascadeStrings(oldRoleList, ","),
                        NewValue = (newRoles == null) ? "" : _CascadeStrings(newRoleList, ",")
                    });

                }

                //old
                List<string> existingLocations = _GetUserLocations(newUserInfo.LoginID);
                //new
                List<string> newLocations = _GetUserLocations(newUserInfo.AssignedLocations);
                // Old locations are read from the stored rows by login, new ones from the posted
                // ids. Both are turned into Description text before comparing.
                if (_AreStringListsDifferent(existingLocations, newLocations))
                {
                    details.Add(new DetailInfoDTO
                    {
                        PropertyName = DMSysLabelConstants.Location,
                        OldValue = (existingLocations == null) ? "" : _CascadeStrings(existingLocations, ","),
                        NewValue = (newLocations == null) ? "" : _CascadeStrings(newLocations, ",")
                    });
                }

            }

            return details;
        }

        /// <summary>
        /// Returns null, not an empty list, when the login has no rows, matching how
        /// _AreStringListsDifferent treats null.
        /// </summary>
        private List<string> _GetUserLocations(string loginID)
        {
            List<string> locationNamesList = null;
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            // Only FacilityPKID is selected. Count() and the foreach each run this query, and
            // every id then costs one more LocationDO query.
            IQueryable<long> userLocations = (dataAccessor.LoadQuery<UserByFacilityDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(c => c.LoginID == loginID)).Select(c => c.FacilityPKID);
            if (userLocations != null && userLocations.Count() > 0)
            {
                locationNamesList = new List<string>();
                foreach (var userLoc in userLocations)
                {
                    LocationDO location = (dataAccessor.LoadQuery<LocationDO>(System.
                                                Data.Objects.MergeOption.OverwriteChanges)
                                                    .Where(c => c.ID == userLoc)).FirstOrDefault();
                    // Locations that are missing or have an empty Description are left out, so the
                    // list can be shorter than the number of rows.
                    if (location != null && !String.IsNullOrEmpty(location.Description))
                    {
                        string locationName = location.Description;
                        locationNamesList.Add(locationName);
                    }
                }
            }
            return locationNamesList;
        }

        /// <summary>
        /// Turns posted id strings into Description text in the same way the login overload does
        /// for stored rows.
        /// </summary>
        private List<string> _GetUserLocations(string[] locIDs)
        {
            List<string> locationNamesList = null;
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            // Null or empty input returns null. Non-empty input returns a list even if nothing
            // resolves. For example, stored null and posted ["abc"] give null and an empty list,
            // which compare as different and produce an entry with "" on both sides.
            if (locIDs != null && locIDs.Length > 0)
            {
                locationNamesList = new List<string>();
                foreach (var locID in locIDs)
                {
                    // Ids that do not parse are skipped silently, unlike CreateUserLocations,
                    // where Convert.ToInt32 throws on them.
                    int intID = 0; bool isValid = Int32.TryParse(locID, out intID);
                    if (isValid)
                    {
                        LocationDO location = (dataAccessor.LoadQuery<LocationDO>(System.
                                            Data.Objects.MergeOption.OverwriteChanges)
                                                .Where(c => c.ID == intID)).FirstOrDefault();
                        if (location != null && !String.IsNullOrEmpty(location.Description))
                        {
                            string locationName = location.Description;
                            locationNamesList.Add(locationName);
                        }
                    }

                }
            }
            return locationNamesList;
        }
        /// <summary>
        /// Joins with a trailing separator, then trims it. For example, ["A","B"] becomes "A,B,"
        /// and then "A,B".
        /// </summary>
        private string _CascadeStrings(List<string> list, string seperator = ",")
        {
            string str = string.Empty;
            for (int i = 0; i < list.Count; i++)
            {
                str = str + list[i] + seperator;
            }

            // TrimEnd removes every trailing copy of the separator's first character. ["A",""]
            // gives "A,," and ends as "A". An empty separator would throw at seperator[0].
            return str.TrimEnd(seperator[0]);
        }

        /// <summary>
        /// Compares as sets with counts: null against null is equal, null against non-null is
        /// different, and otherwise counts, then sorted joined text, decide.
        /// </summary>
        private bool _AreStringListsDifferent(List<string> list1, List<string> list2)
        {
            bool isDifferent = false;
            if (list1 == null && list2 == null)
            {
                isDifferent = false;
            }
            else if ((list1 == null && list2 != null) || (list1 != null && list2 == null))
            {
                //either is null, not being checked
                isDifferent = true;
            }
            else
            {
                if (list1.Count != list2.Count)
                {
                    // Differing counts settle it without sorting. ["A"] against ["A","A"] is
                    // different.
                    isDifferent = true;
                }
                else
                {
                    //preserve the original lists
                    List<string> sortedList1 = list1.OrderBy(x => x).ToList<string>();
                    // Sorted copies make order irrelevant. ["B","A"] and ["A","B"] both join to
                    // "A,B" and are not different. The inputs are left unsorted.
                    List<string> sortedList2 = list2.OrderBy(x => x).ToList<string>();
                    //size of the list is the same now
                    string sortedList1CascadeStr = _CascadeStrings(sortedList1, ",");
                    string sortedList2CascadeStr = _CascadeStrings(sortedList2, ",");
                    // Equal counts with different members differ here. ["A","A"] joins to "A,A"
                    // and ["A","B"] to "A,B".
                    if (sortedList1CascadeStr != sortedList2CascadeStr)
                    {
                        isDifferent = true;
                    }

                }
            }
            return isDifferent;
        }

    }
}
