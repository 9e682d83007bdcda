/*
 * Carries a named, typed comment set for one method, with its ID and a list of coded comments.
 * Each comment has a numeric code, a text, and chartable and review flags.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class CommentSetDTO
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public String MethodName { get; set; }
        public List<CommentDTO> Comments { get; set; }
        public int CommentSetID { get; set; }
    }

    public class CommentDTO
    {
        public int CommentCode { get; set; }
        public String Comment { get; set; }
        public bool Chartable { get; set; }
        public bool FlagForReview { get; set; }

        public CommentDTO() { }

        /// <summary>
        /// Sets only the code and the text; both flags stay false.
        /// </summary>
        public CommentDTO(int commentCode, String comment, String type)
        {
            this.CommentCode = commentCode;
            this.Comment = comment;
        }

    }


}
