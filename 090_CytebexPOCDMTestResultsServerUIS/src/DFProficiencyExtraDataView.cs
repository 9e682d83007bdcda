/*
 * Builds the extra-data view for proficiency records. The constructor stores the record in _DDO
 * and, when it is a QCTestRecordDDO, also keeps a typed reference. GetTestTypeElements gathers the
 * present base-provided elements into a list, in the same order as the patient view.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    //Extendable to support other types such as calculated etc;
    public class DFProficiencyExtraDataView<T> : DFCommonExtraDataView<T>
        where T : CommonTestRecordDDO
    {
        /// <summary>
        /// Null unless the record passed in is a QCTestRecordDDO.
        /// </summary>
        private QCTestRecordDDO _QCRecordDDO;

        public DFProficiencyExtraDataView(T ddo)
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
            // Fluid codes, ManufactureID, ProductID and result IDs are added in that order; each
            // null source is left out, and an empty list is returned when all are null.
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
