/*
 * Keeps one process-wide manager that, when first created, loads every analyte through the data
 * accessor and wraps each in a range-limit processor for one range name. GetInstance builds the
 * manager on its first call, and every later call returns that same instance whatever arguments it
 * gets.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Runtime.Serialization.Json;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.Framework;


namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class AnalyteRangeLimitMgr
    {
        private string _RangeName;
        private static AnalyteRangeLimitMgr _AnalyteRangeLimitMgr;
        private DataAccessor _DataAccessor;
        public static AnalyteRangeLimitMgr GetInstance(string rangeName, DataAccessor da)
        {
            // The instance is created lazily. The range name and accessor given on the first call
            // stay fixed for the life of the process.
            if (_AnalyteRangeLimitMgr == null)
            {
                _AnalyteRangeLimitMgr = new AnalyteRangeLimitMgr(rangeName, da);
            }

            return _AnalyteRangeLimitMgr;
        }

        private List<AnalyteRangeLimitProcessor> _LimitProcessorList = new List<AnalyteRangeLimitProcessor>();

        private AnalyteRangeLimitMgr(string rangeName, DataAccessor da)
        {
            _DataAccessor = da;
            _RangeName = rangeName;
            Initialize();
        }

        public List<AnalyteRangeLimitProcessor> LimitProcessorList
        {
            get { return _LimitProcessorList; }
        }

        /// <summary>
        /// Runs once, from the constructor. The processor list therefore holds one entry per loaded
        /// analyte, in load order, and is empty when the query returns nothing.
        /// </summary>
        private void Initialize()
        {
            var list = _DataAccessor.LoadQuery<AnalyteDO>();

            foreach (var analyte in list)
            {
                _LimitProcessorList.Add(new AnalyteRangeLimitProcessor(_RangeName, analyte));
            }
        }
    }
}
