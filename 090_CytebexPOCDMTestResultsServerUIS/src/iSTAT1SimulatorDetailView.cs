/*
 * Builds the detail view for a simulator QC record, whose only test-type element is the simulator
 * ID. The group counts are fixed at three groups, one QC group and three extra groups.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class iSTAT1SimulatorDetailView<T> : CommonQCRecordDetailView<T> where T : CommonTestRecordDDO
    {
        public iSTAT1SimulatorDetailView(T ddo)
        {
            _DDO = ddo;
        }
        public override int GetGroupCount()
        {
            return 3; 
        }
        public override int GetQCCGroupCount()
        {
            return 1; 
        }

        public override int GetExtraGroupCount()
        {
            //PAT-2694, additional details partial view is replaced with test type details partial with head group only
            return 3;
        }

        protected override List<DataElement> GetTestTypeElements()
        {
            var testTypeElements = new List<DataElement>() { SimulatorID };
            return testTypeElements;
        }

        public DataElement SimulatorID
        {
            get
            {
                // The simulator ID is the record's SampleID, placed in the QC group at
                // DisplayOrder 2. A new element is built on each read, and the setter discards any
                // value.
                return new DataElement
                {
                    Label = TestRecordConstants.SimulatorID_Label,
                    Value = _DDO.SampleID,
                    DisplayOrder = 2,
                    GroupNum = QCGroup.DisplayOrder
                };

            }
            set
            {
                //do nothing
            }
        }
    }
}
