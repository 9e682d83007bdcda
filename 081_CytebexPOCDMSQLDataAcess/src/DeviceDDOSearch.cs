/*
 * Searches devices through the DM_V_Device view, and through the subclass DeviceWithAlertDDOSearch
 * a second view, by overriding ADOOtherRecordSearch. GetLevel1Filters removes five filter names,
 * DeviceName, DeviceModelPKID, DevicePKID, SerialID and LastDownloadLocation, from the general
 * filter list. MakeSubQueryFragments turns those same names into hand-written SQL predicates
 * joined with and. Numeric values are parsed to long and text values have their quotes doubled
 * before being formatted in. Preprocessing and parsing use DeviceFilterPreProccessor and
 * DeviceFilterParser.
 */
#region

using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.SQLDataAccess;

#endregion

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DeviceDDOSearch : ADOOtherRecordSearch
    {
        public DeviceDDOSearch()
        {
        }

        protected override string SubQueryLeftJoinIDName()
        {
            return "";
        }

        public override IFilterPreprocessor GetFilterPreprocessor()
        {
            return new DeviceFilterPreProccessor();
        }

        protected override FilterParser GetFilterParser()
        {
            return new DeviceFilterParser();
        }

        /// <summary>
        /// Builds the command with the Count record type and the caller's login name, then runs it
        /// through the inherited _SearchCount.
        /// </summary>
        public override int SearchCount<T>(DataRequest<T> request)
        {
            SQLCommandContent sqlCmd = MakeSQLCmd(request.FilterList,
                ADOCommonSearch.SQLSelectRecordType.Count,request.LoginName);

            return _SearchCount(sqlCmd);
        }

        /// <summary>
        /// The alias carries surrounding spaces, so text built from it, such as the count
        /// expression, gets them too.
        /// </summary>
        protected override string GetFromClauseAlias()
        {
            return " dev ";
        }

        /// <summary>
        /// Passes the alias, ID as the key column and the current view name; GetSelectedTarget is
        /// virtual, so DeviceWithAlertDDOSearch sends this search to its own view.
        /// </summary>
        public override List<T> Search<T>(DataRequest<T> request)
        {
            return Search(request, GetFromClauseAlias(), "ID",
                GetSelectedTarget());
        }


        protected override List<List<BaseDO>> GetLevel1Filters(
            List<List<BaseDO>> filters)
        {
            // Null or empty input is returned as it is.
            if (filters == null || filters.Count == 0) return filters;

            var ret = new List<List<BaseDO>>();

            // Each inner list must hold at least one entry, because only f[0].Name decides whether
            // the whole group is dropped; keep these names in step with the switch in
            // MakeSubQueryFragments.
            foreach (var f in filters)
            {
                if (f[0].Name.Equals("DeviceName") ||
                    f[0].Name.Equals("DeviceModelPKID") ||
                    f[0].Name.Equals("DevicePKID") ||
                    f[0].Name.Equals("SerialID") ||
                    f[0].Name.Equals("LastDownloadLocation"))
                {
                    continue;
                }

                ret.Add(f);
            }
            return ret;
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            SelectCmd[] selectedCol =
            {
                new SelectCmd {ColName = "ID", ColType = ColTypeDef.BIGINT},
                new SelectCmd {ColName = "Name", ColType = ColTypeDef.ST},
                new SelectCmd {ColName = "ModelName", ColType = ColTypeDef.ST},
                new SelectCmd {ColName = "Managed", ColType = ColTypeDef.BL},
                new SelectCmd {ColName = "SerialID", ColType = ColTypeDef.ST},
                new SelectCmd {ColName = "ComputerName", ColType = ColTypeDef.ST},
                new SelectCmd {ColName = "DeviceLocation", ColType = ColTypeDef.ST},
                new SelectCmd {ColName = "OperationStatus", ColType = ColTypeDef.ST},
                new SelectCmd {ColName = "SWVersion", ColType = ColTypeDef.ST},
                new SelectCmd {ColName = "OperationStartDate", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd {ColName = "LastQCTime", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd {ColName = "LastDownloadLocation", ColType = ColTypeDef.ST},
                new SelectCmd {ColName = "LocationPKID", ColType = ColTypeDef.BIGINT2INT},
                new SelectCmd {ColName = "InProduction", ColType = ColTypeDef.ST},
                new SelectCmd {ColName = "WorkStatus", ColType = ColTypeDef.ST},
                new SelectCmd {ColName = "Connected", ColType = ColTypeDef.SMALLINT},
                new SelectCmd {ColName = "alert", ColType = ColTypeDef.ST},
                new SelectCmd {ColName = "Port", ColType = ColTypeDef.ST},
                new SelectCmd {ColName = "TestCount", ColType = ColTypeDef.BIGINT},
                new SelectCmd {ColName = "LastDownloadTime", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd {ColName = "CreateTime", ColType = ColTypeDef.DTOFFSET},
                new SelectCmd {ColName = "Confirmed", ColType = ColTypeDef.BL}
            };
            return selectedCol;
        }

        protected override string GetSelectedTarget()
        {
            return "DM_V_Device";
        }

        protected override string GetOrderByClause(ADOCommonSearch.SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override string GetSelectCountSelectedPart()
        {
            return "select count(" + GetFromClauseAlias() + ".ID)";
        }

        /// <summary>
        /// Builds one predicate per recognised filter group and joins them; the result is empty
        /// when no group matches.
        /// </summary>
        protected override string MakeSubQueryFragments(
            List<List<BaseDO>> filters)
        {
            var sql = "";


            var filterList = new List<string>();



            foreach (var filterClusters in filters)
            {
                // Only the first entry of each group is read, and it is cast to FilterDO, so a
                // group headed by another BaseDO type throws InvalidCastException; groups with
                // other names add nothing.
                var filterGroup = (FilterDO) filterClusters.ToArray()[0];

                switch (filterGroup.Name)
                {
                    case "DeviceName":

                        filterList.Add(_ComposeDevDeviceNameClause(filterGroup.ItemValues));
                        break;

                    case "DeviceModelPKID":

                        filterList.Add(_ComposeDevDeviceModelPKIDClause(filterGroup.ItemValues));
                        break;
                    case "DevicePKID":

                        filterList.Add(_ComposeDevDevicePKIDClause(filterGroup.ItemValues));
                        break;
                    case "SerialID":

                        filterList.Add(_ComposeDevSerialIDClause(filterGroup.ItemValues));
                        break;
                    case "LastDownloadLocation":

                        filterList.Add(_ComposeDevDownloadLocationClause(filterGroup.ItemValues));
                        break;
                }
            }
            // link operator clause with "and"
            var currentFilterItemIndex = -1;
            // Predicates are joined with and, so all must hold; clauses A and B become " A  and  B
            // ", and an empty list gives an empty string.
            foreach (var filterClause in filterList)
            {
                currentFilterItemIndex++;
                if (currentFilterItemIndex > 0) sql = sql + " and ";
                sql = sql + " " + filterClause + " ";
            }

            return sql;
        }

        /// <summary>
        /// The value is parsed to long, so only a number reaches the SQL, and text that fails to
        /// parse leaves id at 0. Input 42 gives dev.ModelName in (select description ... where
        /// model.devicemodelpkid=42).
        /// </summary>
        protected string _ComposeDevDeviceModelPKIDClause(string deviceModelID)
        {
            var clause = " dev.ModelName in ( select description from apocdevicemodel model where model.devicemodelpkid={0}) ";
            long id;
            long.TryParse(deviceModelID, out id);
            return string.Format(clause, id);
        }


        /// <summary>
        /// Despite the filter name DeviceName, the value is parsed as a device model ID and matched
        /// against certifications; the subquery correlates on opr.operatorpkid, so the enclosing
        /// query must expose an opr alias.
        /// </summary>
        protected string _ComposeDevDeviceNameClause(string modelID)
        {
            var clause =
                " exists( select * from apoccertification cert " +
                " join apocdevicemodel model on model.devicemodelpkid = cert.devicemodelpkid " +
                " where cert.userpkid = opr.operatorpkid and model.devicemodelpkid={0}) ";
            long id;
            long.TryParse(modelID, out id);
            return string.Format(clause, id);
        }

        /// <summary>
        /// Parsed to long like the model ID: input 7 gives dev.devicepkid=7, and unparsable text
        /// gives 0.
        /// </summary>
        protected string _ComposeDevDevicePKIDClause(string devicePKID)
        {
            var clause = " dev.devicepkid={0}";
            long id;
            long.TryParse(devicePKID, out id);
            return string.Format(clause, id);
        }

        /// <summary>
        /// Single quotes are doubled so the value stays inside the SQL string literal; ab'c becomes
        /// 'ab''c' and null becomes ''.
        /// </summary>
        protected string _ComposeDevSerialIDClause(string serialID)
        {
            var clause = " dev.serialid='{0}'";
            return string.Format(clause, (serialID ?? "").Replace("'", "''"));
        }


        /// <summary>
        /// Quoted the same way as the serial clause: null becomes an empty literal and each ' is
        /// doubled.
        /// </summary>
        protected string _ComposeDevDownloadLocationClause(string downloadLocation)
        {
            var clause = " dev.lastdownloadlocation='{0}'";
            return string.Format(clause, (downloadLocation ?? "").Replace("'", "''"));
        }
    }
}
