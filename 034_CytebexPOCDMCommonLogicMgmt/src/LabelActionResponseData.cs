using System.Web;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.CommonLogicMgmt
{
    /// <summary>
    /// Identifies the records that a label action applied to, and the resulting label.
    /// </summary>
    public class LabelActionResponseData
    {
        public string[] RecordIDs { get; set; }
        public LabelDTO Label { get; set; }
    }
}
