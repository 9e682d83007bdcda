/*
 * UserDTO extended with the password, lockout flag, role names and assigned locations used when
 * creating or editing a user.
 */
using System;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.UserServerUIService
{
    public class UserDetailDTO : UserDTO
    {
        public UserDetailDTO()
            : base()
        {

        }


        /// <summary>
        /// Copies only the base fields. id follows through the LoginID setter, while Password,
        /// IsLockout, Roles and AssignedLocations keep their defaults.
        /// </summary>
        public UserDetailDTO(UserDTO user)
            : base()
        {
            this.LoginID = user.LoginID;
            this.FullName = user.FullName;
            this.Email = user.Email;
            this.Address = user.Address;
            this.CellPhone = user.CellPhone;
            this.WorkPhone = user.WorkPhone;
            this.Comment = user.Comment;
            this.Location = user.Location;


        }

        public string Password { get; set; }

        public Boolean IsLockout { get; set; }

        /// <summary>
        /// This is the field to save the db
        /// </summary>
        public String[] Roles { get; set; }

        public String[] AssignedLocations { get; set; }
    }
}
