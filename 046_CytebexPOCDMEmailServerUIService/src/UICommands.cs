/*
 * Holds the command names used by the email UI service as static string fields, each set to its
 * own field name, and an interface through which a command object reports its name.
 */
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.EmailServerUIService
{
    public class UICommands
    {
        public UICommands() { }
        public static string Config = "Config";
        public static string GetContacts = "GetContacts";
        public static string EmailReportAttachement = "EmailReportAttachement";
        public static string ReportEmailSend = "ReportEmailSend";
        public static string Retrieve = "Retrieve";
        public static string Send = "Send";
        public static string SendMultiple = "SendMultiple";
        public static string GetTemplate = "GetTemplate";
        public static string GetTemplateList = "GetTemplateList";
    }

    public interface IUIEmailServiceCmd
    {
        string CmdName { get; }
    }
}
