using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// QCC detail view whose only test-type field is the cartridge lot; all other fields come from
    /// the base view.
    /// </summary>
    public class PiccoloQCCDetailView<T> : CommonRecordDetailView<T> where T : CommonTestRecordDDO
    {
        public PiccoloQCCDetailView(T ddo)
        {
            _DDO = ddo;
        }

        public override int GetGroupCount()
        {
            return 3; //there are three groups
        }

        public override int GetQCCGroupCount()
        {
            return 1; //there is one group
        }

        public override int GetExtraGroupCount()
        {
            //PAT-2694, additional details partial view is replaced with test type details partial with head group only
            return 3;
        }

        protected override List<DataElement> GetTestTypeElements()
        {
            // Only the cartridge lot is added here.
            var testTypeElements = new List<DataElement>() { CartridgeLot };

            return testTypeElements;
        }



    }
}
