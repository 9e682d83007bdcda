using System.Collections.Generic;
using Cytebex.POC.DM.Framework;



namespace Cytebex.POC.DM.TestResultsServerUIService
{

    /// <summary>
    /// QCC detail view for this device family, with the cartridge lot as its only test-type field.
    /// </summary>
    public class iSTAT1QCCDetailView<T> : CommonRecordDetailView<T> where T : CommonTestRecordDDO
    {

        public iSTAT1QCCDetailView(T ddo)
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
