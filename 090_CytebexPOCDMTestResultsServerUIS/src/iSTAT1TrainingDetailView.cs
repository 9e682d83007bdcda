using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// Training detail view showing the excluded-from-reports flag and the cartridge lot.
    /// </summary>
    public class iSTAT1TrainingDetailView<T> : CommonQCRecordDetailView<T> where T : CommonTestRecordDDO
    {
        public iSTAT1TrainingDetailView(T ddo)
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
            // Only these two fields are added, in this order.
            var testTypeElements = new List<DataElement>() { ExcludedFromReports, CartridgeLot };
            return testTypeElements;
        }


    }
}
