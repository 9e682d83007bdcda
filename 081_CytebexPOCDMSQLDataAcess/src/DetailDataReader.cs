/*
 * Static readers that each fill one detail collection of a test record. Most follow one pattern: a
 * SelectCmd column list, a select clause from CommonQueryMachine, a from/where clause with the
 * given view and the record's ID, LoadData into a typed list, and assignment of that list to the
 * record. The repeat-set reader instead queries its own view directly and searches for the repeat
 * records through DataAccessor. It then fills their test items with ReadTestItems, using the view
 * for the current schema.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using DM = Cytebex.POC.DM;
using DMD = Cytebex.POC.DM.Framework;
using TestItemDDO = Cytebex.POC.DM.Framework.TestItemDDO;
using AuditTrailDDO = Cytebex.POC.DM.Framework.AuditTrailDDO;
using TestAnnotationDDO = Cytebex.POC.DM.Framework.TestAnnotationDDO;
using RegFlagDDO = Cytebex.POC.DM.Framework.TestRecordFlagDDO;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DetailDataReader
    {

        /// <summary>
        /// Loads the record's analyte results from viewName, matching rows whose TestRecordPKID
        /// equals record.ID.
        /// </summary>
        public static void ReadTestItems(CommonTestRecordDDO record,
            string viewName, SqlConnection conn)
        {
            // The same array is passed to GetSelectCmd and to LoadData, so a column added here is
            // both selected and read back with its ColTypeDef.
            var cols = new SelectCmd[]{
                            new SelectCmd {ColName ="DisplayName", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="Name", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="AnalytePKID",ColType=ColTypeDef.BIGINT},
                            new SelectCmd {ColName ="TestRecordPKID",ColType=ColTypeDef.BIGINT},
                            new SelectCmd {ColName ="QuantityValue",ColType=ColTypeDef.DOUBLE},
                            new SelectCmd {ColName ="QualityValue",ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="ReportedQualityValue",ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="UnitLabel", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="MethodCode", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="FlagName",ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="Interpretation",ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="RefLow",ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="RefHigh", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="RefCLow", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="RefCHigh", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="RefMLow", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="RefMHigh", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="CriticalTest", ColType=ColTypeDef.BL},
                            new SelectCmd {ColName ="Notes", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="IntQCL1Status", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="IntQCL2Status", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="IntQCL3Status", ColType=ColTypeDef.ST}
            };

            var query = new CommonQueryMachine();
            var sql = query.GetSelectCmd(cols, ADOCommonSearch.SQLSelectRecordType.DataRow);

            // The ID is appended as an unquoted numeric literal, whereas the audit-trail reader
            // compares objectID as a quoted string.
            sql += " from " + viewName + " rd where rd.TestRecordPKID=" + record.ID;
            var items = new List<TestItemDDO>();
            query.LoadData<TestItemDDO>(conn, sql, cols, items);

            // Runs on the freshly loaded items with the parent record's CartridgeTypePKID, before
            // decimals are localized.
            CartridgeAnalyteGroupMgr.Instance.SetAnalyteGroupInfo(items, record.CartridgeTypePKID);

            //// re-localize decimals
            foreach (var x in items)
            {
                // Only these four text fields go through LocalizeDecimalPoint; QualityValue, the
                // RefC and RefM bounds and the numeric QuantityValue stay as read.
                x.ReportedQualityValue = DM.Utilities.NumberUtil.LocalizeDecimalPoint(x.ReportedQualityValue);
                x.UnitLabel = DM.Utilities.NumberUtil.LocalizeDecimalPoint(x.UnitLabel);
                x.RefLow = DM.Utilities.NumberUtil.LocalizeDecimalPoint(x.RefLow);
                x.RefHigh = DM.Utilities.NumberUtil.LocalizeDecimalPoint(x.RefHigh);
            }

            // Replaces any earlier TestItems list instead of adding to it; repeat records reuse
            // this reader to fill their own items.
            record.TestItems = items;

        }

        /// <summary>
        /// Loads earlier records for the same patient and panel, newest first, with only ID and
        /// TestTime. It ignores viewName and reads DM_V_PatientTestRecord directly. The cast throws
        /// InvalidCastException for a record that is not a TestRecordDDO.
        /// </summary>
        public static void ReadRecordHistory(CommonTestRecordDDO commonRecord,
            string viewName, SqlConnection conn)
        {
            var record = (TestRecordDDO)commonRecord;
            var cols = new SelectCmd[]{
                            new SelectCmd {ColName ="ID", ColType=ColTypeDef.BIGINT},
                            new SelectCmd {ColName="TestTime", ColType=ColTypeDef.DTOFFSET}
                };

            var query = new CommonQueryMachine();
            var sql = query.GetSelectCmd(cols, ADOCommonSearch.SQLSelectRecordType.DataRow);

            // When the patient name or panel name is empty, or TestTime is null, nothing is
            // queried and HistoryRecordList is left as it was.
            if (!(String.IsNullOrEmpty(record.PatientName) || String.IsNullOrEmpty(record.PanelName) || record.TestTime == null))
            {
                // Inside this block PanelName is never empty, so the check below always passes and
                // pName becomes PatientName with each single quote doubled; for example, A'B
                // becomes A''B inside the quoted literal.
                var pName = record.PanelName;
                if (!String.IsNullOrEmpty(record.PanelName))
                {
                    pName = record.PatientName.Replace("'", "''");
                }
                sql += " from DM_V_PatientTestRecord rd where rd.PatientName='" + pName + "'";
                sql += " and rd.panelName ='" + record.PanelName.Replace("'", "''") + "'";
                // The round-trip "o" pattern under the invariant culture keeps the literal
                // independent of the machine's locale; the strict less-than excludes the record
                // itself.
                sql += " and rd.testtime < '" + string.Format(CultureInfo.InvariantCulture, "{0:o}", record.TestTime) + "'";
                sql += " order by rd.testtime desc";

                var tr = new List<CommonTestRecordDDO>();
                query.LoadData<CommonTestRecordDDO>(conn, sql, cols, tr);
                record.HistoryRecordList = tr;
            }

        }

        /// <summary>
        /// Loads the record's annotations from viewName, matched on TestRecordPKID, and replaces
        /// TestAnnotations.
        /// </summary>
        public static void ReadTestAnnotations(CommonTestRecordDDO record,
            string viewName, SqlConnection conn)
        {
            var cols = new SelectCmd[]{
                            new SelectCmd {ColName ="Name", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="TestRecordPKID", ColType=ColTypeDef.BIGINT},
                            new SelectCmd {ColName ="Description", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="Code",ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="Value",ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="Chartable",ColType=ColTypeDef.BL},
                            new SelectCmd {ColName ="Source",ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="Type",ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="FromDevice",ColType=ColTypeDef.BL},
                            new SelectCmd {ColName ="InputPhase",ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="CommentatorName",ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="CreateTime",ColType=ColTypeDef.DTOFFSET}
            };

            var query = new CommonQueryMachine();
            var sql = query.GetSelectCmd(cols, ADOCommonSearch.SQLSelectRecordType.DataRow);

            sql += " from " + viewName + " rd where rd.TestRecordPKID=" + record.ID;
            var cmts = new List<TestAnnotationDDO>();
            query.LoadData<TestAnnotationDDO>(conn, sql, cols, cmts);

            record.TestAnnotations = cmts;

        }

        /// <summary>
        /// Loads record-level flags with their acknowledged and corrected states into
        /// TestRecordFlags.
        /// </summary>
        public static void ReadTestRecordFlags(CommonTestRecordDDO record,
            string viewName, SqlConnection conn)
        {
            var cols = new SelectCmd[]{
                            new SelectCmd {ColName ="FlagName", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="TestRecordPKID", ColType=ColTypeDef.BIGINT},
                            new SelectCmd {ColName ="FlagDescription", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="Acknowledged",ColType=ColTypeDef.BL},
                            new SelectCmd {ColName ="Corrected",ColType=ColTypeDef.BL},
            };

            var query = new CommonQueryMachine();
            var sql = query.GetSelectCmd(cols, ADOCommonSearch.SQLSelectRecordType.DataRow);

            sql += " from " + viewName + " rd where rd.TestRecordPKID=" + record.ID;
            var flgs = new List<RegFlagDDO>();
            query.LoadData<RegFlagDDO>(conn, sql, cols, flgs);

            record.TestRecordFlags = flgs;

        }


        /// <summary>
        /// Audit rows match when objectID equals the record ID as a quoted string, and ObjectID is
        /// read with ST2BIGINT; every row for that ID in the view is returned, whatever its
        /// FunctionType.
        /// </summary>
        public static void ReadAuditTrail(CommonTestRecordDDO record,
            string viewName, SqlConnection conn)
        {
            var cols = new SelectCmd[]{
                            new SelectCmd {ColName ="FunctionType", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="UserLogin", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="ObjectName", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="ObjectID", ColType=ColTypeDef.ST2BIGINT},
                            new SelectCmd {ColName ="EventName", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="Detail", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="IsException",ColType=ColTypeDef.BL},
                            new SelectCmd {ColName ="CreateTime",ColType=ColTypeDef.DTOFFSET}
            };

            var query = new CommonQueryMachine();
            var sql = query.GetSelectCmd(cols, ADOCommonSearch.SQLSelectRecordType.DataRow);

            sql += " from " + viewName + " rd where rd.objectID='" + record.ID + "'";
            var ats = new List<AuditTrailDDO>();
            query.LoadData<AuditTrailDDO>(conn, sql, cols, ats);

            record.AuditTrails = ats;

        }

        /// <summary>
        /// Loads name/value extra items with an integer TypeCode into ExtraItems.
        /// </summary>
        public static void ReadExtraItems(CommonTestRecordDDO record,
            string viewName, SqlConnection conn)
        {
            var cols = new SelectCmd[]{
                        new SelectCmd {ColName ="Name", ColType=ColTypeDef.ST},
                        new SelectCmd {ColName ="DisplayName", ColType=ColTypeDef.ST},
                        new SelectCmd {ColName ="Value", ColType=ColTypeDef.ST},
                        new SelectCmd {ColName ="TypeCode", ColType=ColTypeDef.INT}
                };

            var query = new CommonQueryMachine();
            var sql = query.GetSelectCmd(cols, ADOCommonSearch.SQLSelectRecordType.DataRow);

            sql += " from " + viewName + " rd where rd.TestRecordPKID=" + record.ID;
            var items = new List<ExtraItemDDO>();
            query.LoadData<ExtraItemDDO>(conn, sql, cols, items);

            record.ExtraItems = items;
        }

        /// <summary>
        /// Keeps only the first critical note returned, or null when there is none; with no ORDER
        /// BY, the database decides which row comes first.
        /// </summary>
        public static void ReadCriticalNotes(CommonTestRecordDDO record,
           string viewName, SqlConnection conn)
        {
            var cols = new SelectCmd[]{
                            new SelectCmd {ColName ="AnalyteName", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="TestRecordPKID", ColType=ColTypeDef.BIGINT},
                            new SelectCmd {ColName ="PatientFullName", ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="ReadBack",ColType=ColTypeDef.BL},
                            new SelectCmd {ColName ="NotifiedCareGiver",ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="Comment",ColType=ColTypeDef.ST},
                            new SelectCmd {ColName ="NotifiedDTTM",ColType=ColTypeDef.DT},
                            new SelectCmd {ColName ="NotifedDTTUserAction",ColType=ColTypeDef.ST}
            };

            var query = new CommonQueryMachine();
            var sql = query.GetSelectCmd(cols, ADOCommonSearch.SQLSelectRecordType.DataRow);

            sql += " from " + viewName + " rd where rd.TestRecordPKID=" + record.ID;
            var cns = new List<CriticalNoteDDO>();
            query.LoadData<CriticalNoteDDO>(conn, sql, cols, cns);

            record.CriticalNote = cns.FirstOrDefault();
        }

        /// <summary>
        /// Loads internal simulator channel results, with their L1 to L3 values and outcomes, into
        /// InternalSimulators.
        /// </summary>
        public static void ReadInternalSIM(CommonTestRecordDDO record,
           string viewName, SqlConnection conn)
        {
            var cols = new SelectCmd[]{
                        new SelectCmd {ColName ="TestRecordPKID", ColType=ColTypeDef.BIGINT},
                        new SelectCmd {ColName ="channel", ColType=ColTypeDef.ST},
                        new SelectCmd {ColName ="Config", ColType=ColTypeDef.ST},
                        new SelectCmd {ColName ="chanOutcome", ColType=ColTypeDef.ST},
                        new SelectCmd {ColName ="ChanUnit", ColType=ColTypeDef.ST},
                        new SelectCmd {ColName ="L1", ColType=ColTypeDef.ST},
                        new SelectCmd {ColName ="L1Outcome", ColType=ColTypeDef.ST},
                        new SelectCmd {ColName ="L2", ColType=ColTypeDef.ST},
                        new SelectCmd {ColName ="L2Outcome", ColType=ColTypeDef.ST},
                        new SelectCmd {ColName ="L3", ColType=ColTypeDef.ST},
                        new SelectCmd {ColName ="L3Outcome", ColType=ColTypeDef.ST},
                        new SelectCmd {ColName ="Analyte", ColType=ColTypeDef.ST},
                        new SelectCmd {ColName ="channel", ColType=ColTypeDef.ST}
            };

            var query = new CommonQueryMachine();
            var sql = query.GetSelectCmd(cols, ADOCommonSearch.SQLSelectRecordType.DataRow);

            sql += " from " + viewName + " rd where rd.TestRecordPKID=" + record.ID;
            var sims = new List<InternalSim4DFDDO>();
            query.LoadData<InternalSim4DFDDO>(conn, sql, cols, sims);

            record.InternalSimulators = sims;
        }

        //record set: specific handler
        //repeat set is actually test record ddo
        public static void ReadRepeatRecordSet(CommonTestRecordDDO record, 
            String viewName, SqlConnection conn)
        {
            // Reads repeat links straight from DM_V_RepeatRecordSet and ignores viewName; the
            // record's ID is the original, and each row's second column is one repeat record's ID.
            var repeatSqlstrs = " SELECT OriginalRecordPKID,RepeatRecordPKID FROM DM_V_RepeatRecordSet  where OriginalRecordPKID =" + record.ID;
            var sqlcmd = new SqlCommand(repeatSqlstrs, conn);
            List<long> repeatRecordIds = new List<long>();

            // GetInt64(1) reads RepeatRecordPKID, the second selected column, as a non-null
            // bigint. The reader is closed before ReadTestItems runs more commands, because a
            // connection without MARS allows only one open reader.
            SqlDataReader dr = sqlcmd.ExecuteReader();
            while (dr.Read())
            {
                var idObj= dr.GetInt64(1);
                var id = Convert.ToInt64(idObj);

                repeatRecordIds.Add(id);
            }
            dr.Close();

            //Build array like "1~2~3~4~5~6~7~8~12"
            string repeatRecID = "";
            // r0 counts the IDs so a separator goes before every ID but the first: IDs 5, 9 and 12
            // give "5~9~12".
            int r0 = 0;
            foreach (long l in repeatRecordIds)
            {
                if (r0++ > 0)
                {
                    repeatRecID += "~";
                }
                repeatRecID += l.ToString();
            }
            // No repeat rows leave the string empty, so the method returns early and leaves
            // RepeatRecordSet unchanged.
            if (string.IsNullOrEmpty(repeatRecID))
            {
                return;
            }

            //Fill the Repeat test item to record
            var repeatRequest = new DataRequest<TestRecordDDO> { RequestType = DataRequestType.Search };

            // The joined IDs become the ItemValues of a single ID filter, so one Search call
            // covers every repeat ID.
            var patientIDFilter = new FilterDO { _Name = "ID", ItemValues = repeatRecID };
            
            repeatRequest.AddFilterValues(new List<BaseDO> { patientIDFilter });

            var accessor = new DataAccessor();
            var repeatRecords = accessor.Search<TestRecordDDO>(repeatRequest);
            //fill the repeatrecord's test items(analyte group for LIS)
            foreach (var rp in repeatRecords)
            {
                // Each repeat record takes its test items from the view of the current schema, not
                // the schema chosen from the original request's test time.
                var detailViewName = _GetDetailViewByFunc(FunctionTypeDef.RecordDetail_TestItem);
                DetailDataReader.ReadTestItems(rp,detailViewName,conn);
            }

            // The repeat records carry their searched fields and test items, but no other detail
            // kinds.
            record.RepeatRecordSet = repeatRecords;
        }

        /// <summary>
        /// Resolves a detail view from TestRecordViewRouter's CurrentSchemaName and the function
        /// name, for readers that are not given a schema.
        /// </summary>
        protected static String _GetDetailViewByFunc(string funcName)
        {
            var schameName = DM.SQLDataAcess.TestRecordViewRouter.Instance().CurrentSchemaName;
            var detailViewName = DM.SQLDataAcess.DetailViewRouter.Instance.FindView(schameName, funcName);
            return detailViewName;
        }
    }
}
