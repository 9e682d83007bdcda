/*
 * Builds the extra-data view for control records. The constructor stores the record in the
 * inherited _DDO field and, when the record is a QCTestRecordDDO, also keeps a typed copy of the
 * reference. GetTestTypeElements collects the base-provided elements that are present into one
 * list in a fixed order.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    //Extendable to support other types such as calculated etc;
    public class DFControlExtraDataView<T> : DFCommonExtraDataView<T>
        where T : CommonTestRecordDDO
    {
        /// <summary>
        /// Set only when the record passed in is a QCTestRecordDDO; otherwise it stays null.
        /// </summary>
        private QCTestRecordDDO _QCRecordDDO;

        public DFControlExtraDataView(T ddo)
        {
            _DDO = ddo;
            if (_DDO is QCTestRecordDDO)
            {
                _QCRecordDDO = _DDO as QCTestRecordDDO;
            }
        }
        public override int GetGroupCount()
        {
            // Fixed at two, whatever the record holds.
            return 2;
        }

        protected override List<DataElement> GetTestTypeElements()
        {
            // The order is EvasName, fluid codes, ManufactureID, ProductID, result IDs; each null
            // source is skipped, so if all are null an empty list comes back, not null.
            List<DataElement> ElementsList = new List<DataElement>();
            if (EvasName != null)
            {
                ElementsList.Add(EvasName);
            }

            if (FluidCode != null)
            {
                // AddRange, because FluidCode and ResultID hold several elements, while the others
                // are single elements.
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
