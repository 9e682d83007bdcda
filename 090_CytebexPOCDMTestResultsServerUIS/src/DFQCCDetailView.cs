/*
 * Builds the detail view for a QCC test record, which reports three groups, one QCC group and
 * three extra groups, and contributes only the inherited CartridgeLot element as its test-type
 * data.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;



namespace Cytebex.POC.DM.TestResultsServerUIService
{
    #region DFQCCDetailView class
    public class DFQCCDetailView<T> : CommonRecordDetailView<T> where T : CommonTestRecordDDO
    {
        public DFQCCDetailView(T ddo)
        {
            this._DDO = ddo;
        }

        public override int GetGroupCount()
        {
            return 3;
        }

        public override int GetQCCGroupCount()
        {
            return 1;
        }

        /// <summary>
        /// The number of Groups which are not support by invoker(RecordDetailView).
        /// </summary>
        public override int GetExtraGroupCount()
        {
            return 3;
        }
        #region common methods

        /// <summary>
        /// Only CartridgeLot is added; this view builds no status, comment or LIS elements.
        /// </summary>
        protected override List<DataElement> GetTestTypeElements()
        {
            List<DataElement> list = new List<DataElement>()
            {
                CartridgeLot    
            };
            return list;
        }
        #endregion
    }
    #endregion
}
