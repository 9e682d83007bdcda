/*
 * Gathers ten alert counts for a user, location and date range and returns them as a list of name
 * and count pairs. The public entry point copies its arguments into static fields under a lock.
 * _Init then runs one query per alert type in parallel, and each query stores its result in its
 * own static count field. _RetrieveAlertCount reads those fields back through the public getters
 * in a fixed order. Because every caller shares the same static fields, the lock keeps one
 * caller's parameters and counts from mixing with another's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using System.Threading.Tasks;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.DeviceManagement;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    public class AllAlertCountDS
    {
        /// <summary>
        /// Lock object shared by every caller of GetAllAlertCounts; it guards all of the static
        /// fields below.
        /// </summary>
        static readonly object _syncLock = new object();
        /// <summary>
        /// Query parameters for the current call, set inside the lock before _Init runs and read by
        /// each parallel action.
        /// </summary>
        static string _userID = string.Empty;
        static int _location;
        static DateTime _StartDate;
        static DateTime _EndDate;
        /// <summary>
        /// Each count field is written by exactly one action in _Init, so the parallel writes never
        /// target the same field; before the first call every count is 0.
        /// </summary>
        static int _InvalidPatientCount = 0;
        static int _LISRejectedCount = 0;
        static int _OORCount = 0;
        static int _RepeatTestCount = 0;
        static int _FailedQCCount = 0;
        static int _CertExpiredCount = 0;
        static int _CertDueCount = 0;
        static int _DeviceAlertCount = 0;
        static int _DisconnectedISCount = 0;
        static int __UserDefinedCount = 0;
        /// <summary>
        /// Returns the counts for the given user, location and date range, recomputing all of them
        /// on every call.
        /// </summary>
        public static List<AlertCountDTO> GetAllAlertCounts(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            // The whole sequence of storing parameters, querying and reading runs under one lock,
            // so a concurrent call cannot overwrite the fields between the query and the read.
            lock (_syncLock)
            {
                _userID = userId;
                _location = LocationPKID;
                _StartDate = StartDate;
                _EndDate = EndDate;

                // _Init has to finish before the counts are read, otherwise the list would hold
                // the values from the previous call.
                _Init();

                return _RetrieveAlertCount();
            }

        }

        static List<AlertCountDTO> _RetrieveAlertCount()
        {
            // Always holds ten entries in this fixed order, each named by the ToString of its
            // AlertTypes value.
            List<AlertCountDTO> results = new List<AlertCountDTO>();
            results.Add(new AlertCountDTO() { Name = AlertTypes.INVALID.ToString(), Count = GetInvalidAlertCount() });
            results.Add(new AlertCountDTO() { Name = AlertTypes.OOR.ToString(), Count = GetOORAlertCount() });
            results.Add(new AlertCountDTO() { Name = AlertTypes.REPEAT_TEST.ToString(), Count = GetRepeatTestAlertCount() });
            results.Add(new AlertCountDTO() { Name = AlertTypes.FAILED_QC.ToString(), Count = GetFailedQCAlertCount() });
            results.Add(new AlertCountDTO() { Name = AlertTypes.CERTIFICATION_EXPIRED.ToString(), Count = GetCertExpiredCount() });
            results.Add(new AlertCountDTO() { Name = AlertTypes.CERTIFICATION_DUE.ToString(), Count = GetCertDueCount() });
            results.Add(new AlertCountDTO() { Name = AlertTypes.DEVICE_ALERT.ToString(), Count = GetDeviceAlertCount() });
            results.Add(new AlertCountDTO() { Name = AlertTypes.LISREJECTED.ToString(), Count = GetLISRejectedCount() });
            results.Add(new AlertCountDTO() { Name = AlertTypes.USERDEFINED.ToString(), Count = GetUserDefinedCount() });
            results.Add(new AlertCountDTO() { Name = AlertTypes.DISCONNECTEDIS.ToString(), Count = GetDisconnectedISCount() });
            return results;
        }



        /// <summary>
        /// Each getter returns the value stored by the most recent GetAllAlertCounts call and does
        /// not query anything itself.
        /// </summary>
        public static int GetInvalidAlertCount()
        {
            return _InvalidPatientCount;
        }

        public static int GetLISRejectedCount()
        {
            return _LISRejectedCount;
        }
        public static int GetOORAlertCount()
        {
            return _OORCount;
        }

        public static int GetRepeatTestAlertCount()
        {
            return _RepeatTestCount;
        }

        public static int GetFailedQCAlertCount()
        {
            return _FailedQCCount;
        }

        public static int GetCertExpiredCount()
        {
            return _CertExpiredCount;
        }

        public static int GetCertDueCount()
        {

            return _CertDueCount;
        }

        public static int GetDeviceAlertCount()
        {

            return _DeviceAlertCount;
        }

        public static int GetDisconnectedISCount()
        {
            return _DisconnectedISCount;
        }
        public static int GetUserDefinedCount()
        {
            return __UserDefinedCount;
        }

        static void _Init()
        {
            var _countMgr = new CountMgr();

            // Flag name passed to TestRecordsAlertCount for the out-of-range count.
            string flagName = "OutOfRange";

            SystemConfigMgr _sysConfigMgr = new SystemConfigMgr();
            bool _hasCriticalRange = false;
            if (_hasCriticalRange)
            {
                flagName = "OutOfNormalRange";
                var _hasOOCRangeAlert = _sysConfigMgr.AlertOutOfCriticalRange();
                if (_hasOOCRangeAlert)
                {
                    flagName = "OutOfCriticalRange";
                }
                else
                {
                    flagName = "OutOfNormalRange";
                }
            }

            var result = new List<AlertCountDTO>();
            ParallelOptions paralleloptions = new ParallelOptions();
            // A value of -1 places no limit on how many actions run at the same time.
            paralleloptions.MaxDegreeOfParallelism = -1;
            // Parallel.Invoke returns only after every action has finished, and any exceptions
            // they throw reach the caller wrapped in an AggregateException.
            Parallel.Invoke(paralleloptions,
                   () =>
                   {
                       _OORCount = _countMgr.TestRecordsAlertCount(_userID, _location, _StartDate, _EndDate, flagName);
                   },
                   () =>
                   {
                       _RepeatTestCount = _countMgr.TestRecordsAlertCount(_userID, _location, _StartDate, _EndDate, "REPEATED_TEST");
                   },
                   () =>
                   {
                       _InvalidPatientCount = _countMgr.TestRecordsAlertCount(_userID, _location, _StartDate, _EndDate, "INVALID_PATIENTID");
                   },
                   () =>
                   {
                       _LISRejectedCount = _countMgr.TestRecordsAlertCount(_userID, _location, _StartDate, _EndDate, TemplateService.TestRecordConstants.FlagName_LISRejected);
                   },
                   () =>
                   {
                       _FailedQCCount = _countMgr.FailedQCAlertCount(_userID, _location, _StartDate, _EndDate);
                   },
                   () =>
                   {
                       _CertDueCount = _countMgr.CertificateDueCount(_userID, _location, _StartDate, _EndDate);

                   },
                   () =>
                   {
                       _CertExpiredCount = _countMgr.CertificateExpiredCount(_userID, _location, _StartDate, _EndDate);

                   },
                   () =>
                   {
                       //Overriding the IDeviceMgr as DeviceManager as IDeviceMgr doesnot have GetDeviceAlerts method
                       DeviceManager _deviceMgr = new DeviceManager();

                       // Reset first so that a null or empty alert list gives 0 rather than the
                       // count left by the previous call.
                       _DeviceAlertCount = 0;
                       var _deviceAlerts = _deviceMgr.GetDeviceAlerts(_location, _userID);
                       if (_deviceAlerts != null && _deviceAlerts.Count > 0)
                       {
                           _DeviceAlertCount = _deviceAlerts.Count();
                       }
                   },
                    () =>
                    {
                        // User Alert
                        __UserDefinedCount = _countMgr.GetUserDefinedCount(_userID, _location, _StartDate, _EndDate);

                    },
                    () =>
                    {
                        // This count is the only one queried without the user, location or date
                        // range.
                        _DisconnectedISCount = _countMgr.GetDisconnectedISSystems();

                    }
              );
        }
    }
}
