/*
 * Holds one comment on a test with its code, type, name, value, author, time and flags; the two
 * constructors give different defaults.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class DMCommentDTO
    {
        public string CommentCode
        {
            get;set;
        }
        public string CommentType
        {
            get; set;
        }
        public string CommentName
        {
            get; set;
        }
        public string CommentValue { get; set; }
        public string Comment
        {
            get;set;
        }
        public string Commentator
        {
            get;set;
        }
        public DateTime CommentTime
        {
            get;set;
        }
        public bool FlagForReview
        {
            get; set; 
        }

        public bool Chartable
        {
            get;
            set;
        }

        public bool FromDevice
        {
            get;
            set;
        }

        public string Source { get; set; }

        /// <summary>
        /// Text fields start empty, and Chartable and FromDevice start true. Commentator and Source
        /// stay null, and CommentTime stays at DateTime.MinValue.
        /// </summary>
        public DMCommentDTO()
        {
            CommentCode= "";
             CommentType= "";
             CommentName= "";
             CommentValue= "";
             Comment= "";
            FlagForReview=false;
            Chartable = true;
            FromDevice = true;
        }

       
        
        /// <summary>
        /// Sets only the code, value and review flag. The other strings stay null, and Chartable
        /// and FromDevice stay false, unlike the parameterless constructor. The comment text goes
        /// into CommentValue, not Comment.
        /// </summary>
        public DMCommentDTO(string commentCode,string comment,bool flagForReview)
        {
         
             CommentCode= commentCode;
             CommentValue= comment;
            FlagForReview=flagForReview;
        }
    }
}
