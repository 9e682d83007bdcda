/*
 * Holds constant strings for spotting QC panels, telling demo from patient messages, and splitting
 * reference ranges.
 */
namespace Cytebex.POC.DM.ASTMPiccoloDriver
{
    public class PiccoloDataValue
    {
        public const string IQC_FLAG = @"QUALITY CONTROL REPORT";
        public class ProcessingID
        {
            public const string Patient = @"P";
            public const string Demo = @"D";
        }
        public const string RangeDivider = @"to";
    }
}
