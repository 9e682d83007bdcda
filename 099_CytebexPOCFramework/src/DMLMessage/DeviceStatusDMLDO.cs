using System;

namespace Cytebex.POC.Framework.DMLMessage
{
    /// <summary>
    /// Counts are pending items on the device. The DateTime fields are non-nullable, so a missing
    /// time reads as DateTime.MinValue.
    /// </summary>
    public class DeviceStatusDMLDO : BaseISMessageDO
    {
        /// <summary>
        /// DSG.2.3: Number of test results to report
        /// </summary>
        public int NumofTeststoReport { get; set; }

        /// <summary>
        /// DSG.2.4: Number of events to report
        /// </summary>
        public int NumofEventstoReport { get; set; }

        /// <summary>
        /// DSG.2.5: Number of TORRELIX DFE to report
        /// </summary>
        public int TorrelixNumofDFEtoReport { get; set; }

        /// <summary>
        /// Current OVERALL device condition.
        /// </summary>
        public DeviceCondition DeviceStatus { get; set; }

        /// <summary>
        /// last time any patient results updated (excluding QC results)
        /// DSG.3.4.1: Last result update time
        /// </summary>
        public DateTime LastTestResultsUpdateTime { get; set; }

        /// <summary>
        /// last event list update time since prior user's logoff
        /// DSG.3.4.2: Last events update time
        /// </summary>
        public DateTime LastEventsUpdateTime { get; set; }

        /// <summary>
        /// 
        /// last operator list update time
        /// DSG.3.4.3: Last operator list update time
        /// </summary>
        public DateTime LastOperatorsUpdateTime { get; set; }

        /// <summary>
        /// last patient list update time
        /// DSG.3.4.2: Last patient list update time
        /// </summary>
        public DateTime LastPatientsUpdateTime { get; set; }

        /// <summary>
        /// last DFE update time
        /// DSG.3.4.5.3: Times_in_DSG_by_signal.4.2 Value: Last DFE update time
        /// </summary>
        public DateTime TorrelixLastDFEUpdateTime { get; set; }

        /// <summary>
        /// last lot list time
        /// DSG.3.4.5.3: Times_in_DSG_by_signal.4.2 Value: Last lot list time
        /// </summary>
        public DateTime TorrelixLastLotlistsUpdateTime { get; set; }
    }
}
