/*
 * Holds the HTML IDs shared by server-built controls and page script, grouped into
 * administrator-only IDs and IDs used by both.
 */
namespace Cytebex.POC.DM.UserControlService
{
    /// <summary>
    /// provide common control IDs for JavaScript operation
    /// </summary>
    public class ControlIDs
    {
        //administrator
        public static string AlertItemsID = "alertItems";
        public static string UserCommentID = "userComment";
        public static string ControlLevelsID = "controlLevels";
        public static string PercentID = "percentSign";
        public static string NumberID = "numberSign";
        public static string AlertCountID = "alertCount";
        //both
        public static string ListViewID = "listView";
        public static string EmailViewID = "emailView";
    }
}
