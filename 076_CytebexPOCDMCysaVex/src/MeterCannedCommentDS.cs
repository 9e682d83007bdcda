/*
 * Builds canned comment downloads for a meter from all comments of the device's model, which are
 * searched under the system login. GetMeterCannedCommentList returns either the full list or the
 * additions and deletions since the stored update time, together with a CRC over every comment
 * text, and then moves the stored time forward. IsIncrementalDownloadMoreThanThreshold lets a
 * caller check beforehand whether the incremental window holds too many changes.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.CysaVex
{
    public class MeterCannedCommentDS
    {
        /// <summary>
        /// Returns null when the query yields no list, and the stored update time is left
        /// unchanged. Otherwise the result carries the CRC, and the stored time moves to the moment
        /// captured at the start.
        /// </summary>
        public static MeterCannedCommentDownloadOutputDTO GetMeterCannedCommentList(bool isFullList, DeviceContextDTO context)
        {
            MeterCannedCommentDownloadOutputDTO res = null;
            var strBuilder = string.Empty;
            // Captured before the list is queried, so comments changed while the build runs fall
            // inside the next incremental window.
            var currentDTT = DateTimeOffset.Now;
            var commentReulst = GetMeterCannedCommentDownloadData(context.Device.ID, context.Status.MeterCannedCommentListUpdateDTT, isFullList);
            // The CRC covers every comment of the model, not just the ones being downloaded. The
            // texts are sorted, so the CRC does not depend on query order.
            var commentTextList = GetCommentTextList(context.Device.ID).OrderBy(c => c.Text).ToList();
            if (commentReulst == null)
            {
                return null;
            }
            foreach (var value in commentTextList)
            {
                // Texts are trimmed and joined with no separator, and null or empty texts add
                // nothing. Example: "Hemolyzed " and "Retest" give "HemolyzedRetest".
                strBuilder = strBuilder + (!string.IsNullOrEmpty(value.Text) ? value.Text.Trim() : "");  
            }

            int crc;
            // Calculate throws on an empty string, so a model with no comment text gets a CRC of
            // 0.
            if (string.IsNullOrEmpty(strBuilder))
            {
                crc = 0;
            }
            else
            {
                crc = (int) CRC16CCITT.Calculate(strBuilder);
            }
            if (isFullList)
            {
                // Full mode sends up to the 300 most recently updated comments, each with its test
                // type mapped to the meter's test type.
                var commentList = new List<POC.Framework.MeterCannedCommentInputDTO>();
                foreach (var sCanned in commentReulst)
                {
                    var commentDto = new POC.Framework.MeterCannedCommentInputDTO(sCanned.LanguagePKID, sCanned.Text, sCanned.SortOrder, TestRecordConstants.LookupAccuCheckTestTypeByDMTestType(sCanned.TestTypeName));
                    commentList.Add(commentDto);
                }
                res = new MeterCannedCommentDownloadOutputDTO(crc, DownloadMode.FULL, commentList);
            }
            else
            {
                var addCommentList = new List<POC.Framework.MeterCannedCommentInputDTO>();
                var deleteCommentList = new List<POC.Framework.MeterCannedCommentInputDTO>();
                foreach (var modifiedCanned in commentReulst)
                {
                    var meterCanned = new POC.Framework.MeterCannedCommentInputDTO(modifiedCanned.LanguagePKID, modifiedCanned.Text, modifiedCanned.SortOrder, TestRecordConstants.LookupAccuCheckTestTypeByDMTestType(modifiedCanned.TestTypeName));
                    // CUD code 1 goes to the add list and code 3 to the delete list. A code 2 row
                    // goes into both lists with the same data, and any other code is left out.
                    if (modifiedCanned.CUDCode == 1)
                    {
                        addCommentList.Add(meterCanned);
                    }
                    else if (modifiedCanned.CUDCode == 3)
                    {
                        deleteCommentList.Add(meterCanned);
                    }
                    else if (modifiedCanned.CUDCode == 2)
                    {
                        addCommentList.Add(meterCanned);
                        deleteCommentList.Add(meterCanned);
                    }
                }
                res = new MeterCannedCommentDownloadOutputDTO(crc, DownloadMode.INCREMENTAL, addCommentList, deleteCommentList);

            }
            // This is reached only when a result was built, so the next incremental call starts
            // its window from here.
            context.Status.MeterCannedCommentListUpdateDTT = currentDTT;
            return res;
        }

        /// <summary>
        /// Both modes filter by the device's model, and incremental mode also keeps only rows
        /// updated at or after the stored time. In either mode only the 300 newest rows by update
        /// time are kept.
        /// </summary>
        private static List<MeterCannedComment4ConnDDO> GetMeterCannedCommentDownloadData(long id, DateTimeOffset? commentUpdateDTT, bool isFull)
        {
            using (var db = new DataAccessor())
            {
                var req = new DataRequest<MeterCannedComment4ConnDDO>();
                List<MeterCannedComment4ConnDDO> list = null;
                CartridgeFilterDef filter = new CartridgeFilterDef();
                // FirstOrDefault gives null for an unknown id, and reading DeviceModelPKID then
                // throws.
                var dev = db.LoadQuery<DeviceDO>().Where(c => c.ID == id).FirstOrDefault();
                if (isFull)
                {
                    FilterDO filterDOSource = filter.DeviceModelPKID;
                    filterDOSource.ItemValues = dev.DeviceModelPKID.ToString();
                    req.FilterList.Add(new List<BaseDO> { filterDOSource });
                    req.LoginName = SecurityConstant.User_Sys_Key;
                    list = db.Search(req).OrderByDescending(c => c.UpdateTime).Take(300).ToList();
                }
                else
                {
                    FilterDO filterDOSource = filter.DeviceModelPKID;
                    filterDOSource.ItemValues = dev.DeviceModelPKID.ToString();
                    req.FilterList.Add(new List<BaseDO> { filterDOSource });
                    req.LoginName = SecurityConstant.User_Sys_Key;
                    var searchResults = db.Search(req);
                    // The time filter is applied to the model-wide search result and includes the
                    // boundary, so a row updated exactly at the stored time is sent again.
                    list = searchResults.Where(c => c.UpdateTime >= commentUpdateDTT).OrderByDescending(p => p.UpdateTime).Take(300).ToList();
                }
                return list;
            }
        }
        /// <summary>
        /// Uses the same model filter with no time window or cap, and feeds only the CRC.
        /// </summary>
        private static List<MeterCannedComment4ConnDDO> GetCommentTextList(long id)
        {
            using (var db = new DataAccessor())
            {
                var req = new DataRequest<MeterCannedComment4ConnDDO>();
                var result = new List<MeterCannedComment4ConnDDO>();
                CartridgeFilterDef filter = new CartridgeFilterDef();
                var dev = db.LoadQuery<DeviceDO>().Where(c => c.ID == id).FirstOrDefault();
                FilterDO filterDOSource = filter.DeviceModelPKID;
                filterDOSource.ItemValues = dev.DeviceModelPKID.ToString();
                req.FilterList.Add(new List<BaseDO> { filterDOSource });
                req.LoginName = SecurityConstant.User_Sys_Key;
                result = db.Search(req).ToList();
                return result;
            }
        }
        /// <summary>
        /// Casts the context to DeviceContextDTO, so any other context type throws
        /// InvalidCastException.
        /// </summary>
        public static bool IsIncrementalDownloadMoreThanThreshold(CommonDeviceContext context, int analyzerIncrementalToleranceCount)
        {
            return IsIncrementalDownloadMoreThanThreshold(((DeviceContextDTO)context).Device.ID, ((DeviceContextDTO)context).Status.MeterCannedCommentListUpdateDTT, analyzerIncrementalToleranceCount);
        }
        private static bool IsIncrementalDownloadMoreThanThreshold(long id, DateTimeOffset? commentUpdateDTT, int thresholdLimit = 1000)
        {
            using (var db = new DataAccessor())
            {
                var req = new DataRequest<MeterCannedComment4ConnDDO>();
                CartridgeFilterDef filter = new CartridgeFilterDef();
                var dev = db.LoadQuery<DeviceDO>().Where(c => c.ID == id).FirstOrDefault();
                FilterDO filterDOSource = filter.DeviceModelPKID;
                filterDOSource.ItemValues = dev.DeviceModelPKID.ToString();
                req.FilterList.Add(new List<BaseDO> { filterDOSource });
                req.LoginName = SecurityConstant.User_Sys_Key;
                var resultList = db.Search(req);

                // The limit is capped at 300, the most one download batch carries. Example: with a
                // tolerance of 50, 51 changes exceed it; a tolerance of 1000 becomes 300, which
                // 301 changes exceed.
                return resultList.Where(o => o.UpdateTime >= commentUpdateDTT).Count() > Math.Min(thresholdLimit, 300);
            }
        }
    }
}
