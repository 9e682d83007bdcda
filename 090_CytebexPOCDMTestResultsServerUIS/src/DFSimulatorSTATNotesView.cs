/*
 * Builds the notes detail view for this record kind from the three note groups in the base class,
 * with nothing added after them.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataAcess;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TestResultsServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public class DFSimulatorSTATNotesView<T> : DFCommonSTATNotesView<T> where T : CommonTestRecordDDO
    {
        private QCTestRecordDDO _QCRecordDDO = null;

        public DFSimulatorSTATNotesView(T ddo)
        {
            _DDO = ddo;
            if (_DDO is QCTestRecordDDO) _QCRecordDDO = _DDO as QCTestRecordDDO;
        }

        public override int GetGroupCount()
        {
            // Matches the three GroupNum values, 1 to 3, set by the base note properties.
            return 3;
        }

        protected override List<DataElement> GetTestTypeElements()
        {
            // An empty list passes the base null check and leaves the joined elements unchanged.
            List<DataElement> dataElements = new List<DataElement>();

            return dataElements;
        }
    }
}
