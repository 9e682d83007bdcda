/*
 * Runs count queries for two record types with plain ADO.NET; the other search methods only throw
 * NotImplementedException. SearchCount fills a lookup table on first use and finds the entry for T
 * by type name. It copies that entry's SQL, table alias and location column into the protected
 * properties. MakeSQLCmd then reads those properties to append the parsed filters and replace the
 * location placeholder. Because that state is shared through the properties, they must be set
 * before MakeSQLCmd runs, and each call overwrites them.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public  class SimpleADOCommonSearch: IDataSearch
    {
        /// <summary>
        /// Set once the lookup table is built, so _Init fills it only on the first SearchCount call
        /// for each instance.
        /// </summary>
        private bool _INITED;

        #region IDataAccessBase Members

        public object DAContext { get; set; }

        #endregion

        #region IDataSearch Members

        public List<T> Search<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            throw new System.NotImplementedException();
        }

        public List<T> TextSearch<T>(IDictionary<string, string> parameters) where T : BaseDO, new()
        {
            throw new System.NotImplementedException();
        }

        public List<T> SearchEx<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            throw new System.NotImplementedException();
        }

        #endregion

        #region Search count optimization

        /// <summary>
        /// Starts empty and is replaced by the two fixed entries in _Init.
        /// </summary>
        private IDictionary<string, StaticSQLInput> _InputDateMap = new Dictionary<string, StaticSQLInput>(); 

        public int SearchCount<T>(DataRequest<T> request) where T : BaseDO, new()
        {
            _Init();
            int retval = 0;
            string typeName = typeof (T).Name;
            // The indexer throws KeyNotFoundException for any type whose name is not one of the
            // two keys set up in _Init.
            StaticSQLInput sqlInput = _InputDateMap[typeName];

            WhereTableAlias = sqlInput.WhereTableAlias;
            StaticSQLCmd = sqlInput.StaticSQLCmd;
            LocationPKIDString = sqlInput.LocationPKIDString;

            string finalSQLCommand = MakeSQLCmd(request);
            using (SqlConnection connection = ADOUtil.GetSQLConnection())
            using (SqlCommand cmd = new SqlCommand(finalSQLCommand, connection))
            using (SqlDataReader  reader = cmd.ExecuteReader())
            {
                // A count query returns one row, so the loop keeps that single value; with several
                // rows, the last one would be kept.
                while(reader.Read())
                {
                    retval = System.Convert.ToInt32(reader.GetValue(0));
                }
                reader.Close();
                connection.Close();
            }
            return retval;
        }

        protected string WhereTableAlias { get; set; }

        protected string StaticSQLCmd { get; set; }

        protected string LocationPKIDString { get; set; }

        /// <summary>
        /// Appends the parsed filters with "and", so the fixed SQL must end in a condition. For the
        /// certification count, this extends its where clause. For the device alert count, which
        /// has no where, it extends the join's on condition.
        /// </summary>
        protected string MakeSQLCmd<T>(DataRequest<T> request) where T : BaseDO
        {
            string finalSQLCommand = StaticSQLCmd;
            FilterParser fq = new OperatorFilterParser();
            string filterStr = fq.Parse(request, WhereTableAlias);
            if (!string.IsNullOrEmpty(filterStr))
            {
                filterStr = filterStr.Trim();
                finalSQLCommand = finalSQLCommand + "  and  " + filterStr;
            }
            finalSQLCommand = ReprocessWhereClause(finalSQLCommand);
            return finalSQLCommand;
        }

        /// <summary>
        /// Every occurrence of the shared location placeholder is replaced by the column for this
        /// type, for example "HomeLocationPKID" for the certification count.
        /// </summary>
        protected string ReprocessWhereClause(string clause)
        {
            string replacedString = clause.Replace(SharedFilterDef.LocationPKIDString, LocationPKIDString);
            return replacedString;
        }

        private void _Init()
        {
            if (_INITED)
            {
                return;
            }
            // The table alias in each entry must match the alias used in its SQL text ("opr" and
            // "dev"), because the parser writes filter columns with that alias.
            _InputDateMap = new Dictionary<string, StaticSQLInput>
                                {
                                    {
                                        "CertWaitingCountDDOStab", new StaticSQLInput
                                                                       {
                                                                           StaticSQLCmd = StaticSQLDef.CertWaitingCountSQL,
                                                                           WhereTableAlias = "opr",
                                                                           LocationPKIDString = "HomeLocationPKID"
                                                                       }
                                        },
                                    {
                                        "DeviceAlertCountDDOStab", new StaticSQLInput
                                                                       {
                                                                           StaticSQLCmd = StaticSQLDef.DeviceAlertCountSQL,
                                                                           WhereTableAlias = "dev",
                                                                           LocationPKIDString = "LocationPKID"
                                                                       }
                                        }
                                            
                                };
            _INITED = true;
        }

        /// <summary>
        /// One lookup entry: the fixed count SQL, the alias the filters use, and the location
        /// column name that replaces the shared placeholder.
        /// </summary>
        private class StaticSQLInput
        {
            internal string StaticSQLCmd { get; set; }

            internal string WhereTableAlias { get; set; }

            internal string LocationPKIDString { get; set; }
        } 

        #endregion

    }
}
