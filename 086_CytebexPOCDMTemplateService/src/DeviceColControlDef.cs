/*
 * Builds the default grid definition for a device list. Its columns cover name, alert, status,
 * model, serial number, location, last result time, in-service time and test count. The method
 * resolves a date-time pattern and turns it into one format option, which both time columns use. A
 * new UIControlDO is returned on each call.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;



namespace Cytebex.POC.DM.TemplateService
{
    public class DeviceColControlDef
    {
        /// <summary>
        /// Displayed "Name|Alert|Status|Model|SerialNumber|Location|LastResultTime|InServiceTime|TestCount"
        /// TestCount Result number
        /// LastResultTime Last upload result time
        /// </summary>
        /// <returns></returns>
        public static UIControlDO CreateDefaultControlDO(string jsDateTimeFormat = null)
        {
            //Get the JSDateTimeFormat
            jsDateTimeFormat = string.IsNullOrEmpty(jsDateTimeFormat) ? DateUtilities.CurrentDateTimePattern.UIDateTimePattern : jsDateTimeFormat;
            // Null or empty falls back to UIDateTimePattern. With "d/m/Y H:i", both time columns
            // get newformat and datefmt "d/m/Y H:i", while srcformat stays the UI pattern.
            UIControlDO result = new UIControlDO();

            result.Title = "DeviceControlDO";
            result.gridControlDO = new GridControlDO();
            // Nine names, in the order that ColumnList below also follows.
            result.gridControlDO.colnames = new string[]{"Name", "Alert",  "DeviceStatus", 
            "Model", "SerialNumber", "Location", "LastDownloadTime", "InServiceTime", 
            "TestCount"};
            //Current DateTimePattern
            GridControlDO.ColumnDO.Formatoption format = new GridControlDO.ColumnDO.Formatoption() { srcformat = DateUtilities.CurrentDateTimePattern.UIDateTimePattern, newformat = jsDateTimeFormat };
            // Every flag is false. The trailing comments label each position.
            result.gridControlDO.isimagelist = new bool[]{
                false, //"Name",
                false, //"Alert",
                false, //"WorkStatus",
                false, //"Model",
                false, //"SerialNumber",
                false, //"Location",
                false, //"LastResultTime",
                false, //"InServiceTime",
                false, //"TestCount"
                false,
            };

            // Name and WorkStatus start hidden. Alert sets no sortable value and keeps the
            // ColumnDO default. Name, SerialNumber and Location sort as "text", and TestCount
            // sorts as "integer". LastResultTime and InServiceTime sort as "datetime" and use the
            // shared format option with formatter "datetime".
            result.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]{
                new GridControlDO.ColumnDO(){name = "Name", index="Name", width="80px", sortable = true, hidden = true, resizable = true, sorttype="text"},
                new GridControlDO.ColumnDO(){name = "Alert", index="Alert", width="60px", hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "WorkStatus", index="WorkStatus", width="80px", sortable = true, hidden = true, resizable = true},
                new GridControlDO.ColumnDO(){name = "Model", index="Model", width="100px", sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "SerialNumber", index="SerialNumber", width="120px", sortable = true, hidden = false, resizable = true, sorttype="text"},
                new GridControlDO.ColumnDO(){name = "Location", index="Location", width="100px", sortable = true, hidden = false, resizable = true, sorttype="text"},
                new GridControlDO.ColumnDO(){name = "LastResultTime", index="LastResultTime", width="120px",  sorttype="datetime", formatoptions = format, formatter="datetime", datefmt = jsDateTimeFormat, sortable=true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "InServiceTime", index="InServiceTime",  width="120px", sorttype="datetime", formatoptions = format, formatter="datetime", datefmt = jsDateTimeFormat, sortable=true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "TestCount", index="TestCount", width="60px", sorttype="integer", sortable = true, hidden = false, resizable = true},
            };
            return result;
        }

    }
}
