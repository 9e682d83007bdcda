/*
 * Declares enums for service-control schedules, actions and events, UI control kinds, and calendar
 * positions.
 */
using System.ServiceModel;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.Framework
{
    public enum ScheduleType
    {
        None,
        Daily,
        Weekly,
        Monthly,
        DaysInterval
    }

    public enum SrvcMgrActionType
    {
        Add,
        Remove,
        RemoveAll
    }

    public enum SrvcMgrEventType
    {
        DiskSizeExceeded,
        DatabaseSizeExceeded,
        CommunicatorAppDown,
        ConnectivityAppDown,
        NewSoftwareDownload,
        PartitionThresholdReached
    }

    public enum UIControlType
    {
        /// <summary>
        /// Member names mix lowercase and Pascal case, and their ToString text keeps that casing.
        /// </summary>
        text,
        select,
        checkbox,
        Date,
        DateRange
    }

    /// <summary>
    /// Members take implicit values in declared order, so the full and three-letter names differ:
    /// Monday is 1 while Mon is 6.
    /// </summary>
    public enum WeekDay
    {
        None,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Mon,
        Sun,
        Thu,
        Tue,
        Wed
    }

    public enum WeekOfMonth
    {
        None,
        First,
        Second,
        Third,
        Fourth
    }
}
