/*
 * Serializable carrier for a cartridge lot change: previous lot, new lot and its timestamp.
 */
using System;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    [Serializable]
    public class CartridgeLotChangeEventDTO
    {
        public String FromLot { get; set; }
        public String ToLot { get; set; }
        public DateTime ToLotDateTime { get; set; }
    }
}
