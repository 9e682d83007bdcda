/*
 * Holds the CSS class names used by the panel builders as static fields, so each string is defined
 * once and shared.
 */
namespace Cytebex.POC.DM.UserControlService
{
    /// <summary>
    /// CSS class names used by the test result panels
    /// </summary>
    public class TestResultCss
    {
        /// <summary>
        /// The fields are public, static and writable rather than const, so a change at run time
        /// affects every panel built after it.
        /// </summary>
        public static string contentRightBody = "contentRightBody";
        public static string bodyItemDataPos = "bodyItemDataPos";
        /// <summary>
        /// Holds two class names separated by a space, which the HTML class attribute applies as
        /// two separate classes.
        /// </summary>
        public static string floatLeft_borderRight = "floatLeft borderRight";
        public static string bodyItemsPos = "bodyItemsPos";
        public static string bodyHisPos = "bodyHisPos";
        public static string bodyHisPosNoAbsolute = "bodyHisPosNoAbsolute";
        public static string comments = "comments";
        public static string bodyCommentPos = "bodyCommentPos";
        public static string addComments = "addComments";
        public static string contentHeaderBGCss = "contentHeaderBGAlertPage";
        public static string bodyCannedCommentsPos = "bodyCannedCommentsPos";
        public static string bodyCannedCommentsPos1 = "bodyCannedCommentsPos1";
    }
}
