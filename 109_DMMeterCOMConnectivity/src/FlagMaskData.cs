/*
 * Holds one flag bit: its mask code and property name, optionally a test type and subject-ID
 * marker, plus the decoded bit and text values.
 */
namespace DM.MeterCOMConnectivity
{
    public class FlagMaskData
    {
        private bool _IsSubjectID;

        public FlagMaskData()
        {
        }

        public int MaskCode { get; set; }

        public string PropName { get; set; }

        public bool IsSubjectID
        {
            get { return _IsSubjectID; }
            set { _IsSubjectID = value; }
        }

        public string TestTypeName { get; set; }

        public string stringValue { get; set; }

        public bool bitValue { get; set; }
    }
}
