/*
 * Holds a cartridge lot's number, volumes, optional dates and type name.
 */
using System;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class CartridgeLotDTO
    {
        public string LotNum { get; set; }
        public int CurrentVolume { get; set; }
        public int UsedVolume { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public DateTime? ManufactureDate { get; set; }
        public string CartrigeTypeName { get; set; }

        /// <summary>
        /// Text fields start as "-" rather than empty and the dates as null, so an unfilled lot
        /// carries placeholder text.
        /// </summary>
        public CartridgeLotDTO()
        {
            LotNum = "-";
            CurrentVolume = 0;
            UsedVolume = 0;
            ExpirationDate = null;
            ManufactureDate = null;
            CartrigeTypeName = "-";
        }
    }
}
