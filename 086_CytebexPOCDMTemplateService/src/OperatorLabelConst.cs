/*
 * Holds operator-related display labels and two message texts, each fetched once from
 * GlobalMgr.Localize by its resource key when the class's static fields are first initialized, so
 * every reader gets the same string afterwards. A language change after that point is not picked
 * up unless a field is reassigned.
 */
using Cytebex.POC.DM.GlobalServerManagement;


namespace Cytebex.POC.DM.TemplateService
{
    public class OperatorLabelConst
    {
        /// <summary>
        /// Field initializers run in declaration order on first use of the type; if Localize throws
        /// for any key, the type initializer fails and every later access to this class throws
        /// TypeInitializationException.
        /// </summary>
        public static string Active = GlobalMgr.Localize("Active");
        public static string FirstName = GlobalMgr.Localize("FirstName");
        public static string MiddleName = GlobalMgr.Localize("MiddleName");
        public static string LastName = GlobalMgr.Localize("LastName");
        public static string HomePhone = GlobalMgr.Localize("HomePhone");
        public static string CellPhone = GlobalMgr.Localize("CellPhone");
        public static string WorkPhone = GlobalMgr.Localize("WorkPhone");
        public static string Email = GlobalMgr.Localize("Email");
        public static string Password = GlobalMgr.Localize("Password");
        public static string OperatorID = GlobalMgr.Localize("OperatorID");
        public static string InterfaceID = GlobalMgr.Localize("InterfaceID");
        public static string HomeLocation = GlobalMgr.Localize("HomeLocation");
        public static string Role = GlobalMgr.Localize("Role");
        public static string WorkLocation = GlobalMgr.Localize("WorkLocation");
        public static string IsManager = GlobalMgr.Localize("IsManager");
        public static string CertificationExpirationDate = GlobalMgr.Localize("CertificationExpirationDate");
        public static string Lockout = GlobalMgr.Localize("Lockout");
        /// <summary>
        /// The field name and the resource key differ here: Certifed reads the key "Certified", so
        /// search by key, not by field name, when tracing a translation.
        /// </summary>
        public static string Certifed = GlobalMgr.Localize("Certified");
        public static string Certification = GlobalMgr.Localize("Certification");
        public static string LastRunQCTime = GlobalMgr.Localize("LastRunQCTime");
        public static string ExpirationDate = GlobalMgr.Localize("ExpirationDate");
        public static string Due = GlobalMgr.Localize("Due");
        public static string Expired = GlobalMgr.Localize("Expired");
        public static string All = GlobalMgr.Localize("All");
        public static string Select = GlobalMgr.Localize("select");

        public static string Msg_UnsupportedCommandOrFailedToLoadData = GlobalMgr.Localize("Msg_UnsupportedCommandOrFailedToLoadData");
        public static string Msg_NoSufficientCertificateToRecertify = GlobalMgr.Localize("Msg_NoSufficientCertificateToRecertify");


        public static string UNKNOWNTIME = GlobalMgr.Localize("UNKNOWNTIME");
        public static string UNKNOWNUSER = GlobalMgr.Localize("UNKNOWNUSER");
        /// <summary>
        /// Like Certifed, this field is loaded from a key unlike its name:
        /// "OriginalCertificationDate".
        /// </summary>
        public static string OriginalCertifyDate = GlobalMgr.Localize("OriginalCertificationDate");
        public static string CertifyDate = GlobalMgr.Localize("CertifyDate");

    }
}
