/*
 * Builds a new grid configuration for inventory lots: a UIControlDO titled "InventiryControlDO"
 * with seven captions, seven false image flags and seven column definitions. An optional date-time
 * pattern, defaulted from DateUtilities when null or empty, reaches only the ExpirationDate
 * column's datefmt. No Formatoption object is built here, so that column carries a sorttype and
 * datefmt but no formatter or format options. The last column, DeviceModelValue, is hidden but
 * still sortable and resizable.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
namespace Cytebex.POC.DM.TemplateService
{
    public class InventoryColControlDef
    {
        /// <summary>
        /// Static factory; every call builds the whole structure anew.
        /// </summary>
        public static UIControlDO CreateDefaultControlDO(string jsDateTimeFormat = null)
        {
            // string.IsNullOrEmpty treats null and "" alike, so either one becomes
            // DateUtilities.CurrentDateTimePattern.UIDateTimePattern; any other value is used
            // unchanged.
            jsDateTimeFormat = string.IsNullOrEmpty(jsDateTimeFormat) ? DateUtilities.CurrentDateTimePattern.UIDateTimePattern : jsDateTimeFormat;
            UIControlDO uiControlDO = new UIControlDO();
            uiControlDO.Title = "InventiryControlDO";

            uiControlDO.gridControlDO = new GridControlDO();

            // Captions live apart from the name and index values in ColumnList and are not derived
            // from them, so renaming a column means editing both arrays.
            uiControlDO.gridControlDO.colnames = new string[]{
                "LotNumber","LotType","ControlLevel","DeviceModel",
                "ExpirationDate","Manufacturer","DeviceModelKey"};
            // Seven flags, each false.
            uiControlDO.gridControlDO.isimagelist = new bool[]{false,false,false,false,
                false,false,false
            };

            // Widths are ints with "px" appended, e.g. 200 becomes "200px". ExpirationDate is the
            // widest at 200px and is the only column with a sorttype, "datetime", taken from the
            // enum member name.
            uiControlDO.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]{
                 new GridControlDO.ColumnDO()
                {
                     name="LotNum",
                     index="LotNum",
                     width=100.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="LotType",
                     index="LotType",
                     width=100.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="ControlLevel",
                     index="ControlLevel",
                     width=100.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="DeviceModel",
                     index="DeviceModel",
                     width=100.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="ExpirationDate",
                     index="ExpirationDate",
                     width=200.ToString()+"px",
                     sorttype=GridControlDO.ColumnType.datetime.ToString(),
                     datefmt=jsDateTimeFormat,
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="Manufacturer",
                     index="Manufacturer",
                     width=100.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="DeviceModelValue",
                     index="DeviceModelValue",
                     width=100.ToString()+"px",
                     sortable=true,
                     hidden=true,
                     resizable=true
                }
            };
            // The caller receives the only reference to this new configuration.
            return uiControlDO;
        }
    }
}
