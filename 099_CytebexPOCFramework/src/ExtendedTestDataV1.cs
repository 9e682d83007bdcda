/*
 * Plain holder for extra test details: sequence, device test count, status, a pre-test comment and
 * post-test comments.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class ExtendedTestDataV1
    {
        public string SequenceNum { get; set; }
        public long DeviceTestCount { get; set; }
        public string TestStatus { get; set; }
        public string CommentPreTest {get;set;}
        /// <summary>
        /// This list is not created, so it stays null until assigned.
        /// </summary>
        public List<Comment> CommentPostTest { get; set; }

        public class Comment
        {
            public string CommentItem { get; set; }
        }
    }
}
