/*
 * Builds a key-indexed set of feature flags for a version string from fixed tables in code, with
 * no data store involved. Load creates a new dictionary and fills it with the dashboard entries
 * for the version, then the menu entries. Each step adds only keys not already present, so on a
 * clash the earlier entry wins. The two tables are chosen by independent switches, so a version
 * can match one table and fall to the other's default.
 */
using System.Collections.Concurrent;
namespace Cytebex.POC.DM.AppCacheMgmt
{
    using Cytebex.POC.DM.Framework;
    static public class VersionFeatureProfile
    {
        /// <summary>
        /// Each call returns a fresh dictionary, so callers can change it without affecting later
        /// loads; Load("4") matches no dashboard case and gets only the default menu entries.
        /// </summary>
        public static ConcurrentDictionary<string, CachedItemDTO> Load(string versionnumber)
        {
            ConcurrentDictionary<string, CachedItemDTO> cacheddicbykey = new ConcurrentDictionary<string, CachedItemDTO>();

            _LoadDashboardFeatureProfile(versionnumber, cacheddicbykey);

            _LoadMenuFeatureProfile(versionnumber, cacheddicbykey);

            return cacheddicbykey;
        }

        /// <summary>
        /// Public, so a caller can merge into its own dictionary; keys it already holds are left
        /// unchanged.
        /// </summary>
        public static void _LoadDashboardFeatureProfile(string versionnumber, ConcurrentDictionary<string, CachedItemDTO> cacheddicbykey)
        {
            foreach (var value in _GetDashboardFeatureProfile(versionnumber))
            {
                if (!cacheddicbykey.ContainsKey(value.Key))
                {
                    cacheddicbykey.TryAdd(value.Key, value);
                }
            }
        }


        public static void _LoadMenuFeatureProfile(string versionnumber, ConcurrentDictionary<string, CachedItemDTO> cacheddicbykey)
        {
            foreach (var value in _GetMenuFeatureProfile(versionnumber))
            {
                if (!cacheddicbykey.ContainsKey(value.Key))
                {
                    cacheddicbykey.TryAdd(value.Key, value);
                }
            }
        }


        static private CachedItemDTO[] _GetDashboardFeatureProfile(string versionnumber)
        {
            CachedItemDTO[] lDashboardFeatureProfile = new CachedItemDTO[] { };

            // Versions "1" and "2" share one table and "3" has another; any other value, null
            // included, leaves the empty array.
            switch (versionnumber)
            {
                case "2":
                case "1":
                    {
                        // Here the Awaiting entry has "0" and an empty fourth argument, while in
                        // version "3" it has "1" like the others.
                        lDashboardFeatureProfile = new CachedItemDTO[] 
                        {
                            new CachedVersionFeatureDTO("Dashboard_OPR_New", "", "1", "Operator_Home"),
                            new CachedVersionFeatureDTO("Dashboard_OPR_Awaiting", "", "0", ""),
                            new CachedVersionFeatureDTO("Dashboard_OPR_Certified", "", "1", "Operator_Certification"),
                            new CachedVersionFeatureDTO("Dashboard_OPR_Due", "", "1", "Operator_Certification"),
                            new CachedVersionFeatureDTO("Dashboard_OPR_Expired", "", "1", "Operator_Certification")
                        };
                    }                    
                    break;
                case "3":
                    lDashboardFeatureProfile = new CachedItemDTO[]
                        {
                            new CachedVersionFeatureDTO("Dashboard_OPR_New", "", "1", "Operator_CompetencyTracker"),
                            new CachedVersionFeatureDTO("Dashboard_OPR_Awaiting", "","1", "Operator_CompetencyTracker"),
                            new CachedVersionFeatureDTO("Dashboard_OPR_Certified", "", "1", "Operator_Certification"),
                            new CachedVersionFeatureDTO("Dashboard_OPR_Due", "", "1", "Operator_Certification"),
                            new CachedVersionFeatureDTO("Dashboard_OPR_Expired", "", "1", "Operator_Certification")
                    };
                    break;
            }
            return lDashboardFeatureProfile;
        }


        static private CachedItemDTO[] _GetMenuFeatureProfile(string versionnumber)
        {
            CachedItemDTO[] lMenuFeatureProfile = new CachedItemDTO[] { };

            // Only "2" gets the entries with "1" as third argument; every other version, including
            // "1", "3" and null, falls to the default with "0".
            switch (versionnumber)
            {
                case "2":
                    lMenuFeatureProfile = new CachedItemDTO[] 
                    {
                        new CachedVersionFeatureDTO("Menu_CompetencyCriteria", "", "1", ""),
                        new CachedVersionFeatureDTO("Menu_CompetencyPolicy", "", "1", ""),
                        new CachedVersionFeatureDTO("Menu_CompetencyTracker", "", "1", ""),
                        new CachedVersionFeatureDTO("Menu_RCMCriteria", "", "1", ""),
                        new CachedVersionFeatureDTO("Menu_RCMStatus", "", "1", "")
                    };
                    break;
                default:
                    lMenuFeatureProfile = new CachedItemDTO[] 
                    {
                        new CachedVersionFeatureDTO("Menu_CompetencyCriteria", "", "0", ""),
                        new CachedVersionFeatureDTO("Menu_CompetencyPolicy", "", "0", ""),
                        new CachedVersionFeatureDTO("Menu_CompetencyTracker", "", "0", ""),
                        new CachedVersionFeatureDTO("Menu_RCMCriteria", "", "0", ""),
                        new CachedVersionFeatureDTO("Menu_RCMStatus", "", "0", "")
                    };
                    break;
            }
            return lMenuFeatureProfile;
        }
    }
}
