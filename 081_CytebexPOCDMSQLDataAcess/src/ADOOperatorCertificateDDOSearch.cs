/*
 * Builds SQL searches for operator certification records in the dm_v_operatorcertification view,
 * aliased opr. Filters named Status, OperatorStatus, DeviceModel, Role and WorkLocationID are
 * removed from the level-1 filters. MakeSubQueryFragments turns those filters into SQL fragments
 * instead, using a composer delegate looked up by filter name and joining the results with "and".
 * Status codes map through a fixed table of certification-state SQL segments. The role, device
 * model and work location composers emit exists subqueries correlated on opr.operatorpkid. The
 * constructor runs _Init, so both lookup maps exist before any search runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataEntity;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class ADOOperatorCertificateDDOSearch : ADOOtherRecordSearch
    {
        /// <summary>
        /// Maps status codes "1" to "4" to SQL segments; _Init replaces the empty dictionary
        /// created here.
        /// </summary>
        IDictionary<string, SQLCmdClause> _OprStatussQLfragmentMap = new Dictionary<string, SQLCmdClause>();
        /// <summary>
        /// Maps a filter name to the delegate that composes its SQL fragment; it stays null until
        /// _Init runs.
        /// </summary>
        IDictionary<string, ComposeSubQueryCaluse> _FilterName2SubQueryClause;

        /// <summary>
        /// Guards _Init so the two maps are built at most once per instance.
        /// </summary>
        bool _Inited = false;
        public ADOOperatorCertificateDDOSearch()
        {
            _Init();
        }
   
          
      

        //the where clause to join two queries for table related to the target.
        protected override string SubQueryLeftJoinIDName()
        {
            return "";
        }

        //no order now
        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {

            return "";
        }


        public override int SearchCount<T>(DataRequest<T> request)
        {
            // The count is built from the same filter list and login name as a normal search, but
            // with the Count record type.
            SQLCommandContent cmd = MakeSQLCmd(request.FilterList, ADOCommonSearch.SQLSelectRecordType.Count, request.LoginName);

            return _SearchCount(cmd);
        }

        public override List<T> Search<T>(DataRequest<T> request)
        {
            // Passes the alias "opr", the key column "ID" and the view name to the base Search
            // overload.
            return Search<T>(request, GetFromClauseAlias(), "ID", GetSelectedTarget());
        }
       
        protected override List<List<BaseDO>> GetLevel1Filters(List<List<BaseDO>> filters)
        {
            // A null or empty filter list is returned as is, not copied.
            if (filters == null || filters.Count == 0)
            {
                return filters;
            }
            List<List<BaseDO>> subfilters = new List<List<BaseDO>>();

            foreach (List<BaseDO> filter in filters)
            {
                // Each inner list must hold at least one item, and only the first item's name is
                // checked. These five names are the keys of _FilterName2SubQueryClause, so they
                // are kept out of the level-1 filters and handled by MakeSubQueryFragments.
                if (filter[0].Name.Equals("Status")  //OperatorCertActiveStatus
                      || filter[0].Name.Equals("OperatorStatus")   //being deleted operator
                      || filter[0].Name.Equals("DeviceModel") ||  filter[0].Name.Equals("Role") || filter[0].Name.Equals("WorkLocationID"))
                {
                    continue;
                }   
                subfilters.Add(filter);
            }
            return subfilters; ;
        }
 

        protected override string GetFromClauseAlias()
        {
            return "opr";
        }

        protected override FilterParser GetFilterParser()
        {
            return new OperatorFilterParser();
        }
        protected override string GetSelectedTarget()
        {
            return "dm_v_operatorcertification";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            // A new array of eighteen column definitions is created on each call, each pairing a
            // view column with its type.
            SelectCmd[] selCols = {
                                 new SelectCmd(){ColName="ID", ColType=ColTypeDef.BIGINT},
                                  new SelectCmd(){ColName="OperatorPKID", ColType=ColTypeDef.BIGINT},
                                 new SelectCmd(){ColName="FirstName", ColType=ColTypeDef.ST},
                                   new SelectCmd(){ColName="MiddleName", ColType=ColTypeDef.ST},
                                  new SelectCmd(){ColName="LastName", ColType=ColTypeDef.ST},
                                  new SelectCmd(){ColName="OperatorID", ColType=ColTypeDef.ST},
                                  new SelectCmd(){ColName="Lockout", ColType=ColTypeDef.BL},
                                  new SelectCmd(){ColName="Status", ColType=ColTypeDef.ST},
                                  new SelectCmd(){ColName="Location", ColType=ColTypeDef.ST},
                                  new SelectCmd(){ColName="ExpirationDate", ColType=ColTypeDef.DTOFFSET},
                                  new SelectCmd(){ColName="Email", ColType=ColTypeDef.ST},
                                  new SelectCmd(){ColName="Active", ColType=ColTypeDef.ST},
                                  new SelectCmd(){ColName="DeviceModelLabel", ColType=ColTypeDef.ST},
                                  new SelectCmd(){ColName="IsManager", ColType=ColTypeDef.BL},
                                  new SelectCmd(){ColName="WorkPhone", ColType=ColTypeDef.ST},
                                  new SelectCmd(){ColName="ManagerID", ColType=ColTypeDef.ST},
                                  new SelectCmd(){ColName="CreateTime", ColType=ColTypeDef.DTOFFSET},
                                  new SelectCmd(){ColName="LabelUIID", ColType=ColTypeDef.BIGINT}
                                   
                                  };
            return selCols;
        }

        protected override string GetSelectCountSelectedPart()
        {
            // With the alias "opr" this yields "select count(opr.ID)".
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        protected override string MakeSubQueryFragments(List<List<BaseDO>> filters)
        {
            string subqueryClause = "";
            List<string> clauseParts = new List<string>();
              
            //foreach key, value par, process it to make a clause
            foreach (List<BaseDO> filter in filters)
            {
                // The first item of each inner list must be a FilterDO, or the cast throws
                // InvalidCastException.
                FilterDO curFilter = (FilterDO)filter.ToArray()[0];
                // Filters with no registered composer add nothing to the clause.
                if (!_FilterName2SubQueryClause.ContainsKey(curFilter.Name))
                {
                    continue;
                }
                 
                ComposeSubQueryCaluse  composeclause = _FilterName2SubQueryClause[curFilter.Name];
                // Each composer receives the filter's ItemValues as one string.
                clauseParts.Add(composeclause(curFilter.ItemValues));
                  
            }

            // Starting at -1 makes the first part seq 0, so only later parts get a leading "and".
            int seq = -1;
              
            foreach (string clausePart in clauseParts)
            {
           
                seq++;
                if (seq > 0)
                {
                    subqueryClause += " and ";
                }

                // For parts A and B the result is " A  and  B ", and an empty filter list gives
                // "".
                subqueryClause += " " + clausePart + " ";

                
            }
 
            return subqueryClause;
        }

        protected string _ComposeCertStatusClause(string statusName)
        {
            // statusName must be "1", "2", "3" or "4"; any other value throws KeyNotFoundException
            // from the indexer.
            return _OprStatussQLfragmentMap[statusName].SQLSegment;
        }

        protected string _ComposeOprRoleClause(string roleID)
        {
            // Matches operators holding at least one certification with the given role, correlated
            // on opr.operatorpkid.
            string cmdTemplate = " exists( select * from apoccertification cert join apocrole role on role.rolepkid = cert.rolepkid "
                             + " where cert.userpkid = opr.operatorpkid and role.rolepkid={0} ) ";
            long rolePKID;
            // If the text does not parse, rolePKID stays 0, so only a number is ever formatted
            // into the SQL, for example "abc" becomes role.rolepkid=0.
            long.TryParse(roleID, out rolePKID);
            return String.Format(cmdTemplate, rolePKID);
        }

        protected static string _ComposeWorkLocationClause(string worklocPKID)
        {
            // Matches operators assigned to the given location, correlated on opr.OperatorPKID.
            string cmdTemplate = " exists (select * from TORRELIXOperatorByLocation oprloc where oprloc.UserPKID = opr.OperatorPKID and oprloc.LocationPKID= {0}) ";
            long locationPKID;
            // An unparsable id becomes 0, so only a number is ever formatted into the SQL.
            long.TryParse(worklocPKID, out locationPKID);
            return String.Format(cmdTemplate, locationPKID);
        }

        protected static string _ComposeOprDeviceModelClause(string modelID)
        {
            // Matches operators holding at least one certification for the given device model.
            string cmdTemplate = " exists( select * from apoccertification cert  join apocdevicemodel model on model.devicemodelpkid = cert.devicemodelpkid "
                   + " where cert.userpkid = opr.operatorpkid and model.devicemodelpkid={0}) ";
            long modelPKID;
            // An unparsable id becomes 0, as in the role and location composers.
            long.TryParse(modelID, out modelPKID);
            return String.Format(cmdTemplate, modelPKID);
        }

        protected static string _ComposeActiveStatusClause(string activeStatus)
        {
            string cmdTemplate = "opr.Active='{0}'";
            // Null becomes an empty string and single quotes are doubled, so O'K gives
            // opr.Active='O''K'.
            return String.Format(cmdTemplate, (activeStatus ?? "").Replace("'", "''"));
        }

        void _Init()
        {
            if (_Inited)
            {
                return;
            }
            SQLCmdClause NA = new SQLCmdClause();
            // The SQL text for each status comes from StaticSQLDef constants.
            NA.SQLSegment = StaticSQLDef.OperatorStatusNever;

            SQLCmdClause Expired = new SQLCmdClause();
            Expired.SQLSegment = StaticSQLDef.OperatorStatusExpired;
            SQLCmdClause DueDate = new SQLCmdClause();
            DueDate.SQLSegment = StaticSQLDef.OperatorStatusDue;
            SQLCmdClause Certified = new SQLCmdClause();
            Certified.SQLSegment = StaticSQLDef.OperatorStatusCertified;

            //"1:NA;2:Current;3:Expired;4:Due"
            _OprStatussQLfragmentMap = new Dictionary<string, SQLCmdClause>() {
            {"2", Certified},
            {"3", Expired},
            {"4", DueDate}, 
            {"1", NA }
             
            };


            // Keys are the filter names skipped by GetLevel1Filters. Instance methods bind to this
            // object and static methods are used directly.
            _FilterName2SubQueryClause = new Dictionary<string, ComposeSubQueryCaluse>()
            {
                {"DeviceModel",_ComposeOprDeviceModelClause},
                {"Role", _ComposeOprRoleClause},
                {"Status", _ComposeCertStatusClause},
                {"WorkLocationID",_ComposeWorkLocationClause},
                {"OperatorStatus",_ComposeActiveStatusClause}
                
            };

            _Inited = true;
        }
        /// <summary>
        /// The single parameter is the filter's ItemValues, and the result is a fragment for the
        /// where clause.
        /// </summary>
        protected delegate string ComposeSubQueryCaluse(string param);

    }
}
