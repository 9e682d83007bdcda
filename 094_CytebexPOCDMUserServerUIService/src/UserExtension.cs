/*
 * Packs a user's profile fields into one text value and unpacks them again, for storage in the
 * Comment of a MembershipUser. The six-argument constructor fills the fields and builds the packed
 * string at once. The MembershipUser constructor parses an existing comment instead and leaves the
 * built string empty.
 */
using System;
using System.Web.Security;


namespace Cytebex.POC.DM.UserServerUIService
{
    public class UserExtension
    {
        
        /// <summary>
        /// Every field starts as an empty string, so a user with no comment, or with a comment
        /// lacking some entries, reads as empty rather than null.
        /// </summary>
        private string _FullName = "";
        private string _CellPhone="";
        private string _WorkPhone="";
        private string _Address="";
        private string _Comment="";
        private string _Location = "";

        private string _CommentBuilt = "";


        public UserExtension(string fullName,string workPhone,string cellPhone,string address,string comment,string Location)
        {
            _FullName = fullName;
            _CellPhone = cellPhone;
            _WorkPhone = workPhone;
            _Address = address;
            _Comment = comment;
            _Location = Location;


            _CommentBuilt = BuildComment();

        }

        public UserExtension(MembershipUser user)
        {

            string comment = user.Comment;

            // A null or empty comment returns early and keeps all fields at their empty defaults.
            if (comment == null || comment.Equals(""))
            {
                return;
            }
            
            ParseComment(comment);

        }

        public string GetComentBuilt()
        {
            return _CommentBuilt;
        }

        public string FullName
        {
            get { return _FullName; }
        }

        public string CellPhone
        {
            get { return _CellPhone; }
        }

        public string WorkPhone
        {
            get { return _WorkPhone; }
        }

        public string Address
        {
            get { return _Address; }
        }

        public string Comment
        {
            get { return _Comment; }
        }

        public string Location
        {
            get { return _Location; }
        }


         /// <summary>
         /// Each field is written as a code, a tab and the value, and the fields are joined by '~'.
         /// For example, full name "X" with everything else empty gives "1\tX~2\t~3\t~4\t~5\t~6\t".
         /// A value containing '~' or a tab would be split apart when parsed.
         /// </summary>
         public string BuildComment()
        {
            const string typeFullName = "1\t";
            const string typeCellPhone = "2\t";
            const string typeWorkPhone = "3\t";
            const string typeAddress = "4\t";
            const string typeComment = "5\t";
            const string typeLocation = "6\t";
            const string seperator = "~";

            return typeFullName + _FullName + seperator
                 + typeCellPhone + _CellPhone + seperator
                 + typeWorkPhone + _WorkPhone + seperator
                 + typeAddress + _Address + seperator
                 + typeComment + _Comment + seperator
                 + typeLocation + _Location;

        }

        public void ParseComment(string comment)
        {
            // Empty segments, such as one left by a trailing '~', are skipped.
            string[] cmtArray = comment.Split(new char[] {'~'});

            for (int i = 0; i < cmtArray.Length; i++)
            {
                string part = cmtArray[i];

                if (part.Equals(""))
                {
                    continue;
                }

                string[] detail = part.Split(new char[] { '\t' });

                // The text before the tab becomes the UserExtType through an int and then a byte,
                // and detail[1] is the value. A code that matches none of the cases below is
                // ignored.
                UserExtType type = (UserExtType)(byte)Convert.ToInt32(detail[0]);

                switch (type)
                {

                    case  UserExtType.FullName:
                        _FullName = detail[1];
                        break;
                    case  UserExtType.CellPhone:
                        _CellPhone = detail[1];
                        break;
                    case  UserExtType.WorkPhone:
                        _WorkPhone = detail[1];
                        break;

                    case  UserExtType.Address:
                        _Address = detail[1];
                        break;
                    case  UserExtType.Comment:
                        _Comment = detail[1];
                        break;
                    case UserExtType.Location:
                        _Location = detail[1];
                        break;

                }

            }



        }
    }
}
