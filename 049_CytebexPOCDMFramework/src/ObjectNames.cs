/*
 * Supplies fixed name strings as static read-only properties, each returning the same literal on
 * every read. All but the last return "DM." followed by the property's own name; the last returns
 * its name with no prefix.
 */
namespace Cytebex.POC.DM.Framework
{
    public class ObjectNames
    {
        /// <summary>
        /// These are properties rather than const, so they cannot be used as switch case labels or
        /// attribute arguments.
        /// </summary>
        public static string UIConfigMgr
        {
            get { return "DM.UIConfigMgr"; }
        }

        public static string LocationMgr
        {
            get { return "DM.LocationMgr"; }
        }
        public static string GlobalMgr
        {
            get { return "DM.GlobalMgr"; }
        }
        public static string ISReportActivity
        {
            get { return "DM.ISReportActivity"; }
        }

        public static string DeviceMgr
        {
            get { return "DM.DeviceMgr"; }
        }
        public static string OperationLogMgr
        {
            get { return "DM.OperationLogMgr"; }
        }
        public static string PatientMgr
        {
            get { return "DM.PatientMgr"; }
        }
        public static string OperatorMgr
        {
            get { return "DM.OperatorMgr"; }
        }
        public static string PatientTestRecordMgr
        {
            get { return "DM.PatientTestRecordMgr"; }
        }
        public static string RepeatTestMgr
        {
            get { return "DM.RepeatTestMgr"; }
        }
        public static string QCTestRecordMgr
        {
            get { return "DM.QCTestRecordMgr"; }
        }
        public static string iSTATDevice
        {
            get { return "iSTATDevice"; }
        }
    }
}
