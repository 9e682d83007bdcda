/*
 * Builds the default grid definition for a cartridge lot list: one UIControlDO titled "Cartridge
 * Lot" holding a GridControlDO whose names and column settings describe eleven lot fields, from
 * lot and quantity counts through expiration dates, manufacturer and acceptance status. The one
 * static method takes an optional client-side date pattern and falls back to the current UI
 * date-time pattern when none is given. It attaches that pattern to both expiration date columns
 * through a single shared format object. Each call builds a new object graph, so a caller can
 * change the returned grid without affecting the next call.
 */
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TemplateService
{
    public class CartridgeLotColControlDef
    {
        public static UIControlDO CreateDefaultControlDO(string jsDateTimeFormat = null)
        {
            // Both null and empty select the default pattern. Any other string, even one of only
            // spaces, is passed through unchanged.
            jsDateTimeFormat = string.IsNullOrEmpty(jsDateTimeFormat) ?
                DateUtilities.CurrentDateTimePattern.UIDateTimePattern :
                jsDateTimeFormat;

            // When no pattern was passed, srcformat and newformat below both hold
            // UIDateTimePattern.
            UIControlDO colControlDO = new UIControlDO();
            colControlDO.Title = "Cartridge Lot";
            colControlDO.gridControlDO = new GridControlDO();
            colControlDO.gridControlDO.isimagelist = new bool[15] { false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };

            // One Formatoption instance serves both ManufactureExpirationDate and
            // RoomTemperatureExpirationDate, so changing its fields after the build changes both
            // columns. srcformat is always the server UI pattern, and only newformat follows the
            // argument.
            var dataFormat = new GridControlDO.ColumnDO.Formatoption { srcformat = DateUtilities.CurrentDateTimePattern.UIDateTimePattern, newformat = jsDateTimeFormat };
           
            // colnames repeats the ColumnList names in the same order. The two arrays are filled
            // by hand, so adding, removing or reordering a column means editing both.
            colControlDO.gridControlDO.colnames = new string[] {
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
                "AcceptanceStatus",                
            };

            // InventoryWarningLevel, StockStatus and Manufacturer start hidden. Only
            // InventoryWarningLevel and StockStatus are sortable, and every column is resizable
            // with a fixed pixel width.
            colControlDO.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]
            {
                new GridControlDO.ColumnDO
                {
                    // name and index carry the same string for every column here, and widths are
                    // pixel strings such as "120px".
                    name = "CartridgeTypeLot",
                    index = "CartridgeTypeLot",                    
                    width = "120px",
                    sortable = false,
                    hidden = false,
                    resizable=true
                },
                new GridControlDO.ColumnDO
                {
                    name = "ReceivedQuantity",
                    index = "ReceivedQuantity",                   
                    width = "80px",
                    sortable = false,
                    hidden = false,
                    resizable = true
                },
                new GridControlDO.ColumnDO
                {
                    name = "ConsumedQuantity",
                    index = "ConsumedQuantity",                    
                    width = "80px",
                    sortable = false,
                    hidden = false,
                    resizable = true
                },
                new GridControlDO.ColumnDO
                {
                    name = "DisposedQuantity",
                    index = "DisposedQuantity",                    
                    width = "100px",
                    sortable = false ,
                    hidden = false,
                    resizable = true
                },
                new GridControlDO.ColumnDO
                {
                    name = "RemainingQuantity",
                    index = "RemainingQuantity",                    
                    width = "80px",
                    sortable =false,
                    hidden = false,
                    resizable = true
                },
                new GridControlDO.ColumnDO
                {
                    name = "InventoryWarningLevel",
                    index = "InventoryWarningLevel",
                    width = "100px",
                    sortable =true,
                    hidden = true,
                    resizable = true
                },
                new GridControlDO.ColumnDO
                {
                    name = "StockStatus",
                    index = "StockStatus",
                    width = "180px",
                    sortable =true,
                    hidden = true,
                    resizable = true
                },
                new GridControlDO.ColumnDO
                {
                    name = "ManufactureExpirationDate",
                    index = "ManufactureExpirationDate",
                    formatoptions=dataFormat,                    
                    sortable = false,
                    width = "100px",
                    hidden = false,
                    resizable = true
                },
                new GridControlDO.ColumnDO
                {
                    name = "RoomTemperatureExpirationDate",
                    index = "RoomTemperatureExpirationDate",   
                    sorttype="date",
                    formatoptions=dataFormat,                    
                    sortable = false,
                    width = "100px",
                    hidden = false,
                    resizable = true
                },
                new GridControlDO.ColumnDO
                {
                    name = "Manufacturer",
                    index = "Manufacturer",                    
                    width = "100px",
                    sortable = false,
                    hidden = true,
                    resizable = true
                },
                new GridControlDO.ColumnDO
                {
                    name = "AcceptanceStatus",
                    index = "AcceptanceStatus",                    
                    width = "100px",
                    sortable = false,
                    hidden = false,
                    resizable = true
                },
            };

            // The returned object is built fresh on each call and is not cached by this class.
            return colControlDO;
        }
    }
}
