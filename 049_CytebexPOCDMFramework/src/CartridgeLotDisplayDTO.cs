/*
 * A flattened row for showing cartridge lots in a tree grid. Lot fields arrive as display strings,
 * and level, parent, isLeaf and expanded mirror TreeGridBaseDTO without deriving from it.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class CartridgeLotDisplayDTO
    {
        public string id { get; set; }
        public string ExpirationDate { get; set; }
        public string Manufacturer { get; set; }
        public string PurchaseVolume { get; set; }
        public string Quantity { get; set; }
        public int Scanned { get; set; }
        /// <summary>
        /// Remaining, consumed and disposed quantities are separate strings, and nothing here
        /// derives one from Quantity and the others.
        /// </summary>
        public string RemainingQuantity { get; set; }
        public string ConsumedQuantity { get; set; }
        public string DisposedQuantity { get; set; }
        public int level { get; set; }
        public string parent { get; set; }
        public bool isLeaf { get; set; }
        public bool expanded { get; set; }
        public string LotNum { get; set; }
        public string Enabled { get; set; }
        public string ManufactureExpirationDate { get; set; }
        public string RoomTemperatureExpirationDate { get; set; }
        public string Status { get; set; }
 
        /// <summary>
        /// These QC dates sit alongside InitialQCPassDate, LastQCPassDate and NextQCDueDate below,
        /// and nothing here ties the pairs together.
        /// </summary>
        public string InitialQCCriteriaCompletedDate { get; set; }
        public string AcceptedDate { get; set; }
        public string LastQCCompletedDate { get; set; }
        public string PeriodicQCDueDate { get; set; }

        public string CartridgeType { get; set; }

        public string OverallQuantityThreshold { get; set; }

        public string ReceivingDate { get; set; }
        public string ReveivingLocation { get; set; }
        public string ReceivingTemperature { get; set; }
 

        public string RCMStatus { get; set; }

        public string ReceiverName { get; set; }

 
        public string InServiceDate { get; set; }

 
        public string InitialQCPassDate { get; set; }

        public string LastQCPassDate { get; set; }

 
        public string NextQCDueDate { get; set; }

        public string rcmtreerowid { get; set; }

        /// <summary>
        /// These are nullable, so a missing creation time stays null rather than DateTime.MinValue;
        /// they are the row's only typed dates.
        /// </summary>
        public DateTime? LotCreateTime { get; set; }

        public DateTime? TypeCreateTime { get; set; }

    }
}
