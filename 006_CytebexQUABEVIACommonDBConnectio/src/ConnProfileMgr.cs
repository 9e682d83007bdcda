/*
 * Builds a process-wide table of six connection strings and credential values on the first lookup
 * and serves later lookups from it. Each entry comes from Template.LoadConnString, which rereads
 * the profile file. So a first load that encrypts the password rewrites the file before the
 * remaining five entries are read.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Common.DBConnectionProfileMgr
{
    public class ConnProfileMgr
    {
        private static Dictionary<string, string> DBConnProfilesDic = new Dictionary<string, string>();
        /// <summary>
        /// Set only after all six entries are added; later calls return at the check below.
        /// </summary>
        private static bool _Initialized = false;

        private static void _InitializeDBConnectionStrings()
        {
            if (_Initialized)
            {
                return;
            }

            Template Template = new Template();

            DBConnProfilesDic.Add(
                Constants.ApplicationServices,
                Template.LoadConnString(Constants.ApplicationServices));

            DBConnProfilesDic.Add(
                Constants.EntityContext,
                Template.LoadConnString(Constants.EntityContext));

            DBConnProfilesDic.Add(
                Constants.IVISDM_BCKUP_RESTORE_MGREntities,
                Template.LoadConnString(Constants.IVISDM_BCKUP_RESTORE_MGREntities));

            DBConnProfilesDic.Add(
                Constants.DMEntities,
                Template.LoadConnString(Constants.DMEntities));

            DBConnProfilesDic.Add(
                Constants.UserName,
                Template.LoadConnString(Constants.UserName));

            DBConnProfilesDic.Add(
                Constants.Password,
                Template.LoadConnString(Constants.Password));

            _Initialized = true;
        }

        public static string DBConnectionStringLookUp(string Name)
        {

            // concurrent first lookups (web requests, services' threads) must not fill the table twice
            lock (DBConnProfilesDic) _InitializeDBConnectionStrings();

            // Unknown names yield an empty string rather than an exception.
            if (!DBConnProfilesDic.ContainsKey(Name))
            {
                return string.Empty;
            }
            return DBConnProfilesDic[Name];
        }
    }
}
