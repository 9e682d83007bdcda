/*
 * Builds the default grid definition for a cartridge lot list. The result is a UIControlDO titled
 * "Cartridge Lot" whose GridControlDO holds three arrays of fifteen entries each: column names,
 * image flags and column settings. Entry i of each array describes the same column. The static
 * method first resolves a date-time display pattern, then builds one date format option from it
 * and attaches that option to all six date columns. Each call creates a new UIControlDO, arrays
 * and format option, so a caller can change its result without affecting later calls.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;


namespace Cytebex.POC.DM.TemplateService
{
    //Cytebex.POC.DM.TemplateService.CartridgeLotQCEnabledColControlDef
    public class CartridgeLotQCEnabledColControlDef
    {
        /// <summary>
        /// ManufacturerQCTrackingEnabled="Status,CompletedDate"
        /// LabQCTrackingEnabled="Status,AcceptedDate,LastTestDate"
        /// LabPeriodicQC="DueDate"
        /// </summary>
        /// <param name="jsDateTimeFormat"></param>
        /// <returns></returns>
        public static UIControlDO CreateDefaultControlDO(string jsDateTimeFormat = null)
        {
            //Get the JSDateTimeFormat
            jsDateTimeFormat = string.IsNullOrEmpty(jsDateTimeFormat) ? DateUtilities.CurrentDateTimePattern.UIDateTimePattern : jsDateTimeFormat;
            // Null and the empty string are treated the same: both fall back to
            // DateUtilities.CurrentDateTimePattern.UIDateTimePattern. With no argument, srcformat
            // and newformat in the date format option are the same string. Passing "d/m/Y H:i"
            // keeps srcformat at the UI pattern and sets newformat to "d/m/Y H:i".
            UIControlDO result = new UIControlDO();

            // The title is a fixed literal, unlike the later grids, whose titles end in
            // "ControlDO".
            result.Title = "Cartridge Lot";

            result.gridControlDO = new GridControlDO();
            // Order matters here: isimagelist and ColumnList below follow this same sequence of
            // fifteen columns.
            result.gridControlDO.colnames = new string[]
            {
                "CartridgeTypeLot",
                "ReceivedQuantity",
                "ConsumedQuantity",
                "DisposedQuantity",
                "RemainingQuantity",
                "InventoryWarningLevel",
                "StockStatus",
                "ManufactureExpirationDate",
                "RoomTemperatureExpirationDate",
                "Manufacturer",
                "LotQCTrackingStatus",
                "InitialQCCriteriaCompletedDate",
                "CartridgeLotAcceptedDate",
                "LastQCCompletedDate",
                "PeriodicQCDueDate"
            };

            //Current DateTimePattern
            GridControlDO.ColumnDO.Formatoption ExpirationFormatoptions = new GridControlDO.ColumnDO.Formatoption() { srcformat = DateUtilities.CurrentDateTimePattern.UIDateTimePattern, newformat = jsDateTimeFormat };
            // Every flag is false. The trailing comments name the column each position belongs to.
            result.gridControlDO.isimagelist = new bool[]
            {
                false, //"CartridgeTypeLot",
                false, //"ReceivedQuantity",
                false, //"ConsumedQuantity",
                false, //"DisposedQuantity",
                false, //"RemainingQuantity",
                false, //"InventoryWarningLevel",
                false, //"StockStatus",
                false, //"ManufactureExpirationDate",
                false, //"RoomTemperatureExpirationDate",
                false, //"Manufacturer",
                false, //"LotQCTrackingStatus",
                false, //"InitialQCCriteriaCompletedDate",
                false, //"CartridgeLotAcceptedDate",
                false, //"LastQCCompletedDate",
                false, //"PeriodicQCDueDate"
            };

            // Six columns start hidden: Received, Consumed and Disposed quantity,
            // InventoryWarningLevel, StockStatus and Manufacturer. Seven are not sortable:
            // CartridgeTypeLot, the four quantity columns, StockStatus and Manufacturer. All six
            // date columns share ExpirationFormatoptions. ManufactureExpirationDate is the only
            // one without sorttype "date" and the only column with resizable false.
            result.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]
            {
                 new GridControlDO.ColumnDO(){name = "CartridgeTypeLot", index="CartridgeTypeLot", width="120px", sortable = false , hidden = false, resizable = true},
                 new GridControlDO.ColumnDO(){name = "ReceivedQuantity", index="ReceivedQuantity", width="80px", sortable = false, hidden = true, resizable = true},
                 new GridControlDO.ColumnDO(){name = "ConsumedQuantity", index="ConsumedQuantity", width="80px", sortable = false, hidden = true, resizable = true},
                 new GridControlDO.ColumnDO(){name = "DisposedQuantity", index="DisposedQuantity", width="100px", sortable = false, hidden = true, resizable = true},
                 new GridControlDO.ColumnDO(){name = "RemainingQuantity", index="RemainingQuantity", width="80px", sortable = false, hidden = false, resizable = true},
                 new GridControlDO.ColumnDO(){name = "InventoryWarningLevel", index="InventoryWarningLevel", width="100px", sortable = true, hidden = true, resizable = true},
                 new GridControlDO.ColumnDO(){name = "StockStatus", index="StockStatus", width="180px", sortable = false, hidden = true, resizable = true},
                 new GridControlDO.ColumnDO(){name = "ManufactureExpirationDate", index="ManufactureExpirationDate", formatoptions = ExpirationFormatoptions, sortable= true, width = "100px", hidden = false, resizable = false},
                 new GridControlDO.ColumnDO(){name = "RoomTemperatureExpirationDate", index="RoomTemperatureExpirationDate", sorttype="date", formatoptions = ExpirationFormatoptions, sortable= true, width = "100px", hidden = false, resizable = true},
                 new GridControlDO.ColumnDO(){name = "Manufacturer", index="Manufacturer", width="100px", sortable = false, hidden = true, resizable = true},
                 new GridControlDO.ColumnDO(){name = "LotQCTrackingStatus", index="LotQCTrackingStatus", width="80px", sortable=true, hidden = false, resizable = true},
                 new GridControlDO.ColumnDO(){name = "InitialQCCriteriaCompletedDate", index="InitialQCCriteriaCompletedDate", sorttype="date", formatoptions = ExpirationFormatoptions, sortable=true, width = "100px", hidden = false, resizable = true},
                 new GridControlDO.ColumnDO(){name = "CartridgeLotAcceptedDate", index="CartridgeLotAcceptedDate", sorttype="date", formatoptions = ExpirationFormatoptions, sortable=true, width = "100px", hidden = false, resizable = true},
                 new GridControlDO.ColumnDO(){name = "LastQCCompletedDate", index="LastQCCompletedDate", sorttype="date", formatoptions = ExpirationFormatoptions, sortable=true, width = "100px", hidden = false, resizable = true},
                 new GridControlDO.ColumnDO(){name = "PeriodicQCDueDate", index="PeriodicQCDueDate", sorttype="date", formatoptions = ExpirationFormatoptions, sortable=true, width = "100px", hidden = false, resizable = true},
            };

            return result;
        }
    }

}
