/*
 * Builds the operator list sent to a device, in full or incremental form, with a CRC over the
 * device's operator IDs. GetOperatorData fetches rows changed since the device's last operator
 * update time and builds a sorted, trimmed, concatenated ID string for the checksum. It then lists
 * every non-deleted operator, or sorts the changes into add and delete lists. On success it moves
 * the device's OperatorUpdateDTT to the time captured at the start of the call. A null fetch
 * returns null and leaves that time alone. The other methods pass straight through to OperatorMgr.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Cytebex.POC.Framework;
    using Cytebex.POC.DM.OperatorManagement;
    using Cytebex.POC.DM.Framework;

    public class OperatorDS
    {
        public static OperatorDownloadOutputDTO GetOperatorData(bool isFullList, DeviceContextDTO context)
        {
            OperatorDownloadOutputDTO outputDTO = null;            
            String operatorIDs = string.Empty;
            OperatorMgr manager = new OperatorMgr();            

            // Captured before the query, so changes saved while this call runs carry later
            // timestamps than the new OperatorUpdateDTT and are picked up by the next incremental
            // download.
            DateTimeOffset outputDateTime = DateTimeOffset.Now;

            List<DeviceOperatorDDO> dataList = manager.GetOperatorDownloadData(context.Device.ID, context.Status.OperatorUpdateDTT, isFullList);

            List<DeviceOperatorIDDDO> tempList = new List<DeviceOperatorIDDDO>();
            // In full mode the checksum IDs come from the fetched rows minus those deleted at
            // location or operator level. Otherwise the manager's current ID list for the device
            // is used. Both are sorted by OperatorID so the concatenation order is repeatable.
            if (isFullList && dataList != null)
            {
                foreach (var data in dataList.Where(d => d.OprLocationCUDCode != (int)CUDCode.DELETE && d.OprCUDCode != (int)CUDCode.DELETE).OrderBy(d => d.OperatorID))
                {
                    tempList.Add(new DeviceOperatorIDDDO { OperatorID = data.OperatorID });
                }
            }
            else
            {
                tempList = manager.GetOperatorIDList(context.Device.ID).OrderBy(c => c.OperatorID).ToList();
            }

            // This check comes after tempList is built, so the incremental ID query still runs
            // before null is returned.
            if (dataList == null)
            {
                return null;
            }

            // IDs are concatenated with no separator. Example: ' A1', 'B2 ' and a null ID give
            // 'A1B2'.
            foreach (DeviceOperatorIDDDO data in tempList)
            {
                operatorIDs += !string.IsNullOrEmpty(data.OperatorID) ? data.OperatorID.Trim() : "";
            }

            // An empty ID string gives 0 instead of calling Calculate, which throws on empty
            // input.
            int crc16 = 0;
            if (string.IsNullOrEmpty(operatorIDs))
            {
                crc16 = 0;
            }
            else
            {
                crc16 = CRC16CCITT.Calculate(operatorIDs);
            }

            // Full mode applies the same deletion filter to dataList again, but keeps fetch order
            // rather than ID order.
            if (isFullList)
            {
                List<OperatorInputDTO> fullList = new List<OperatorInputDTO>();
                foreach (var data in dataList)
                {
                    if (data.OprLocationCUDCode != (int)CUDCode.DELETE && data.OprCUDCode != (int)CUDCode.DELETE)
                    {

                        fullList.Add(new OperatorInputDTO(data.OperatorID, data.FirstName, data.MiddleName, data.LastName, data.ActiveDate,
                            data.ExpirationDate, data.Permission.Trim(), ""));
                    }
                }
                outputDTO = new OperatorDownloadOutputDTO(crc16, DownloadMode.FULL, fullList);
            }
            else
            {
                List<DeviceOperatorDDO> addList = new List<DeviceOperatorDDO>();
                List<DeviceOperatorDDO> certList = new List<DeviceOperatorDDO>();
                List<DeviceOperatorDDO> trackList = new List<DeviceOperatorDDO>();

                foreach (DeviceOperatorDDO data in dataList)
                {
                    // Each row goes into at most one list, checked in order. A location change
                    // since the last update beats an operator-record change, which beats a
                    // certification change or an expiration at or before now. Example: a row whose
                    // location and operator record both changed goes to addList only.
                    if (data.OprLocationUpdateTime >= context.Status.OperatorUpdateDTT)
                    {
                        addList.Add(data);
                    }
                    else if (data.OprUpdtateTime >= context.Status.OperatorUpdateDTT)
                    {
                        trackList.Add(data);
                    }
                    else if ((data.Active == "Y" && data.CertUpdateTime >= context.Status.OperatorUpdateDTT) ||
                        data.ExpirationDate <= DateTimeOffset.Now)
                    {
                        certList.Add(data);
                    }
                }

                List<OperatorInputDTO> incAddList = new List<OperatorInputDTO>();
                List<OperatorInputDTO> incDelList = new List<OperatorInputDTO>();
                foreach (DeviceOperatorDDO data in addList)                
                {
                    // Location inserts and updates both become adds, and a row in addList with any
                    // other code is dropped.
                    if (data.OprLocationCUDCode == (int)CUDCode.INSERT || data.OprLocationCUDCode == (int)CUDCode.UPDATE)
                    {
                        incAddList.Add(new OperatorInputDTO(data.OperatorID, data.FirstName, data.MiddleName, data.LastName, data.ActiveDate,
                                    data.ExpirationDate, data.Permission.Trim(), ""));
                        
                    }
                    else if (data.OprLocationCUDCode == (int)CUDCode.DELETE)
                    {
                        incDelList.Add(new OperatorInputDTO(data.OperatorID, data.FirstName, data.MiddleName, data.LastName, data.ActiveDate,
                                    data.ExpirationDate, data.Permission.Trim(), ""));
                    }
                }

                // Certification inserts and updates add the operator and certification deletes
                // remove it. A row placed here only because it expired is still sorted by its
                // CertCUDCode, and other codes are dropped.
                foreach (DeviceOperatorDDO data in certList)     
                {
                    if (data.CertCUDCode == (int)CUDCode.INSERT)
                    {
                        incAddList.Add(new OperatorInputDTO(data.OperatorID, data.FirstName, data.MiddleName, data.LastName, data.ActiveDate,
                                    data.ExpirationDate, data.Permission.Trim(), ""));
                    }
                    else if (data.CertCUDCode == (int)CUDCode.DELETE)
                    {
                        incDelList.Add(new OperatorInputDTO(data.OperatorID, data.FirstName, data.MiddleName, data.LastName, data.ActiveDate,
                                    data.ExpirationDate, data.Permission.Trim(), ""));
                    }
                    else if (data.CertCUDCode == (int)CUDCode.UPDATE)
                    {
                        incAddList.Add(new OperatorInputDTO(data.OperatorID, data.FirstName, data.MiddleName, data.LastName, data.ActiveDate,
                                    data.ExpirationDate, data.Permission.Trim(), ""));

                    }
                }

                // Operator-record changes use the same split by OprCUDCode: insert or update adds,
                // delete removes.
                foreach (DeviceOperatorDDO data in trackList)                    
                {
                    if (data.OprCUDCode == (int)CUDCode.UPDATE || data.OprCUDCode == (int)CUDCode.INSERT)
                    {
                        incAddList.Add(new OperatorInputDTO(data.OperatorID, data.FirstName, data.MiddleName, data.LastName, data.ActiveDate,
                                    data.ExpirationDate, data.Permission.Trim(), ""));

                    }
                    else if (data.OprCUDCode == (int)CUDCode.DELETE)
                    {
                        incDelList.Add(new OperatorInputDTO(data.OperatorID, data.FirstName, data.MiddleName, data.LastName, data.ActiveDate,
                                    data.ExpirationDate, data.Permission.Trim(), ""));
                    }
                }

                outputDTO = new OperatorDownloadOutputDTO(crc16, DownloadMode.INCREMENTAL, incAddList, incDelList);

            }
            // Reached only when rows were fetched. The caller's DeviceContextDTO status is changed
            // in place, so the next incremental call asks for changes since this call began.
            context.Status.OperatorUpdateDTT = outputDateTime;
            return outputDTO;
        }

        /// <summary>
        /// Returns OperatorMgr's result and its errorNote unchanged.
        /// </summary>
        public static bool SaveDFEList(List<DFEEntryDTO> dfeList, long deviceModelID, out string errorNote)
        {
            OperatorMgr manager = new OperatorMgr();
            return manager.SaveDFEList(dfeList, deviceModelID, out errorNote);
        }
            /// <summary>
            /// Passes the device ID, its last operator update time and the tolerance count to
            /// OperatorMgr and returns its answer.
            /// </summary>
            public static bool IsIncrementalDownloadMoreThanThreshold(DeviceContextDTO context, int analyzerIncrementalToleranceCount)
        {
            OperatorMgr manager = new OperatorMgr();

            return manager.IsIncrementalDownloadMoreThanThreshold(context.Device.ID, context.Status.OperatorUpdateDTT, analyzerIncrementalToleranceCount);
            
        }

        /// <summary>
        /// Passes the device ID and the full-list flag to OperatorMgr.CleanDeviceOprCache.
        /// </summary>
        public static void CleanDeviceOprCache(DeviceContextDTO context, bool isFull)
        {
            OperatorMgr manager = new OperatorMgr();

            manager.CleanDeviceOprCache(context.Device.ID, isFull);

        }

    }
}
