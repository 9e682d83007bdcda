using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Objects;

namespace Cytebex.POC.DM.VersionFeature
{
    /// <summary>
    /// Version Controller
    /// </summary>
    public class VersionController
    {
        /// <summary>
        /// Curr Version Num
        /// </summary>
        private static int _CurrVersionNum = -1;
        /// <summary>
        /// The version number of release 1 (the release 1 role profiles).
        /// </summary>
        public const int PCSR_V1_4 = 1;
        /// <summary>
        /// Config Keys Visible
        /// </summary>
        static string[] _ConfigKeysVisible = { "Language", "RepeatedTestInterval", "REPEATED_TEST_HOLD", "RepeatReleaseGracePeriod", "RepeatTestKeyword" };

        /// <summary>
        /// Gets the current ver number.
        /// </summary>
        /// <returns></returns>
        public static int GetCurrentVerNumber()
        {
            // The stored version is read again on every call, so the cached field always reflects
            // the latest read before the profile is applied.
            _ReadCurrentVersion();

            // Releases 1 and 2 hide the repeat-test and language settings; any other number,
            // including 0 or a negative value, shows them.
            if (_CurrVersionNum == 1)
            {
                _SetProfile4Rel_1();
            }
            else if (_CurrVersionNum == 2)
            {
                _SetProfile4Rel_2();
            }
            else
            {
                _SetProfile4Rel_Future();
            }
            // Callers get the parsed version after the visibility change has been saved.
            return _CurrVersionNum;
        }

        /// <summary>
        /// Sets the profile for release 1.
        /// </summary>
        private static void _SetProfile4Rel_1()
        {
            _SetProfile4Rel(false);
        }

        /// <summary>
        /// Sets the profile for release 2.
        /// </summary>
        private static void _SetProfile4Rel_2()
        {
            _SetProfile4Rel(false);
        }

        /// <summary>
        /// Sets the profile for release future.
        /// </summary>
        private static void _SetProfile4Rel_Future()
        {
            _SetProfile4Rel(true);
        }

        /// <summary>
        /// Sets the profile for release.
        /// </summary>
        private static void _SetProfile4Rel(bool active)
        {
            DataAccessor _da = new DataAccessor();

            List<BaseDO> _DOList = new List<BaseDO>();

            var _ConfValueQuery = _da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);

            List<BaseDO> _DOList1 = new List<BaseDO>();

            foreach (string confKey in _ConfigKeysVisible)
            {
                var confValDO = _ConfValueQuery.Where(c => c.Name == confKey).FirstOrDefault();

                if (confValDO != null)
                {
                    confValDO.Visible = active;
                    // This overload takes an extra flag that the other class does not pass; keep
                    // it in step if the state handling changes.
                    confValDO.SetState(DOState.UPDATED, true);
                    _DOList1.Add(confValDO);
                }
            }

            // Only the matched settings are saved; the second list is always empty.
            _da.SaveChanges(_DOList1);
            _da.SaveChanges(_DOList);
            _da.Dispose();
        }

        /// <summary>
        /// Reads the current version.
        /// </summary>
        private static void _ReadCurrentVersion()
        {
            DataAccessor _da = new DataAccessor();

            var _ConfValueQuery = _da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);

            // There must be exactly one "VersionNumber" row; if it is missing, verNumDO is null
            // and the next line throws.
            var verNumDO = _ConfValueQuery.Where(c => c.Name == "VersionNumber").FirstOrDefault();
            string verNumStr = verNumDO.Value;
            // A non-numeric value makes int.Parse throw, leaving the previous cached number,
            // initially -1, in place.
            _CurrVersionNum = int.Parse(verNumStr);
        }
    }
}
