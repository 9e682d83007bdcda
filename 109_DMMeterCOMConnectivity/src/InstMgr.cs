/*
 * Builds the instrument list sent to one MeterCOM hub. GetDTO first collects the hub's mapped
 * devices and every active unassigned Pegasus device. It turns each one into an InstrumentDTO with
 * profile, reagent, patient and operator reference IDs. A second pass then replaces profile IDs
 * using the Pegasus device table, so it must run after the first pass, whose choice it overwrites.
 * Each pass opens and disposes its own DataAccessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.DeviceManagement;


namespace DM.MeterCOMConnectivity
{
    public class InstMgr : CommonServerDataMgr
    {
        #region Constructors
        #endregion

        #region Methods

        /// <summary>
        /// The returned list is the one built by _LoadInstrumentList, with its profile IDs already
        /// corrected in place by _ProcessRefID2Instrument.
        /// </summary>
        public InstrumentWSDTO GetDTO(int meterCOMID, DateTime lastUpdateTime)
        {
            InstrumentWSDTO result = new InstrumentWSDTO();
            result.Instruments = new List<InstrumentDTO>();
            result.Instruments = _LoadInstrumentList(meterCOMID, lastUpdateTime);
            _ProcessRefID2Instrument(result.Instruments);
            return result;
        }

        private List<InstrumentDTO> _LoadInstrumentList(int meterCOMID, DateTime lastUpdateTime)
        {
            DataAccessor da = new DataAccessor();
            List<InstrumentDTO> instrumentDTOs = new List<InstrumentDTO>();
            // A separate CommonServerDataMgr instance does the hub device lookup, which takes the
            // hub ID as a string.
            CommonServerDataMgr commonDM = new CommonServerDataMgr();

            // 1. Get the devices of the MeterCOM and the unassigned Pegasus devices
            List<DeviceAndProfileMapDDO> devListofMeterCOM
                = commonDM.SearchDeviceAndProfileMap(meterCOMID.ToString());

            IQueryable<Cytebex.POC.Framework.DeviceDO> query = da.LoadQuery<Cytebex.POC.Framework.DeviceDO>(
                System.Data.Objects.MergeOption.OverwriteChanges);

            // Unassigned Pegasus devices in use (a deleted one is kept inactive) are offered to
            // every hub, so they appear in each hub's list.
            List<Cytebex.POC.Framework.DeviceDO> devices = query.Where(
                c => (c.DeviceModel.Name == "Pegasus" 
                    && c.LocationPKID == CommonServerDataMgr.LocationPKID4Unassigned && c.Active == true)).ToList<DeviceDO>();
            // Each added entry has ConfigProfilePKID 0, so the translation loop below gives it the
            // system default profile for its model; DeviceModelPKID.Value throws if a matched
            // device has no model.
            foreach(DeviceDO device in devices)
            {
                devListofMeterCOM.Add(new DeviceAndProfileMapDDO()
                {
                    ID = device.ID,  
                    Devicepkid = device.ID,
                    DeviceModelPKID = device.DeviceModelPKID.Value ,
                    SerialID = device.SerialID,
                    ConfigProfilePKID = 0
                
                });

            }


            // 2. Translate the query result to DTO.
            foreach (DeviceAndProfileMapDDO map in devListofMeterCOM)
            {
                InstrumentDTO dto = new InstrumentDTO()
                {
                    UpdateType = (int)UpdateType.UpdateAll,
                    InstrumentType = GetDeviceNameByPKID(map.DeviceModelPKID),
                    SerialNumber = map.SerialID,
                    UpdateDTT = DateTime.Now
                };
                // A profile ID of 0 means no profile is mapped, so the model's system default is
                // used instead.
                if (map.ConfigProfilePKID == 0)
                {
                    long profilePKID = GetSystemDefaultProfilePKID(dto.InstrumentType);
                    dto.InstrumentProfileRefID = profilePKID;
                }
                else
                {
                    dto.InstrumentProfileRefID = map.ConfigProfilePKID;
                }

                // Reagent and patient references both take the facility ID; the operator reference
                // is derived from the facility ID together with the model name.
                dto.ReagentRefID = map.FacilityPKID;
                dto.PatientRefID = map.FacilityPKID;
                string devName = GetDeviceNameByPKID(map.DeviceModelPKID);
                dto.OperatorRefID = CommonServerDataMgr.ComputeCertificateRefID(map.FacilityPKID, devName);
                instrumentDTOs.Add(dto);


            }


            da.Dispose();
            return instrumentDTOs;
        }

        private void _ProcessRefID2Instrument(List<InstrumentDTO> instruments)
        {
            DataAccessor da = new DataAccessor();

            IQueryable<Cytebex.POC.Framework.ConfigProfileDO> queryCP = da.LoadQuery<Cytebex.POC.Framework.ConfigProfileDO>(
                System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.IsFactoryDefault == true);

            // First throws if no factory default profile exists for the Pegasus model.
            long defaultProfilePKID = queryCP.Where(c => c.DeviceModel.Name == "Pegasus").First().ID;


            IQueryable<Cytebex.POC.Framework.DeviceDO> query = da.LoadQuery<Cytebex.POC.Framework.DeviceDO>(
                System.Data.Objects.MergeOption.OverwriteChanges);

            List<Cytebex.POC.Framework.DeviceDO> devices =
                    query.Where(c => c.DeviceModel.Name == "Pegasus").ToList();

            foreach (InstrumentDTO dto in instruments)
            {
                // Serial numbers are matched only against Pegasus devices, so entries for other
                // models never take the first branch.
                DeviceDO device = devices.Where(c => c.SerialID == dto.SerialNumber).FirstOrDefault();

                // Example: a Pegasus whose device row has profile 12 gets 12 even if the hub map
                // gave another; a Pegasus with no device profile falls to the factory default;
                // non-Pegasus entries keep the ID chosen while loading.
                if ((device != null) && device.ConfigProfilePKID != null)
                {
                    dto.InstrumentProfileRefID = (long)device.ConfigProfilePKID;
                    continue;
                }
                if (dto.InstrumentType == "Pegasus")
                {
                    dto.InstrumentProfileRefID = defaultProfilePKID;
                }
                
            }


            da.Dispose();

        }

        #endregion
    }
}
