/*
 * Searches the [DM_V_OCMOprCmpTracker] view and, beyond the shared hooks, builds SQL predicate
 * fragments for two filter names. The constructor runs _Init, which fills two per-instance maps.
 * The first maps status codes "1" to "4" to SQLCmdClause objects holding StaticSQLDef segments.
 * The second maps "Status" and "WorkLocationID" to delegates that turn a filter value into a
 * fragment. The work-location fragment refers to dev.OperatorPKID, so the alias returned here must
 * stay dev.
 */
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Globalization;

namespace Cytebex.POC.DM.SQLDataAcess {
    public class OCMOprCmpTrackerDDOSearch : ADOOtherRecordSearch
    {
        /// <summary>
        /// Shared signature of the fragment builders: it takes the raw filter value as a string and
        /// returns SQL predicate text.
        /// </summary>
        protected delegate string ComposeSubQueryCaluse(string param);

        /// <summary>
        /// Guards _Init so the maps are built at most once per instance. It is set to true only
        /// after both maps are assigned.
        /// </summary>
        private bool _Inited = false;
        /// <summary>
        /// Null until _Init assigns it. Maps a filter name to the composer for that filter's value.
        /// </summary>
        private IDictionary<string, ComposeSubQueryCaluse> _FilterName2SubQueryClause = null;
        /// <summary>
        /// Starts empty and is replaced in _Init, which the constructor runs, so a constructed
        /// instance holds the four status entries.
        /// </summary>
        private IDictionary<string, SQLCmdClause> _OprStatussQLfragmentMap = new Dictionary<string, SQLCmdClause>();
        public OCMOprCmpTrackerDDOSearch()
        {
            _Init();
        }
        protected override string GetFromClauseAlias()
        {
            return "dev";
        }

        protected override string GetSelectedTarget()
        {
            return "[DM_V_OCMOprCmpTracker]";
        }


        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            return filters;
        }

        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // Thirty-six typed columns. AutoCertEnabled is the only BL column, Credit, HasCriteria
            // and InWindow are INT, and every date column is DTOFFSET.
            SelectCmd[] arrSelectCmd =
            {
                new SelectCmd() { ColName = "ID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "TrackerID", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "OperatorPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "OprCmpPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "ProfilePKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "LocationPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "DeviceModelPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "OperatorID", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "FirstName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "LastName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "OperatorName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "LocationName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "ProfileName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DeviceModelName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "DMDescription", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "CriteriaName", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "Credit", ColType = ColTypeDef.INT},
                new SelectCmd() { ColName = "HasCriteria", ColType = ColTypeDef.INT},
                new SelectCmd() { ColName = "CriteriaPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "CriteriaCategoryPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "CriteriaSubCategoryPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "TrackingStartDate", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "TrackingEndDate", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "RecertProfilePKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "ProfileSource", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "RecertProfileSource", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "CertificationPKID", ColType = ColTypeDef.BIGINT},
                new SelectCmd() { ColName = "CertExpirationDate", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "CertPhase", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "Status", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "AutoCertEnabled", ColType = ColTypeDef.BL},
                new SelectCmd() { ColName = "InWindow", ColType = ColTypeDef.INT},
                new SelectCmd() { ColName = "CertifiedBy", ColType = ColTypeDef.ST},
                new SelectCmd() { ColName = "OriginalCertDate", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "LastCertifiedDate", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd() { ColName = "UpdateTime", ColType = ColTypeDef.DTOFFSET}			
			};
            return arrSelectCmd;
        }

        /// <summary>
        /// Looks statusName up in the status map and returns that clause's SQLSegment; for example,
        /// "2" returns StaticSQLDef.OperatorStatusCertified. The dictionary indexer throws
        /// KeyNotFoundException for any key other than "1" to "4", and ArgumentNullException for a
        /// null key.
        /// </summary>
        protected string _ComposeCertStatusClause(string statusName)
        {
            return _OprStatussQLfragmentMap[statusName].SQLSegment;
        }

        /// <summary>
        /// Builds an EXISTS predicate that is true when TORRELIXOperatorByLocation has a row
        /// linking the outer row's dev.OperatorPKID to the given location. This method is static,
        /// unlike the status composer, yet both fit the same delegate type.
        /// </summary>
        protected static string _ComposeWorkLocationClause(string worklocPKID)
        {
            string sqlTemplate = @" exists (select * from TORRELIXOperatorByLocation oprloc where oprloc.UserPKID = dev."
                                 + "OperatorPKID" + " and oprloc.LocationPKID= {0}) ";
            long locationPKID;
            // Only text that parses as a long (invariant culture, optional surrounding spaces and
            // sign) reaches the SQL, and it is re-rendered by ToString. So "42" gives
            // "oprloc.LocationPKID= 42", while "4.2", "abc" or a value beyond the range of long
            // gives NULL.
            string safeLocationPKID = long.TryParse(worklocPKID, NumberStyles.Integer, CultureInfo.InvariantCulture, out locationPKID)
                ? locationPKID.ToString(CultureInfo.InvariantCulture)
                : "NULL";
            // With NULL, the equality is never true under standard SQL null comparison. The EXISTS
            // therefore finds no rows and the predicate excludes every row.
            return string.Format(sqlTemplate, safeLocationPKID);
        }

        private void _Init()
        {

            if (_Inited == false) {
                SQLCmdClause neverCertClause = new SQLCmdClause();
                neverCertClause.SQLSegment = StaticSQLDef.OperatorStatusNever; 
                SQLCmdClause expiredClause = new SQLCmdClause();
                expiredClause.SQLSegment = StaticSQLDef.OperatorStatusExpired;
                SQLCmdClause dueClause = new SQLCmdClause();
                dueClause.SQLSegment = StaticSQLDef.OperatorStatusDue;
                SQLCmdClause certifiedClause = new SQLCmdClause();
                certifiedClause.SQLSegment = StaticSQLDef.OperatorStatusCertified;

                // The keys are status codes as strings: "1" maps to the Never segment, "2" to
                // Certified, "3" to Expired and "4" to Due, each set just above.
                _OprStatussQLfragmentMap = new Dictionary<string, SQLCmdClause>
                {
                    {"2", certifiedClause},
                    {"3", expiredClause},
                    {"4", dueClause},
                    {"1", neverCertClause}
                };

                _FilterName2SubQueryClause = new Dictionary<string, ComposeSubQueryCaluse>()
                {
                    {"Status", _ComposeCertStatusClause},
                    {"WorkLocationID", _ComposeWorkLocationClause}
                };

                _Inited = true;
            }

        }
    }
}
