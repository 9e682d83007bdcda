/*
 * Builds the extra-data view for simulator records. It stores the record in _DDO and keeps a typed
 * QCTestRecordDDO reference when the record is of that type.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    //Extendable to support other types such as calculated etc;
    public class DFSimulatorExtraDataView<T> : DFCommonExtraDataView<T>
        where T : CommonTestRecordDDO
    {
        private QCTestRecordDDO _QCRecordDDO;

        public DFSimulatorExtraDataView(T ddo)
        {
            _DDO = ddo;
            if (_DDO is QCTestRecordDDO)
            {
                _QCRecordDDO = _DDO as QCTestRecordDDO;
            }
        }
        public override int GetGroupCount()
        {
            return 2;
        }

        protected override List<DataElement> GetTestTypeElements()
        {
            // Returns a new empty list on every call, so this view adds no test-type elements of
            // its own.
            List<DataElement> ElementsList = new List<DataElement>();

            return ElementsList;
        }
    }
}
