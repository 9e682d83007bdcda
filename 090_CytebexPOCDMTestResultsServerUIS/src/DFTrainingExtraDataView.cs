/*
 * Builds the extra-data view for training records. The constructor stores the record in _DDO and
 * keeps a typed reference when it is a QCTestRecordDDO. GetTestTypeElements collects the present
 * base-provided elements into one list, in the same order as the proficiency view.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    //Extendable to support other types such as calculated etc;
    public class DFTrainingExtraDataView<T> : DFCommonExtraDataView<T>
        where T : CommonTestRecordDDO
    {
        /// <summary>
        /// Null unless the record passed in is a QCTestRecordDDO.
        /// </summary>
        private QCTestRecordDDO _QCRecordDDO;

        public DFTrainingExtraDataView(T ddo)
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
            // Fluid codes, ManufactureID, ProductID and result IDs go in that order; missing ones
            // are skipped, so the list may be empty but is never null.
            List<DataElement> ElementsList = new List<DataElement>();
            if (FluidCode != null)
            {
                ElementsList.AddRange(FluidCode);
            }

            if (ManufactureID != null)
            {
                ElementsList.Add(ManufactureID);
            }
            if (ProductID != null)
            {
                ElementsList.Add(ProductID);
            }

            if (ResultID != null)
            {
                ElementsList.AddRange(ResultID);
            }

            return ElementsList;
        }
    }
}
