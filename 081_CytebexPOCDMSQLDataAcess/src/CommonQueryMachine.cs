/*
 * Maps query rows onto record objects by column position. LoadData runs the command text on a
 * connection the caller supplies, creates one T per row and passes each row to _FillRecord.
 * _FillRecord walks the column definitions in order, converts column i by its declared ColTypeDef
 * and sets the result by reflection on the property named in that definition. The reader and
 * command are disposed by the using blocks, while the connection stays open for the caller. The
 * search-builder overrides below return constant empty values.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using System.Data.SqlClient;
using System.Reflection;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class CommonQueryMachine:ADOCommonSearch 
    {
        #region simple query method

        /// <summary>
        /// The list must be passed in non-null, since a list created here is never seen by the
        /// caller. The command and reader are closed before returning, so the connection can be
        /// reused.
        /// </summary>
        public void LoadData<T>(SqlConnection conn,String cmd,SelectCmd [] ColNameDef, List<T> detailData) where T : BaseDO, new()
        {
            // ExecuteReader needs conn to be open already; this method neither opens nor closes
            // it.
            using (SqlCommand sqlCmd = new SqlCommand(cmd, conn))
            using (SqlDataReader r = sqlCmd.ExecuteReader())
            {
                if (detailData == null) detailData = new List<T>();
                // Each Read moves to the next row, so a query with no rows adds nothing to the
                // list.
                while (r.Read())
                {
                    // The new() constraint gives each row a fresh object, and any property whose
                    // column was null keeps the value the parameterless constructor gave it.
                    T ddo = new T();
                    _FillRecord(ColNameDef, ddo, r);
                    detailData.Add(ddo);
                }
            }
        }

        /// <summary>
        /// The mapping is positional, so the definitions must be in the same order as the SELECT
        /// columns. For example, with definitions {Id, BIGINT} and {Name, ST}, column 0 is read as
        /// a long into Id and column 1 as a string into Name. The method is virtual so that a
        /// subclass can replace the mapping.
        /// </summary>
        public virtual void _FillRecord(SelectCmd[] colNameDef, BaseDO ddo, SqlDataReader r)
        { 
            int index = 0;
            Object param;
            PropertyInfo p; Object obj;
            foreach (SelectCmd cmd in colNameDef)
            {
                // The reset stops the previous column's value from being written into this
                // property when a case leaves param unset, or when a type such as SMALLINT matches
                // no case.
                param = null;               
                switch (cmd.ColType)
                {
                    case ColTypeDef.ST:
                        param = ConvertSQLString2String(r, index);
                        break;
                    case ColTypeDef.DOUBLE:
                        param = ConvertSQLDecimal2Double(r, index);
                        break;
                    case ColTypeDef.BL:
                        param = ConvertSQLBoolean2String(r, index);
                        break;
                    case ColTypeDef.ST2BIGINT:
                        param = ConvertSQLString2String(r, index);
                        break;
                    case ColTypeDef.DT:
                        param = Convert2DateTime(r, index);
                        break;
                    case ColTypeDef.DTOFFSET:
                        // Like the other cases this one skips a database null.
                        if (!r.IsDBNull(index)) param = r.GetDateTimeOffset(index);
                        break;
                    case ColTypeDef.BIGINT2INT:
                        param = ConvertSQLBigInt2Int(r, index);
                        break;
                    case ColTypeDef.BIGINT:
                        // GetValue returns DBNull.Value for a null column, and that is checked
                        // first because Convert.ToInt64 throws on DBNull.
                        obj = r.GetValue(index);
                        if (obj == DBNull.Value)
                        {
                            param = null;
                        }
                        else
                        {
                            param = Convert.ToInt64(obj);
                        }
                        break;
                    case ColTypeDef.INT:
                        param = ConvertToInt32(r, index);                       
                        break;
                }
                // The index advances even when the value is skipped, so each later definition
                // still lines up with its own column.
                index++;
                if (param != null)
                {
                    // GetProperty finds only a public property whose name matches exactly, so a
                    // ColName with no match gives null and the next line throws. SetValue also
                    // throws ArgumentException if the boxed value's type cannot be assigned to the
                    // property.
                    p = ddo.GetType().GetProperty(cmd.ColName);
                    p.SetValue(ddo, param, null);
                }              
            }           
        }
        #endregion

        #region complex query method

        protected override string GetFromClauseAlias()
        {
            return "rd";
        }

        protected override string GetSelectedTarget()
        {
            return "";
        }

        protected override string GetOrderByClause(SQLSelectRecordType recordType)
        {
            return "";
        }

        protected override string MakeSubQueryFragments(List<List<BaseDO>> filters)
        {
            return "";
        }

        protected override SelectCmd[] GetSelectedColDef()
        {
            return null;
        }

        protected override string SubQueryLeftJoinIDName()
        {
            return "";
        }

        protected override string GetSelectCountSelectedPart()
        {
            return "";
        }

        public override int SearchCount<T>(DataRequest<T> request)
        {
            return 0;
        }

        public override List<T> Search<T>(DataRequest<T> request)
        {
            return null;
        }
        #endregion
    }
}
