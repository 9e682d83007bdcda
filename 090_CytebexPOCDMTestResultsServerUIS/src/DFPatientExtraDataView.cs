/*
 * Builds the extra-data view for patient records. The constructor stores the record in the
 * inherited _DDO field and, when it is a TestRecordDDO, also keeps a typed reference to it.
 * GetTestTypeElements gathers the present base-provided elements into one list; unlike the control
 * view, it has no EvasName.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    //Extendable to support other types such as calculated etc;
    public class DFPatientExtraDataView<T> : DFCommonExtraDataView<T>
        where T : CommonTestRecordDDO
    {
        /// <summary>
        /// Null unless the record passed in is a TestRecordDDO.
        /// </summary>
        private TestRecordDDO _PatientRecordDDO;

        public DFPatientExtraDataView(T ddo)
        {
            _DDO = ddo;
            if (_DDO is TestRecordDDO)
            {
                _PatientRecordDDO = _DDO as TestRecordDDO;
            }
        }
        public override int GetGroupCount()
        {
            return 2;
        }
        protected override List<DataElement> GetTestTypeElements()
        {
            // The order is fluid codes, ManufactureID, ProductID, result IDs; null sources are
            // skipped, so the result may be empty but is never null.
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
