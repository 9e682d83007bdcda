/*
 * Flat user record sent to the UI, with a ToString that prints every field on its own line.
 */
using System;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.UserServerUIService
{
    public class UserDTO
    {
        private string _Id = null;
        private string _LoginID = null;

        public string id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        public string LoginID
        {
            get
            {
                return _LoginID;
            }
            // Setting LoginID also sets id, so both hold the same value. Setting id alone does not
            // change LoginID.
            set
            {
                //This is a work around used for linq
                _Id = value;
                _LoginID = value;
            }
        }
        public string FullName { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string WorkPhone { get; set; }
        public string CellPhone { get; set; }
        public string Comment { get; set; }
        public string Location { get; set; }


        /// <summary>
        /// Every field after the first starts on a new line after a space, for example "LoginID=x\n
        /// FullName=y\n ...". Null fields print as empty text.
        /// </summary>
        public override String ToString()
        {
            String returnString = String.Format
            (
                "LoginID={0}\n FullName={1}\n Email={2}\n Adddress={3}\n Workphone={4}\n Cellphone={5}\n Comment={6}\n Location={7}\n"
                , LoginID
                , FullName
                , Email
                , Address
                , WorkPhone
                , CellPhone
                , Comment
                , Location
            ).ToString();

            return returnString;

        }

    }
}
