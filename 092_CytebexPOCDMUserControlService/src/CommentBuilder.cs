/*
 * Builds a read-only comment section for a record. It has a titled header, one italic line per
 * comment and an empty panel with the fixed ID addCommentPanel. Each comment is HTML-encoded
 * before it is wrapped in markup, so comment text renders literally.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.UserControlService
{
    public class CommentBuilder
    {
        /// <summary>
        /// Build comment panel to list comments for this record.  new added on 2012/08/01
        /// </summary>
        /// <param name="commentlists"></param>
        /// <returns></returns>
        public static Panel CreateCommentPanel(List<string> commentlists)
        {
            var panel = new Panel();
            panel.CssClass = "bodyCommentStyle";


            var headTitlePanel = new Panel();
            headTitlePanel.CssClass = "bodySectionBG MarginTop30px";
            headTitlePanel.Controls.Add(new Label { Text = UserControlLabelConstants.Comments });
            panel.Controls.Add(headTitlePanel);


            var commentPanel = new Panel();
            commentPanel.CssClass = TestResultCss.comments;
            // Comments render in list order. An empty list leaves the comments panel with no
            // children, and a null list throws when the loop starts.
            foreach (var commentText in commentlists)
            {
                // Encoding happens before the tags are added, so a comment such as "<b>" shows as
                // text while the em and br tags stay live markup.
                var cmt = "<em>" + HttpUtility.HtmlEncode(commentText) + "</em><br />";
                var addCommentLit = new Literal();
                addCommentLit.Text = cmt;
                commentPanel.Controls.Add(addCommentLit);
            }


            panel.Controls.Add(commentPanel);

            var addCommentPanel = new Panel();
            addCommentPanel.ID = "addCommentPanel";
            addCommentPanel.CssClass = "bodyCannedComments";
            panel.Controls.Add(addCommentPanel);

            return panel;
        }
    }
}
