/*
 * Builds the reagent lot download for one device, either as the full list or as the changes since
 * that device's last download. GetReagentLotList reads the unexpired lots for the device's model
 * through GetReagentDownloadData and computes a CRC-16 checksum over the trimmed lot numbers. It
 * maps each lot into a ReagentInputDTO and finally stores its start time in
 * context.Status.ReagentLotListUpdateDTT, which the next incremental call filters from. The
 * threshold check counts pending changes with the same filter. GetTestType supplies the latest
 * test type, which chooses the reagent type string. Each query opens its own DataAccessor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using System.Data.Entity;

namespace Cytebex.POC.DM.CysaVex
{
    public class ReagentLotDS
    {

        /// <summary>
        /// In full mode the checksum covers the returned lots in search order. In incremental mode
        /// it covers every lot number for the model, sorted by LotNum, whether or not those lots
        /// changed.
        /// </summary>
        public static ReagentDownloadOutputDTO GetReagentLotList(bool isFullList, DeviceContextDTO context)
        {
            ReagentDownloadOutputDTO reagentDownload = null;
            string lotnumList = string.Empty;
            // Taken before the list is queried, not after, so any update made during the run still
            // passes the next incremental filter.
            DateTimeOffset updateDTT = DateTimeOffset.Now;
            List<Reagent4ConnDDO> list = ReagentLotDS.GetReagentDownloadData(context.Device.ID, context.Status.ReagentLotListUpdateDTT, isFullList);
            List<ReagentLotNum4ConnDDO> sortedList = new List<ReagentLotNum4ConnDDO>();

            if (isFullList)
            {
                foreach (Reagent4ConnDDO item in list)
                {
                    sortedList.Add(new ReagentLotNum4ConnDDO { LotNum = item.LotNum });
                }
            }
            else
            {
                // This separate query has no expiration or update-time filter, so the incremental
                // checksum reflects the model's whole lot list rather than only the changed rows.
                sortedList = GetLotNumList(context.Device.ID).OrderBy(c => c.LotNum).ToList<ReagentLotNum4ConnDDO>();
            }

            if (list == null)
            {
                return null;
            }

            foreach (ReagentLotNum4ConnDDO lotnum in sortedList)
            {
                // Lot numbers are trimmed and appended with no separator, and null or empty ones
                // add nothing. For example, " A1 " then "B2" gives "A1B2".
                lotnumList += !string.IsNullOrEmpty(lotnum.LotNum) ? lotnum.LotNum.Trim() : "" ;
            }

            // An empty concatenation gives a checksum of 0 instead of a call to CRC16CCITT.
            int crcNum = string.IsNullOrEmpty(lotnumList) ? 0 : CRC16CCITT.Calculate(lotnumList);
            // The type string comes from the device's most recent test record and is applied to
            // every lot in the download. GetTestType returns null when the device has no test
            // records.
            string strType = TestRecordConstants.LookupAccuCheckReagentTypeByDMTestType(GetTestType(context.Device.ID));
            if (isFullList)
            {
                List<ReagentInputDTO> inputList = new List<ReagentInputDTO>();
                foreach (Reagent4ConnDDO reagent in list)
                {
                    ReagentInputDTO input = new ReagentInputDTO(reagent.CartridgeTypeName, reagent.LotNum);
                    input.ExpiryDate = reagent.UDExpirationDate;
                    input.Type = strType;
                    input.LowStartLimit = reagent.LowStartLimit;
                    input.LowEndLimit = reagent.LowEndLimit;
                    input.HighStartLimit = reagent.HighStartLimit;
                    input.HighEndLimit = reagent.HighEndLimit;
                    input.ManufactureDate = reagent.ManufactureDate;
                    // The default limits are fixed strings, the same for every lot and in both
                    // modes.
                    input.DefaultLowStartLimit = "20";
                    input.DefaultLowEndLimit = "50";
                    input.DefaultHighStartLimit = "250";
                    input.DefaultHighEndLimit = "340";
                    inputList.Add(input);
                }

                reagentDownload = new ReagentDownloadOutputDTO(crcNum, DownloadMode.FullList, inputList);
            }
            else
            {
                List<ReagentInputDTO> teststripList = new List<ReagentInputDTO>();
                List<ReagentInputDTO> controlList = new List<ReagentInputDTO>();
                foreach (Reagent4ConnDDO reagent in list)
                {
                    ReagentInputDTO input = new ReagentInputDTO(reagent.CartridgeTypeName, reagent.LotNum);
                    input.ExpiryDate = reagent.UDExpirationDate;
                    input.Type = strType;
                    input.LowStartLimit = reagent.LowStartLimit;
                    input.LowEndLimit = reagent.LowEndLimit;
                    input.HighStartLimit = reagent.HighStartLimit;
                    input.HighEndLimit = reagent.HighEndLimit;
                    input.ManufactureDate = reagent.ManufactureDate;
                    input.DefaultLowStartLimit = "20";
                    input.DefaultLowEndLimit = "50";
                    input.DefaultHighStartLimit = "250";
                    input.DefaultHighEndLimit = "340";
                    // Incremental lots are routed by CUDCode: 1 goes only to the test strip list
                    // and 3 only to the control list. Code 2 goes to both lists, which share the
                    // same input object, and any other code is left out of the download.
                    if (reagent.CUDCode == 1)
                    {
                        teststripList.Add(input);
                    }
                    else if (reagent.CUDCode == 3)
                    {
                        controlList.Add(input);
                    }
                    else if (reagent.CUDCode == 2)
                    {
                        teststripList.Add(input);
                        controlList.Add(input);
                    }
                }

                reagentDownload = new ReagentDownloadOutputDTO(crcNum, DownloadMode.IncrementalList, teststripList, controlList);
            }

            // The stamp is written only after the download has been built, so an exception above
            // leaves the previous value in place.
            context.Status.ReagentLotListUpdateDTT = updateDTT;
            return reagentDownload;
        }

        /// <summary>
        /// Loads the lots for the device's model, keeping those whose expiration is now or later.
        /// Incremental mode also keeps only rows with UpdateTime at or after the stored stamp,
        /// newest first. The filtering runs on the returned list, and a null stamp matches no row
        /// because a lifted comparison with null is false.
        /// </summary>
        private static List<Reagent4ConnDDO> GetReagentDownloadData(long id, DateTimeOffset? reagentLotUpdateDTT, bool isFull)
        {
            DataAccessor da = new DataAccessor();
            DataRequest<Reagent4ConnDDO> request = new DataRequest<Reagent4ConnDDO>();
            List<Reagent4ConnDDO> list = null;
            CartridgeFilterDef deviceModel = new CartridgeFilterDef();

            // The device is read only for its DeviceModelPKID, which becomes the filter value as a
            // string.
            DeviceDO device = da.LoadQuery<DeviceDO>().Where(c => c.ID == id).FirstOrDefault();
            if (isFull)
            {
                FilterDO filteDoDeviceModel = deviceModel.DeviceModelPKID;
                filteDoDeviceModel.ItemValues = device.DeviceModelPKID.ToString();
                request.FilterList.Add(new List<BaseDO> { filteDoDeviceModel });
                // The search runs under the system login key rather than a user's name.
                request.LoginName = SecurityConstant.User_Sys_Key;
                list = da.Search<Reagent4ConnDDO>(request).Where(c => c.ExpirationDate >= DateTime.Now).ToList();
            }
            else
            {
                FilterDO filteDoDeviceModel = deviceModel.DeviceModelPKID;
                filteDoDeviceModel.ItemValues = device.DeviceModelPKID.ToString();
                request.FilterList.Add(new List<BaseDO> { filteDoDeviceModel });
                request.LoginName = SecurityConstant.User_Sys_Key;
                list = da.Search<Reagent4ConnDDO>(request).Where(c => c.ExpirationDate >= DateTime.Now && c.UpdateTime >= reagentLotUpdateDTT).OrderByDescending(o => o.UpdateTime).ToList();
            }
            da.Dispose();
            return list;
        }


        /// <summary>
        /// Returns every lot number for the device's model, using the same model filter and system
        /// login as above but with no expiration or update-time filter.
        /// </summary>
        private static List<ReagentLotNum4ConnDDO> GetLotNumList(long id)
        {
            DataAccessor da = new DataAccessor();
            DataRequest<ReagentLotNum4ConnDDO> request = new DataRequest<ReagentLotNum4ConnDDO>();
            List<ReagentLotNum4ConnDDO> list = null;
            CartridgeFilterDef deviceModel = new CartridgeFilterDef();

            DeviceDO device = da.LoadQuery<DeviceDO>().Where(c => c.ID == id).FirstOrDefault();
            FilterDO filteDoDeviceModel = deviceModel.DeviceModelPKID;
            filteDoDeviceModel.ItemValues = device.DeviceModelPKID.ToString();
            request.FilterList.Add(new List<BaseDO> { filteDoDeviceModel });
            request.LoginName = SecurityConstant.User_Sys_Key;
            list = da.Search<ReagentLotNum4ConnDDO>(request).ToList();
            da.Dispose();
            return list;
        }

        /// <summary>
        /// Casts the context to DeviceContextDTO and forwards its device ID and stored stamp. The
        /// caller's tolerance is always passed on, so the private overload's default of 1000 does
        /// not apply here.
        /// </summary>
        public static bool IsIncrementalDownloadMoreThanThreshold(CommonDeviceContext context, int analyzerIncrementalToleranceCount)
        {
            return ReagentLotDS.IsIncrementalDownloadMoreThanThreshold(((DeviceContextDTO)context).Device.ID, ((DeviceContextDTO)context).Status.ReagentLotListUpdateDTT, analyzerIncrementalToleranceCount);
        }

        /// <summary>
        /// Counts unexpired lots updated at or after the stamp and returns true only when that
        /// count is strictly greater than the limit. With a limit of 1000, 1000 pending rows give
        /// false and 1001 give true. A null stamp counts nothing and so gives false.
        /// </summary>
        private static bool IsIncrementalDownloadMoreThanThreshold(long id, DateTimeOffset? reagentUpdateDTT, int thresholdLimit = 1000)
        {
            using (DataAccessor da = new DataAccessor())
            {
                DataRequest<Reagent4ConnDDO> request = new DataRequest<Reagent4ConnDDO>();
                CartridgeFilterDef deviceModel = new CartridgeFilterDef();
                DeviceDO device = da.LoadQuery<DeviceDO>().Where(c => c.ID == id).FirstOrDefault();
                FilterDO filteDoDeviceModel = deviceModel.DeviceModelPKID;
                filteDoDeviceModel.ItemValues = device.DeviceModelPKID.ToString();
                request.FilterList.Add(new List<BaseDO> { filteDoDeviceModel });
                request.LoginName = SecurityConstant.User_Sys_Key;
                List<Reagent4ConnDDO> list = da.Search<Reagent4ConnDDO>(request);

                var sortResult = list.Where(c => c.ExpirationDate >= DateTime.Now && c.UpdateTime >= reagentUpdateDTT).OrderByDescending(o => o.UpdateTime);
                int sortCount = sortResult.Count<Reagent4ConnDDO>();
                bool pastLimit = sortCount > thresholdLimit;
                return pastLimit;
            }
        }

        /// <summary>
        /// Picks the test record with the highest ID for the device and returns its TestType name,
        /// or null when the device has no test records.
        /// </summary>
        private static string GetTestType(long deviceID)
        {
            using (DataAccessor da = new DataAccessor())
            {
                TestRecordDO testRecord = da.LoadQuery<TestRecordDO>().Where(c => c.DevicePKID == deviceID).OrderByDescending(c => c.ID).FirstOrDefault();
                if (testRecord != null)
                {
                    return testRecord.TestType.Name;
                }
            }

            return null;
        }
    }
}
