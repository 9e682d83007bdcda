/*
 * Cartridge lot list report: a cartridge type, lot total and warning level on top of the base
 * header fields, plus the list of row items.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.WebReports
{
    public class CartridgeLotListDTO : BaseReportDTO
    {
        public string CartridgeType { get; set; }

        public string TotalLots { get; set; }

        public string WarningLevel { get; set; }

        public List<CartridgeLotListItemsDTO> CartridgeLotItems { get; set; }

    }
}
