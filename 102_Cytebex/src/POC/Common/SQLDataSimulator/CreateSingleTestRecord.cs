/*
 * Simulation task that creates one patient test record per run. It hands the date range, failure
 * flag, ADT flag and device-to-panel mapping it was built with to a new RecordSim each time. The
 * mapping field holds the caller's dictionary by reference, so all parallel runs read that same
 * dictionary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <summary>
    /// Simulation Test Task. Creates One Patient Test Result.
    /// Device to Panel is randomly selected on demand from user provided device panel mapping.
    /// </summary>
    public class CreateSingleTestRecord : ISimulationTask
    {
        private int _count;
        private bool _setFailed;
        private bool _adtEnabled;
        private Dictionary<string, List<string>> _deviceToPanelMapping;


        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary>
        /// These MinValue defaults are always replaced, since the only constructor assigns both
        /// dates.
        /// </summary>
        private DateTime _dtStart = DateTime.MinValue;
        private DateTime _dtEnd = DateTime.MinValue;

        public CreateSingleTestRecord(DateTime dtStart,DateTime dtEnd, bool setFailed,bool adtEnabled,Dictionary<string, List<string>> deviceToPanelMapping)
        {
            _dtStart = dtStart;
            _dtEnd = dtEnd;
            _setFailed = setFailed;
            _adtEnabled = adtEnabled;
            _deviceToPanelMapping = deviceToPanelMapping;
        }

        public void Run()
        {
            if (Count == 0)
                return;
            
            var rs = new RecordSim();
            rs.CreateSingleRecord(_dtStart,_dtEnd, _setFailed,_adtEnabled,_deviceToPanelMapping);
        }


        public string Description
        {
            // The text reflects both flags, e.g. setFailed true and adtEnabled false give
            // "CreateSingleTestRecord Set to Failed ADT Not Enabled".
            get { return string.Format("{0} {1} {2}", "CreateSingleTestRecord",_setFailed ? "Set to Failed" : "Set to Normal",_adtEnabled ? "ADT Enabled" : "ADT Not Enabled"); }

        }
    }

}
