/*
 * Builds the operator list sent to a device, either as a full list or as incremental adds and
 * deletes since the operator sync time held in the context status. OperatorMgr supplies the
 * records and the IDs; the IDs are joined and reduced to a CRC16-CCITT value that travels with the
 * list. After a non-null result, GetOperatorData moves the context's sync time forward, so the
 * next incremental call sees only later changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.MeterCOM.Common;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    /// <summary>
    /// Operator data service, used to query out operator related data
    /// </summary>
    public class OperatorDS
    {
        /// <summary>
        /// Returns null when OperatorMgr gives no record list, and the sync time is then left
        /// unchanged, so the next call starts again from the same point.
        /// </summary>
        public static OperatorDownloadOutputDTO GetOperatorData(bool isFullList, DeviceContextDTO context)
        {
            OperatorDownloadOutputDTO rtn = null;
            string operatorString = string.Empty;

            OperatorMgr operMgr = new OperatorMgr();
            // Captured before the queries and saved as the new sync time at the end; because the
            // incremental tests use >=, a change saved while the queries run is seen again next
            // time rather than lost.
            DateTimeOffset currentTime = DateTimeOffset.Now;
            // The sync time and mode are handed to OperatorMgr; the incremental branch below still
            // tests each record's time stamps against that same sync time.
            List<DeviceOperatorDDO> DB_RecordsLst = operMgr.GetOperatorDownloadData(context.Device.ID, context.Status.OperatorUpdateDTT, isFullList);
            List<DeviceOperatorIDDDO> DB_IDList = new List<DeviceOperatorIDDDO>();

            // Full mode takes IDs from the returned records in their returned order; incremental
            // mode fetches the device's whole ID list and sorts it by OperatorID, so the CRC
            // covers every assigned operator and not only the changed ones.
            if (isFullList)
            {
                foreach (DeviceOperatorDDO oper in DB_RecordsLst ?? new List<DeviceOperatorDDO>())
                {
                    DB_IDList.Add(new DeviceOperatorIDDDO() { OperatorID = oper.OperatorID });
                }
            }
            else
            {
                DB_IDList = operMgr.GetOperatorIDList(context.Device.ID).OrderBy(c => c.OperatorID).ToList();
            }
           
            // Checked after the ID list is built, so in incremental mode the ID query has already
            // run even when this returns null.
            if (DB_RecordsLst == null)
            {
                return null;
            }

            // Trimmed IDs are joined with no separator; e.g. " A1" and "B2 " give "A1B2", and a
            // null ID adds nothing.
            foreach (DeviceOperatorIDDDO operId in DB_IDList)
            {
                operatorString += (operId.OperatorID != null ? operId.OperatorID.Trim() : "");
            }

            int total = 0;
            // No IDs, or only blank ones, give a CRC of 0 instead of a call to
            // CRC16CCITT.Calculate on an empty string.
            if (string.IsNullOrEmpty(operatorString))
            {
                total = 0;
            }
            else
            {
                total = CRC16CCITT.Calculate(operatorString);
            }
            
            if(isFullList)
            {
                List<OperatorInputDTO> operators = new List<OperatorInputDTO>();
                foreach (DeviceOperatorDDO oper in DB_RecordsLst)
                {
                    //If operstor CUD = Delete then don't send operator to connectivity, as connectivity will be in sync with Control Tower.
                    if(oper.OprLocationCUDCode != CUDConstant.CUD_DEL && oper.OprCUDCode != CUDConstant.CUD_DEL)
                    operators.Add(new OperatorInputDTO(oper.OperatorID, oper.FirstName, oper.MiddleName, oper.LastName, oper.ActiveDate, oper.ExpirationDate, oper.Permission.Trim(), ""));
                }

                rtn = new OperatorDownloadOutputDTO(total, DownloadMode.Full, operators);
            }
            else
            {
                List<DeviceOperatorDDO> operInc = new List<DeviceOperatorDDO>();
                List<DeviceOperatorDDO> operCert = new List<DeviceOperatorDDO>();
                List<DeviceOperatorDDO> operStd = new List<DeviceOperatorDDO>();

                // Each record goes into at most one bucket, tested in this order: location change,
                // then operator change, then certification change or passed expiration. A record
                // that matches none of them is left out of the output.
                foreach (DeviceOperatorDDO oper in DB_RecordsLst)
                {
                    // Example: with a sync time of 10:00, a location change at 10:05 and a
                    // certification change at 10:07, the record lands only in operInc, so its
                    // location CUD code decides whether it is added or deleted.
                    if (oper.OprLocationUpdateTime >= context.Status.OperatorUpdateDTT)
                    {
                        operInc.Add(oper);
                    }
                    else if (oper.OprUpdtateTime >= context.Status.OperatorUpdateDTT)
                    {
                        operStd.Add(oper);
                    }
                    else if ((oper.CertUpdateTime >= context.Status.OperatorUpdateDTT) || (oper.ExpirationDate != null && oper.ExpirationDate <= DateTimeOffset.Now))
                    {
                        // An expiration at or before now puts the record here even if its
                        // certification did not change; its CertCUDCode still decides whether it
                        // is added, deleted or dropped.
                        operCert.Add(oper);
                    }
                }
  
                List<OperatorInputDTO> addOrUpdateOper = new List<OperatorInputDTO>();
                List<OperatorInputDTO> deleteOper = new List<OperatorInputDTO>();

                // Location bucket: NEW or UPD becomes an add/update and DEL becomes a delete; any
                // other code is dropped.
                foreach (DeviceOperatorDDO oper in operInc)
                {
                    if (oper.OprLocationCUDCode == CUDConstant.CUD_NEW || oper.OprLocationCUDCode == CUDConstant.CUD_UPD)
                    {

                        addOrUpdateOper.Add(new OperatorInputDTO(oper.OperatorID, oper.FirstName, oper.MiddleName, oper.LastName, oper.ActiveDate, oper.ExpirationDate, oper.Permission.Trim(), ""));
                    }
                    else if (oper.OprLocationCUDCode == CUDConstant.CUD_DEL)
                    {
                        deleteOper.Add(new OperatorInputDTO(oper.OperatorID, oper.FirstName, oper.MiddleName, oper.LastName, oper.ActiveDate, oper.ExpirationDate, oper.Permission.Trim(), ""));
                    }
                }

                // Certification bucket: NEW and UPD both map to add/update and DEL to delete;
                // other codes are dropped.
                foreach (DeviceOperatorDDO oper in operCert)
                {
                    if (oper.CertCUDCode == CUDConstant.CUD_NEW)
                    {

                        addOrUpdateOper.Add(new OperatorInputDTO(oper.OperatorID, oper.FirstName, oper.MiddleName, oper.LastName, oper.ActiveDate, oper.ExpirationDate, oper.Permission.Trim(), ""));
                    }
                    else if (oper.CertCUDCode == CUDConstant.CUD_DEL)
                    {
                        deleteOper.Add(new OperatorInputDTO(oper.OperatorID, oper.FirstName, oper.MiddleName, oper.LastName, oper.ActiveDate, oper.ExpirationDate, oper.Permission.Trim(), ""));
                    }
                    else if (oper.CertCUDCode == CUDConstant.CUD_UPD)
                    {
                        addOrUpdateOper.Add(new OperatorInputDTO(oper.OperatorID, oper.FirstName, oper.MiddleName, oper.LastName, oper.ActiveDate, oper.ExpirationDate, oper.Permission.Trim(), ""));
                    }
                }

                // Operator bucket uses OprCUDCode with the same mapping.
                foreach (DeviceOperatorDDO oper in operStd)
                {
                    if (oper.OprCUDCode == CUDConstant.CUD_UPD || oper.OprCUDCode == CUDConstant.CUD_NEW)
                    {

                        addOrUpdateOper.Add(new OperatorInputDTO(oper.OperatorID, oper.FirstName, oper.MiddleName, oper.LastName, oper.ActiveDate, oper.ExpirationDate, oper.Permission.Trim(), ""));
                    }
                    else if (oper.OprCUDCode == CUDConstant.CUD_DEL)
                    {
                        deleteOper.Add(new OperatorInputDTO(oper.OperatorID, oper.FirstName, oper.MiddleName, oper.LastName, oper.ActiveDate, oper.ExpirationDate, oper.Permission.Trim(), ""));
                    }
                }

                // Each output list keeps the order of the bucket loops: location changes first,
                // then certification, then operator changes.
                rtn = new OperatorDownloadOutputDTO(total, DownloadMode.Incremental, addOrUpdateOper, deleteOper);
            }

            // Runs on both the full and the incremental path, so a full download also becomes the
            // base for the next incremental one.
            context.Status.OperatorUpdateDTT = currentTime;

            return rtn;
        }

        /// <summary>
        /// Delegates wholly to OperatorMgr with the device ID, the current operator sync time and
        /// the tolerance count; it reads OperatorUpdateDTT but never changes it.
        /// </summary>
        public static bool IsIncrementalDownloadMoreThanThreshold(CommonDeviceContext context,int analyzerIncrementalToleranceCount)
        {
            OperatorMgr operMgr = new OperatorMgr();
            return operMgr.IsIncrementalDownloadMoreThanThreshold(context.Device.ID, context.Status.OperatorUpdateDTT, analyzerIncrementalToleranceCount); 
        }

    }
}
