using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// Simulator detail view for this device family, with the cartridge lot as its only test-type
    /// field.
    /// </summary>
    public class PiccoloSimulatorDetailView<T> : CommonQCRecordDetailView<T> where T : CommonTestRecordDDO
    {
        /// <summary>
        /// Set only for QCTestRecordDDO records and not read in this class.
        /// </summary>
        private QCTestRecordDDO _QCRecordDDO;
        public PiccoloSimulatorDetailView(T ddo)
        {
            _DDO = ddo;
            if (_DDO is QCTestRecordDDO)
            {
                _QCRecordDDO = _DDO as QCTestRecordDDO;
            }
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
