using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.MeterCOM.Common;
using Common = Cytebex.POC.DM.MeterCOM.Common;

namespace DM.MeterCOMConnectivity
{
    /// <summary>
    /// Builds the operator lists sent to meters, grouped by certificate reference ID.
    /// </summary>
    public class OperatorCertMgr : CommonServerDataMgr
    {
        /// <summary>
        /// Returns null when nothing qualifies, not an empty list.
        /// </summary>
        public OperatorWSDTO GetOperatorList(int metercomID, DateTime updateDTT)
        {
            // compute the time between where we are and last update. if it is too big, then we have to give pull
            bool isFullList;
            TimeSpan span = DateTime.Now - updateDTT;
            // A last update more than 60 seconds ago forces a full list; for example, a meter that
            // last synced 90 seconds ago gets everything, one that synced 30 seconds ago gets only
            // the changes.
            if (span.TotalSeconds > 60)
            {
                isFullList = true;
            }
            else
            {
                isFullList = false;
            }
            //it's multi case for operator listm for ME, this is the situation of not first pull, we only push the newly created operator or certification in the last 
            // one minute or the operator or certification updated in last one minute. 
            List<DeviceOperatorDDO> operatorDDOs = GetOperatorDownloadData(updateDTT, isFullList);
            if (operatorDDOs == null || operatorDDOs.Count == 0 )
            {
                return null;
            }
                

            // Keyed by certificate reference ID, so operators from locations that map to the same
            // ID end up in one group.
            IDictionary<long, OperatorGroupDTO> refID2Group = new ConcurrentDictionary<long, OperatorGroupDTO>();

            if (isFullList)
            {
                foreach (DeviceOperatorDDO ddo in operatorDDOs)
                {
                    // A full list leaves out deleted operators and deleted operator-location links
                    // altogether rather than sending them as removals.
                    if (ddo.OprLocationCUDCode != CUDConstant.CUD_DEL && ddo.OprCUDCode != CUDConstant.CUD_DEL)
                    {
                        PopulateDictionary(refID2Group, ddo, isFullList, Common.UpdateType.SameLocation);
                    }
                }
            }
            else
            {
                //two cut, first by location update time, seconde by operator/certification update time
                List<DeviceOperatorDDO> operatorLocationUpdate = new List<DeviceOperatorDDO>();
                List<DeviceOperatorDDO> operatorOtherUpdate = new List<DeviceOperatorDDO>();
                List<DeviceOperatorDDO> operatorNoUpdateOnExpired = new List<DeviceOperatorDDO>();
                foreach (DeviceOperatorDDO ddo in operatorDDOs)
                {
                    // Each row goes into one bucket only, checked in this order: a location change
                    // wins over an operator change, which wins over a certificate change or
                    // expiry. Rows matching none are dropped.
                    if (ddo.OprLocationUpdateTime >= updateDTT)
                    {
                        operatorLocationUpdate.Add(ddo);
                    }
                    else if (ddo.OprUpdtateTime >= updateDTT)
                    {
                        operatorOtherUpdate.Add(ddo);
                    }
                    else if (ddo.CertUpdateTime >= updateDTT || ddo.ExpirationDate <= DateTime.Now)
                    {
                        operatorNoUpdateOnExpired.Add(ddo);
                    }
                }

                // Deleted links are sent as NoLongerRequired; new or updated ones as SameLocation.
                // Other CUD codes are skipped.
                foreach (DeviceOperatorDDO ddo in operatorLocationUpdate)
                {
                    if (ddo.OprLocationCUDCode == CUDConstant.CUD_NEW || ddo.OprLocationCUDCode == CUDConstant.CUD_UPD)
                    {
                        PopulateDictionary(refID2Group, ddo, isFullList, Common.UpdateType.SameLocation);
                    }
                    else if (ddo.OprLocationCUDCode == CUDConstant.CUD_DEL)
                    {
                        PopulateDictionary(refID2Group, ddo, isFullList, Common.UpdateType.NoLongerRequired);
                    }
                }
                // In this bucket the certificate's CUD code decides the update type, not the
                // operator's.
                foreach (DeviceOperatorDDO ddo in operatorNoUpdateOnExpired)
                {
                    if (ddo.CertCUDCode == CUDConstant.CUD_NEW)
                    {
                        PopulateDictionary(refID2Group, ddo, isFullList, Common.UpdateType.SameLocation);
                    }
                    else if (ddo.CertCUDCode == CUDConstant.CUD_DEL)
                    {
                        PopulateDictionary(refID2Group, ddo, isFullList, Common.UpdateType.NoLongerRequired);
                    }
                    else if (ddo.CertCUDCode == CUDConstant.CUD_UPD)
                    {
                        PopulateDictionary(refID2Group, ddo, isFullList, Common.UpdateType.SameLocation);
                    }
                }
                foreach (DeviceOperatorDDO ddo in operatorOtherUpdate)
                {
                    if (ddo.OprCUDCode == CUDConstant.CUD_UPD || ddo.OprCUDCode == CUDConstant.CUD_NEW)
                    {
                        PopulateDictionary(refID2Group, ddo, isFullList, Common.UpdateType.SameLocation);
                    }
                    else if (ddo.OprCUDCode == CUDConstant.CUD_DEL)
                    {
                        PopulateDictionary(refID2Group, ddo, isFullList, Common.UpdateType.NoLongerRequired);
                    }
                }
            }

            OperatorWSDTO syncOperatorWSDTO = new OperatorWSDTO()
            {
                OperatorGroups = refID2Group.Values.ToList(),
                UpdateDTT = DateTime.Now
            };

            return syncOperatorWSDTO;
        }

        /// <summary>
        /// this is operator pull like qc test rule pull, using location pkid, instrument type and user name as the
        /// input to calculate the cert refid, so we have to pull all instrument type, including all the modle. the reason is
        /// 1. the request have no instrument model info, 
        /// 2. we need to have all model deivment, because if the location pkid is overlap. 
        /// </summary>
        /// <param name="refID2Group"></param>
        /// <param name="ddo"></param>
        private void PopulateDictionary(IDictionary<long, OperatorGroupDTO> refID2Group, DeviceOperatorDDO ddo,
                                        bool isFullList, Common.UpdateType updateType)
        {

            // The reference ID depends only on the facility location and the "Pegasus" model name.
            long refID = CommonServerDataMgr.ComputeCertificateRefID(ddo.FacilityLocPKID, "Pegasus");
            
            // make a new operator using the properties of the current one
            OperatorDTO operatorDTO = new OperatorDTO()
            {
                OperatorID = ddo.OperatorID,
                CertificationExpirationDate = ddo.ExpirationDate.Value.Date,
                UpdateType = (int)updateType

            };

            // look it up in the dict
            if (refID2Group.ContainsKey(refID)) //already have a group, add to it
            {
                OperatorGroupDTO operatorGroupDTO = refID2Group[refID];
                operatorGroupDTO.Operators.Add(operatorDTO);
            }
            else //none there in the group, make a new one
            {
                // we make a new list...
                var operatorList = new List<OperatorDTO>();
                // and add the current operator to that list...
                operatorList.Add(operatorDTO);

                // which we then use to create the group we'll return to the user
                OperatorGroupDTO operatorGroupDTO = new OperatorGroupDTO
                {
                    Operators = operatorList,
                    OperatorRefID = refID,
                    InstrumentType = "Pegasus"
                };

                // finally we save that group (and its operator list) to our dictionary
                refID2Group.Add(refID, operatorGroupDTO);
            }
        }
        /// <summary>
        /// getting the operator download data including certificate for the Pegasus device model
        /// </summary>
        /// <param name="operatorUpdateDTT"></param>
        /// <param name="isFull"></param>
        /// <returns></returns>
        private List<DeviceOperatorDDO> GetOperatorDownloadData(DateTime operatorUpdateDTT, bool isFull)
        {
            // Disposed by hand at the end, so an exception before that point leaves it undisposed.
            DataAccessor dbAccess = new DataAccessor();
            DataRequest<DeviceOperatorDDO> dataRequest = new DataRequest<DeviceOperatorDDO>();

            List<DeviceOperatorDDO> deviceOperatorDDOList = null;

            OperatorCert4InstrFilterDef filterRsc = new OperatorCert4InstrFilterDef();
            // Both branches filter by the "Pegasus" model; if that model is missing, reading its
            // ID throws.
            DeviceModelDO deviceModel =
                    dbAccess.LoadQuery<DeviceModelDO>().FirstOrDefault(c => c.Name == "Pegasus");

            if (isFull)
            {
                FilterDO filter = filterRsc.DeviceModelPKID;
                filter.ItemValues = deviceModel.ID.ToString();
                dataRequest.FilterList.Add(new List<BaseDO>() { filter });
                // The search runs as the system user, not as the requesting meter's operator.
                dataRequest.LoginName = SecurityConstant.User_Sys_Key;

                // Newest changes come first and the list is capped at 6000 rows, so anything past
                // the cap is not sent.
                deviceOperatorDDOList = dbAccess.Search<DeviceOperatorDDO>(dataRequest)
                                            .Where(c => !(c.OprCUDCode == CUDConstant.CUD_DEL))
                                            .OrderByDescending(o => o.IncrIndicatorTime)
                                            .Take(6000)
                                            .ToList();
            }
            else
            {
                FilterDO filter = filterRsc.DeviceModelPKID;
                filter.ItemValues = deviceModel.ID.ToString();
                dataRequest.FilterList.Add(new List<BaseDO>() { filter });
                dataRequest.LoginName = SecurityConstant.User_Sys_Key;

                // Incremental pulls include deleted rows so they can be sent as removals.
                deviceOperatorDDOList = dbAccess.Search<DeviceOperatorDDO>(dataRequest)
                                            .Where(c => c.IncrIndicatorTime >= operatorUpdateDTT)
                                            .OrderByDescending(o => o.IncrIndicatorTime)
                                            .Take(6000)
                                            .ToList();
            }
            dbAccess.Dispose();

            return deviceOperatorDDOList;
        }
    }
}
