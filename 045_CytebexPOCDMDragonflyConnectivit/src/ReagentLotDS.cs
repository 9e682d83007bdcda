/*
 * Builds the full cartridge lot list sent to a device, with a CRC over its sorted, trimmed lot
 * numbers. It stamps ReagentLotListUpdateDTT before the null check and checksums every lot number.
 * It then takes fetched lots in order, keeping only unexpired ones in one of four RCM states, and
 * stops at 25 entries. Each entry carries expiry dates and a QC directive parsed from its status,
 * plus the next QC due date for lots that passed or failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryManagement;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class ReagentLotDS
    {
        private const int _MaxCount = 25;

        public static ReagentDownloadOutputDTO GetReagentLotList(DeviceContextDTO context)
        {
            ReagentDownloadOutputDTO outputDTO = null;
            String reagentLotNums = string.Empty;
            InventoryMgr manager = new InventoryMgr();                           

            List<Reagent4ConnDDO> dataList = manager.GetReagentDownloadData(context.Device.ID);

            //Cartridge Lot List download response even when the response can't be decoded by the analyzer.
            //Issue4362-5.8.7-hi-667   
            context.Status.ReagentLotListUpdateDTT = DateTimeOffset.Now;

            List<ReagentLotNum4ConnDDO> temp = manager.GetLotNumList(context.Device.ID).OrderBy(c => c.LotNum).ToList();
            if (dataList == null)
            {
                return null;
            }
            foreach (ReagentLotNum4ConnDDO data in temp)
            {
                reagentLotNums += !string.IsNullOrEmpty(data.LotNum) ? data.LotNum.Trim() : "";
            }
            
            int crc16 = 0;           
            // Zero stands in for an empty list because Calculate throws on an empty string.
            if (string.IsNullOrEmpty(reagentLotNums))
            {
                crc16 = 0;
            }
            else
            {
                crc16 = CRC16CCITT.Calculate(reagentLotNums);
            }

            List<ReagentInputDTO> list = new List<ReagentInputDTO>();            
            foreach (var data in dataList)
            {

                // The cap is checked before each row, so at most 25 entries are sent and later
                // qualifying rows are skipped. Expired or filtered rows do not count toward the
                // cap.
                if (list.Count == _MaxCount)
                {
                    break;
                }

                RCMStatus qcDir;
                if (data.RCMStatus == RCMStatus.NOTSTARTED.ToString()
                    || data.RCMStatus == RCMStatus.PASSED.ToString()
                    || data.RCMStatus == RCMStatus.FAILED.ToString()
                    || data.RCMStatus == RCMStatus.EXEMPT.ToString())
                {
                    // A lot expiring at or before now is skipped even when its status qualifies.
                    if (data.ExpirationDate <= DateTime.Now)
                        continue;

                    ReagentInputDTO inputDTO = new ReagentInputDTO(data.CartridgeTypeName, data.LotNum);
                    inputDTO.ExpiryDate = data.ExpirationDate;
                    inputDTO.TorrelixCustExpiryDate = data.UDExpirationDate;
                    
                    // Only lots that passed or failed get QCDate, while not-started and exempt
                    // lots leave it unset.
                    if((data.RCMStatus != RCMStatus.NOTSTARTED.ToString()) 
                            && (data.RCMStatus != RCMStatus.EXEMPT.ToString()))    
                    {
                        inputDTO.QCDate = data.NextQCDueDate;
                    }
                    // The status already matched one of four enum names, so this parse always
                    // succeeds here.
                    Enum.TryParse(data.RCMStatus, out qcDir);
                    inputDTO.QCDirective = qcDir;
                 
                    list.Add(inputDTO);
                }
            }
            outputDTO = new ReagentDownloadOutputDTO(crc16, DownloadMode.FULL, list);

            return outputDTO;
        }
    }
}
