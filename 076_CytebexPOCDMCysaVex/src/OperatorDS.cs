/*
 * Turns a device's operator rows into a download payload: either a full list of active operators,
 * or a set of adds and deletes since the device's last operator update time. GetOperatorData
 * drives the flow. It pulls rows through GetOperatorDownloadData and, in incremental mode, the
 * whole ID set through GetOperatorIDList; both query by the device's facility and device model
 * under the system login. Each payload carries a checksum from CRC16CCITT over the concatenated,
 * trimmed operator IDs. On success GetOperatorData writes a new time into
 * context.Status.OperatorUpdateDTT, which the next incremental call and the threshold check both
 * read.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.OperatorManagement;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// Holds no state of its own; all state lives in the DeviceContextDTO passed in and in the data
    /// store.
    /// </summary>
    public class OperatorDS
    {
        /// <summary>
        /// Returns null when the row query yields null; otherwise builds a full or incremental
        /// payload and moves the device's operator update mark. A changed row that fits no
        /// incremental bucket, or whose codes match no branch, is left out of both the add and the
        /// delete list.
        /// </summary>
        public static OperatorDownloadOutputDTO GetOperatorData(bool isFullList, DeviceContextDTO context)
        {
            OperatorDownloadOutputDTO result = null;
            string strCRCKey = string.Empty;
            // Captured before the queries run, so the mark saved at the end is no later than the
            // data read. A row stamped after this moment still meets the >= filter on the next
            // incremental pass.
            DateTimeOffset now = DateTimeOffset.Now;
            // In full mode this is the newest 5000 rows for the device's facility and model. In
            // incremental mode it is only rows whose IncrIndicatorTime is at or after the current
            // mark, also capped at 5000.
            List<DeviceOperatorDDO> doList = GetOperatorDownloadData(context.Device.ID, context.Status.OperatorUpdateDTT, isFullList);
            List<DeviceOperatorIDDDO> operatorIDList = new List<DeviceOperatorIDDDO>();
            if (isFullList)
            {
                // Full mode builds the checksum from the download rows that are sent, leaving out
                // rows with a delete code of 3 at any level, sorted by operator ID.
                foreach (DeviceOperatorDDO source in doList.Where(c => c.OprLocationCUDCode != 3 && c.OprCUDCode != 3 && c.CertCUDCode != 3).OrderBy(c => c.OperatorID))
                {
                    operatorIDList.Add(new DeviceOperatorIDDDO()
                    {
                        OperatorID = source.OperatorID,
                    });
                }
            }
            else
            {
                // Incremental mode checksums the whole current ID set for the facility and model,
                // not just the changed rows. Sorting by ID keeps the key independent of query
                // order. No delete-code filter is applied to this set here, unlike full mode.
                operatorIDList = GetOperatorIDList(context.Device.ID).OrderBy(c => c.OperatorID).ToList();
            }
            if (doList != null)
            {
                foreach (DeviceOperatorIDDDO operdDDO in operatorIDList)
                {
                    // IDs are trimmed and joined with no separator, and a null or empty ID adds
                    // nothing. For example, IDs " A1" and "B2 " give the key "A1B2".
                    strCRCKey += (!string.IsNullOrEmpty(operdDDO.OperatorID) ? operdDDO.OperatorID.Trim() : "");
                }
                // An empty key, meaning no IDs or only blank ones, gives a checksum of 0 without
                // calling Calculate.
                int crc = string.IsNullOrEmpty(strCRCKey) ? 0 : CRC16CCITT.Calculate(strCRCKey);
                if (isFullList)
                {
                    List<OperatorInputDTO> operatorInputList = new List<OperatorInputDTO>();
                    foreach (DeviceOperatorDDO deviceOpInput in doList)
                    {
                        // Code 3 on the operator-location link, the operator or the certificate
                        // marks a delete, so a full list leaves out any operator deleted at any level.
                        if (deviceOpInput.OprLocationCUDCode != 3 &&
                            deviceOpInput.OprCUDCode != 3 &&
                            deviceOpInput.CertCUDCode != 3
                           )
                        {
                            // Every entry built in this method passes null as the fifth argument
                            // and an empty string as the seventh.
                            operatorInputList.Add(new OperatorInputDTO(deviceOpInput.OperatorID,
                                                                       deviceOpInput.FirstName,
                                                                       deviceOpInput.MiddleName,
                                                                       deviceOpInput.LastName,
                                                                       null,
                                                                       deviceOpInput.ExpirationDate,
                                                                       "", 
                                                                       deviceOpInput.Password));
                        }
                    }
                    // Full mode sends the checksum with a single operator list and no separate
                    // delete list.
                    result = new OperatorDownloadOutputDTO(crc,
                                                           DownloadMode.FullDownload,
                                                           operatorInputList);
                }
                else
                {
                    // Each changed row goes into at most one bucket, checked in a fixed order:
                    // location link first, then operator, then certificate.
                    List<DeviceOperatorDDO> opLocList = new List<DeviceOperatorDDO>();
                    List<DeviceOperatorDDO> certList = new List<DeviceOperatorDDO>();
                    List<DeviceOperatorDDO> operatorList = new List<DeviceOperatorDDO>();
                    foreach (DeviceOperatorDDO deviceOp in doList)
                    {
                        // A row whose location link changed at or after the mark lands here even
                        // if its operator or certificate also changed. Its operator and
                        // certificate codes are then read only through the location rules below.
                        // Example with mark 10:00: location 10:05 and operator 10:30 puts the row
                        // in opLocList, while location 09:00 and operator 10:30 puts it in
                        // operatorList.
                        if (deviceOp.OprLocationUpdateTime >= context.Status.OperatorUpdateDTT)
                        {
                            opLocList.Add(deviceOp);
                        }
                        else if (deviceOp.OprUpdtateTime >= context.Status.OperatorUpdateDTT)
                        {
                            operatorList.Add(deviceOp);
                        }
                        else if (deviceOp.CertUpdateTime >= context.Status.OperatorUpdateDTT ||
                                 deviceOp.ExpirationDate <= DateTimeOffset.Now)
                        {
                            // Rows with no location or operator change reach here when the
                            // certificate changed at or after the mark, or when the expiration
                            // date has passed. Expiry is judged against the clock at this moment,
                            // not the captured now. An expired row with a certificate code other
                            // than 1, 2 or 3 yields nothing.
                            certList.Add(deviceOp);
                        }
                    }
                    // The same operator can appear in both lists, since code 2 on the certificate
                    // or operator emits both an add and a delete.
                    List<OperatorInputDTO> addInputList = new List<OperatorInputDTO>();
                    List<OperatorInputDTO> delInputList = new List<OperatorInputDTO>();
                    //derive 1, 3 from OprLocation
                    foreach (DeviceOperatorDDO deviceOpAdd in opLocList)
                    {
                        // For location rows, codes 1 and 2 both become an add with no matching
                        // delete unless the operator or certificate carries code 3. Code 3 at any
                        // level becomes a delete, and any other code is dropped.
                        if ((deviceOpAdd.OprLocationCUDCode == 1 ||
                             deviceOpAdd.OprLocationCUDCode == 2) &&
                            deviceOpAdd.OprCUDCode != 3 &&
                            deviceOpAdd.CertCUDCode != 3
                           )
                        {
                            addInputList.Add(new OperatorInputDTO(deviceOpAdd.OperatorID,
                                                                   deviceOpAdd.FirstName,
                                                                   deviceOpAdd.MiddleName,
                                                                   deviceOpAdd.LastName,
                                                                   null,
                                                                   deviceOpAdd.ExpirationDate,
                                                                   "", 
                                                                   deviceOpAdd.Password));
                        }
                        else if (deviceOpAdd.OprLocationCUDCode == 3 ||
                                 deviceOpAdd.OprCUDCode == 3 ||
                                 deviceOpAdd.CertCUDCode == 3)
                        {
                            delInputList.Add(new OperatorInputDTO(deviceOpAdd.OperatorID,
                                                                   deviceOpAdd.FirstName,
                                                                   deviceOpAdd.MiddleName,
                                                                   deviceOpAdd.LastName,
                                                                   null,
                                                                   deviceOpAdd.ExpirationDate,
                                                                   "", 
                                                                   deviceOpAdd.Password));
                        }
                    }
                    //derive 1, 3 from Cert
                    foreach (DeviceOperatorDDO deviceOpAdd in certList)
                    {
                        // Certificate codes map as follows: 1 becomes an add, 3 a delete, 2 both,
                        // and any other value nothing.
                        if (deviceOpAdd.CertCUDCode == 1)
                        {
                            addInputList.Add(new OperatorInputDTO(deviceOpAdd.OperatorID,
                                                                  deviceOpAdd.FirstName,
                                                                  deviceOpAdd.MiddleName,
                                                                  deviceOpAdd.LastName,
                                                                  null,
                                                                  deviceOpAdd.ExpirationDate,
                                                                  "", 
                                                                  deviceOpAdd.Password));
                        }
                        else if (deviceOpAdd.CertCUDCode == 3)
                        {
                            delInputList.Add(new OperatorInputDTO(deviceOpAdd.OperatorID,
                                                                  deviceOpAdd.FirstName,
                                                                  deviceOpAdd.MiddleName,
                                                                  deviceOpAdd.LastName,
                                                                  null,
                                                                  deviceOpAdd.ExpirationDate,
                                                                  "",
                                                                  deviceOpAdd.Password));
                        }
                        else if (deviceOpAdd.CertCUDCode == 2)
                        {
                            // For code 2, both entries carry the row's current names, expiration
                            // date and password.
                            addInputList.Add(new OperatorInputDTO(deviceOpAdd.OperatorID,
                                                                  deviceOpAdd.FirstName,
                                                                  deviceOpAdd.MiddleName,
                                                                  deviceOpAdd.LastName,
                                                                  null,
                                                                  deviceOpAdd.ExpirationDate,
                                                                  "",
                                                                  deviceOpAdd.Password));
                            delInputList.Add(new OperatorInputDTO(deviceOpAdd.OperatorID,
                                                                  deviceOpAdd.FirstName,
                                                                  deviceOpAdd.MiddleName,
                                                                  deviceOpAdd.LastName,
                                                                  null,
                                                                  deviceOpAdd.ExpirationDate,
                                                                  "",
                                                                  deviceOpAdd.Password));
                        }
                    }
                    //derive 1, 3 from Operator
                    foreach (DeviceOperatorDDO deviceOpAdd in operatorList)
                    {
                        // Operator codes follow the same mapping as certificate codes: 1 is an
                        // add, 2 is an add and a delete, 3 is a delete, and other values are
                        // dropped.
                        if (deviceOpAdd.OprCUDCode == 1)
                        {
                            addInputList.Add(new OperatorInputDTO(deviceOpAdd.OperatorID,
                                                                  deviceOpAdd.FirstName,
                                                                  deviceOpAdd.MiddleName,
                                                                  deviceOpAdd.LastName,
                                                                  null,
                                                                  deviceOpAdd.ExpirationDate,
                                                                  "", 
                                                                  deviceOpAdd.Password));
                        }
                        else if (deviceOpAdd.OprCUDCode == 2)
                        {
                            addInputList.Add(new OperatorInputDTO(deviceOpAdd.OperatorID,
                                                                  deviceOpAdd.FirstName,
                                                                  deviceOpAdd.MiddleName,
                                                                  deviceOpAdd.LastName,
                                                                  null,
                                                                  deviceOpAdd.ExpirationDate,
                                                                  "", 
                                                                  deviceOpAdd.Password));
                            delInputList.Add(new OperatorInputDTO(deviceOpAdd.OperatorID,
                                                                  deviceOpAdd.FirstName,
                                                                  deviceOpAdd.MiddleName,
                                                                  deviceOpAdd.LastName,
                                                                  null,
                                                                  deviceOpAdd.ExpirationDate,
                                                                  "", 
                                                                  deviceOpAdd.Password));
                        }
                        else if (deviceOpAdd.OprCUDCode == 3)
                        {
                            delInputList.Add(new OperatorInputDTO(deviceOpAdd.OperatorID,
                                                                  deviceOpAdd.FirstName,
                                                                  deviceOpAdd.MiddleName,
                                                                  deviceOpAdd.LastName,
                                                                  null,
                                                                  deviceOpAdd.ExpirationDate,
                                                                  "", 
                                                                  deviceOpAdd.Password));
                        }
                    }
                    // The checksum covers the full current ID set, while the add and delete lists
                    // come only from changed rows.
                    result = new OperatorDownloadOutputDTO(crc,
                                                           DownloadMode.IncrDownload,
                                                           addInputList,
                                                           delInputList);
                }

                // The mark advances only on this path, and the caller's context object is changed
                // in place. A null row list returns null and leaves the mark unchanged, so the
                // next call asks again from the same point.
                context.Status.OperatorUpdateDTT = now;
                return result;
            }
            // Reached only when GetOperatorDownloadData returned null.
            return null;
        }

        /// <summary>
        /// Loads the device to read its facility and model keys, then searches with those two
        /// filters under the system login. Full mode takes the 5000 rows with the latest
        /// IncrIndicatorTime. Incremental mode first keeps only rows at or after operatorUpdateDTT,
        /// then takes up to 5000 of the newest. When more rows qualify, the oldest are cut off.
        /// </summary>
        private static List<DeviceOperatorDDO> GetOperatorDownloadData(
            long id, DateTimeOffset? operatorUpdateDTT, bool isFull)
        {
            DataAccessor tmpDA = new DataAccessor();
            DataRequest<DeviceOperatorDDO> tmpRequestDO = new DataRequest<DeviceOperatorDDO>();
            List<DeviceOperatorDDO> tmpOpList = null;
            OperatorCert4InstrFilterDef filterDef = new OperatorCert4InstrFilterDef();
            // OverwriteChanges makes the load replace any cached copy of the device with the
            // stored values, so the filter keys come from the current record.
            DeviceDO deviceDO = tmpDA.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();

            if (isFull)
            {
                // The filters are filled from the device record, facility key first and then
                // device model key, and each is added as its own filter group.
                FilterDO itemFilterDO = filterDef.FacilityLocPKID;
                itemFilterDO.ItemValues = deviceDO.FacilityPKID.ToString();
                tmpRequestDO.FilterList.Add(new List<BaseDO>() { itemFilterDO });

                FilterDO instrModelFilterDO = filterDef.DeviceModelPKID;
                instrModelFilterDO.ItemValues = deviceDO.DeviceModelPKID.ToString();
                tmpRequestDO.FilterList.Add(new List<BaseDO>() { instrModelFilterDO });

                // Both branches search under the system key login rather than a user's.
                tmpRequestDO.LoginName = SecurityConstant.User_Sys_Key;
                tmpOpList = (from o in tmpDA.Search(tmpRequestDO)
                             orderby o.IncrIndicatorTime descending
                             select o)
                             .Take(5000)
                             .ToList();
            }
            else
            {
                FilterDO itemFilterDO = filterDef.FacilityLocPKID;
                itemFilterDO.ItemValues = deviceDO.FacilityPKID.ToString();
                tmpRequestDO.FilterList.Add(new List<BaseDO>() { itemFilterDO });

                FilterDO instrModelFilterDO = filterDef.DeviceModelPKID;
                instrModelFilterDO.ItemValues = deviceDO.DeviceModelPKID.ToString();
                tmpRequestDO.FilterList.Add(new List<BaseDO>() { instrModelFilterDO });

                tmpRequestDO.LoginName = SecurityConstant.User_Sys_Key;
                // Rows stamped exactly at the mark are returned again, because the comparison is
                // >= and the mark was set to the start time of the previous call.
                tmpOpList = (from o in tmpDA.Search(tmpRequestDO)
                             where o.IncrIndicatorTime >= operatorUpdateDTT
                             orderby o.IncrIndicatorTime descending
                             select o)
                             .Take(5000)
                             .ToList();
            }

            // The accessor is disposed only after ToList has pulled the rows into memory.
            tmpDA.Dispose();
            return tmpOpList;
        }
        /// <summary>
        /// Runs the same device lookup and the same facility and model filters as
        /// GetOperatorDownloadData. It returns ID rows with no time window and no 5000 cap, giving
        /// the full current ID set for the incremental checksum.
        /// </summary>
        private static List<DeviceOperatorIDDDO> GetOperatorIDList(long id)
        {
            DataAccessor tmpDA = new DataAccessor();
            DataRequest<DeviceOperatorIDDDO> tmpRequestDO = new DataRequest<DeviceOperatorIDDDO>();
            List<DeviceOperatorIDDDO> tmpOpList = null;
            OperatorCert4InstrFilterDef filterDef = new OperatorCert4InstrFilterDef();
            DeviceDO deviceDO = tmpDA.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();

            FilterDO itemFilterDO = filterDef.FacilityLocPKID;
            itemFilterDO.ItemValues = deviceDO.FacilityPKID.ToString();
            tmpRequestDO.FilterList.Add(new List<BaseDO>() { itemFilterDO });

            FilterDO instrModelFilterDO = filterDef.DeviceModelPKID;
            instrModelFilterDO.ItemValues = deviceDO.DeviceModelPKID.ToString();
            tmpRequestDO.FilterList.Add(new List<BaseDO>() { instrModelFilterDO });

            tmpRequestDO.LoginName = SecurityConstant.User_Sys_Key;
            tmpOpList = tmpDA.Search(tmpRequestDO).ToList();
            tmpDA.Dispose();
            return tmpOpList;
        }
        
        /// <summary>
        /// Passes the list, the model ID and the error text straight through to OperatorMgr; both
        /// the result and errorNote come from that call.
        /// </summary>
        public static bool SaveDFEList(List<DFEEntryDTO> dfeList, long deviceModelID, out string errorNote)
        {
            OperatorMgr mgr = new OperatorMgr();
            return mgr.SaveDFEList(dfeList, deviceModelID, out errorNote);
        }

        /// <summary>
        /// Hands OperatorMgr the device ID, the current mark and the tolerance count. Because
        /// GetOperatorData moves that mark, the answer can differ before and after a download.
        /// </summary>
        public static bool IsIncrementalDownloadMoreThanThreshold(DeviceContextDTO context, int analyzerIncrementalToleranceCount)
        {
            OperatorMgr mgr = new OperatorMgr();
            return mgr.IsIncrementalDownloadMoreThanThreshold(context.Device.ID, context.Status.OperatorUpdateDTT, analyzerIncrementalToleranceCount);
        }
    }
}
