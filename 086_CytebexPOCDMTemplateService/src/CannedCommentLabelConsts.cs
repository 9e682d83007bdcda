/*
 * Two localized placeholder labels, each resolved through GlobalMgr.Localize once, when the class
 * is first used.
 */
using Cytebex.POC.DM.GlobalServerManagement ;

namespace Cytebex.POC.DM.TemplateService
{
    public class CannedCommentLabelConsts
    {
        public static string UNKNOWNTIME = GlobalMgr.Localize("UNKNOWNTIME");
        public static string UNKNOWNUSER = GlobalMgr.Localize("UNKNOWNUSER");
    }
}
