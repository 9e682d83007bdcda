using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.InventoryManagement;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    /// <summary>
    /// Builds the reagent lot list. It is always sent as a full list.
    /// </summary>
    public class ReagentLotDS
    {
        /// <summary>
        /// Max number of reagent lot number allowed to be sent to Control Tower - (i.e Reagent Lot Number Message)
        /// </summary>
        private const int _MaxCount = 25;


        /// <summary>
        /// Description : Get Reagent Lot Data to be sent to Control Tower.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static ReagentDownloadOutputDTO GetReagentLotList(CommonDeviceContext context)
        {
            // The sync time is set before the null check, so a null fetch still moves it forward.
            ReagentDownloadOutputDTO rtn = null;
            string reagentLotNumberString = string.Empty;

            InventoryMgr inventoryMgr = new InventoryMgr();

            //Get the Reagent List - Max a COnnectivity send is 25. 
            List<Reagent4ConnDDO> DB_RecordsLst = inventoryMgr.GetReagentDownloadData(context.Device.ID);
            
            //Update the Sync up Time after the reagents are fetched.
            context.Status.ReagentLotListUpdateDTT = DateTimeOffset.Now;

            //Used below for calculating CRC
            List<ReagentLotNum4ConnDDO> DB_IDList = inventoryMgr.GetLotNumList(context.Device.ID).OrderBy(c => c.LotNum).ToList();

            if (DB_RecordsLst == null)
            {
                return null;
            }

            // The checksum covers every lot number, even lots left out below for expiry, status or
            // the 25 cap.
            foreach (ReagentLotNum4ConnDDO reagentLot in DB_IDList)
            {
                reagentLotNumberString += (reagentLot.LotNum != null ? reagentLot.LotNum.Trim() : "");
            }

            int total = 0;
            if (string.IsNullOrEmpty(reagentLotNumberString))
            {
                total = 0;
            }
            else
            {
                total = CRC16CCITT.Calculate(reagentLotNumberString);
            }

            //Here either {Full} or {Incremental} both are treated as Full as Control Tower only accepts Full Message.
            List<ReagentInputDTO> reagents = new List<ReagentInputDTO>();
            ReagentInputDTO reagentInput;

            foreach (Reagent4ConnDDO reagentRecord in DB_RecordsLst)
            {
                //Check for number of Record. 
                if (reagents.Count == _MaxCount)
                {
                    break;
                }

                if (reagentRecord.RCMStatus == RCMStatus.Ready.ToString() || reagentRecord.RCMStatus == RCMStatus.Questionable.ToString()
                    || reagentRecord.RCMStatus == RCMStatus.OutOfControl.ToString() || reagentRecord.RCMStatus == RCMStatus.ActionRequired.ToString())
                {

                    // Lots that expire at the current moment or earlier are skipped.
                    if (reagentRecord.ExpirationDate <= DateTime.Now)
                        continue;

                    reagentInput = new ReagentInputDTO(reagentRecord.CartridgeTypeName, reagentRecord.LotNum);
                    reagentInput.ExpiryDate = reagentRecord.ExpirationDate;
                    reagentInput.TorrelixCustExpiryDate = reagentRecord.UDExpirationDate;

                    // ActionRequired and Questionable lots are sent with no QC due date.
                    if ((!(reagentRecord.RCMStatus == RCMStatus.ActionRequired.ToString()) && !(reagentRecord.RCMStatus == RCMStatus.Questionable.ToString())))
                    {
                        reagentInput.QCDate = reagentRecord.NextQCDueDate;
                    }

                    RCMStatus rcmStatus;
                    // The status already matched an enum name above, so this parse succeeds.
                    Enum.TryParse(reagentRecord.RCMStatus, out rcmStatus);
                    reagentInput.QCDirective = rcmStatus;

                    reagents.Add(reagentInput);
                }
            }

            rtn = new ReagentDownloadOutputDTO(total, DownloadMode.Full, reagents);
            
            return rtn;
        }
    }
}
