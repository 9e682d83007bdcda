/*
 * Hands a detail fill to the searcher for the record's kind. A patient-with-history request goes
 * to a new PatientRecordDetailWithHistorySearch. Any other request looks up a searcher by the
 * record's runtime class name in a static table that is built once, and the searchers in that
 * table are shared across all calls.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// 包括QC述职，EQC述职，以及患者述职的各种记录
    /// </summary>
    class TestDetailSearchFacade : IRecordDetailSearch
    {
        /// <summary>
        /// Keys are simple type names (Name, not FullName) taken from throwaway instances. Several
        /// record types share one searcher class, but each entry gets its own instance.
        /// </summary>
        private static readonly IDictionary<String, IRecordDetailSearch> _RecordType2DetailSearch = _Init();

        private static IDictionary<String, IRecordDetailSearch> _Init()
        { 
            IDictionary<String, IRecordDetailSearch> m =  
                new Dictionary<String, IRecordDetailSearch>
                {
                    {new TestRecordDDO().GetType().Name,new PatientRecordDetailSearch()},
                    {new QCTestRecordDDO().GetType().Name,new QCDetailSearch()},
                    {new FailedTestRecordDDO().GetType().Name,new FailedRecordDetailSearch()},
                    {new DFFailedTestRecordDDO().GetType().Name,new FailedRecordDetailSearch()},
                    {new EQCReportDDO().GetType().Name,new DataLogRecordDetailSearch()},
                    {new DataLogTestRecordDDO().GetType().Name,new DataLogRecordDetailSearch()},
                    {new AnalyteResultDDO().GetType().Name,new DataLogRecordDetailSearch()}
                };
            return m;
        }

        #region IRecordDetailSearch Members

        public void FillDetail<T>(DataRequest<T> request, T testRecord) where T : BaseDO, new()
        {
            IRecordDetailSearch m=null;
            String recordTypeName;
            // The request type is checked before the record type, so a with-history request skips
            // the table whatever kind of record it carries.
            if (DataRequestType.PATIENT_RECORD_DETAIL_WITH_HISTORY == request.RequestType)
            {
                m = new PatientRecordDetailWithHistorySearch();
                m.FillDetail(request, testRecord);
                return;
            }
            recordTypeName = testRecord.GetType().Name;
            // The lookup uses the exact runtime type name, so a record whose class is not listed,
            // including a subclass of a listed one, finds no entry. In that case m stays null and
            // the next call throws NullReferenceException.
            _RecordType2DetailSearch.TryGetValue(recordTypeName,out m);
            m.FillDetail(request, testRecord);
        }

        #endregion
    }
}
