/*
 * Builds the default grid definition for a test log, in which TestTime is the one date-time
 * column. A resolved date-time pattern feeds both TestTime's format option and its datefmt. Ten
 * names, ten flags and ten column settings sit in matching positions, and each call returns a new
 * UIControlDO.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;


namespace Cytebex.POC.DM.TemplateService
{
    public class DataLogColControlDef
    {
        /// <summary>
        /// JQgrid.colModel
        /// TestType|TestTime|PatientID|Operator|Sample|Device|SerialNumber|DeviceModel|CartridgeLot|PartNumber|Location|result
        /// TestType,TestTime:Text,Date,Operator,OperatorId,DeviceName,SerialNumber,DeviceModel,CartridgeLotNumber,CartridgeName,Location,State
        /// </summary>
        /// <returns></returns>
        public static UIControlDO CreateDefaultControlDO(string jsDateTimeFormat = null)
        {
            //Get the JSDateTimeFormat
            jsDateTimeFormat = string.IsNullOrEmpty(jsDateTimeFormat) ? DateUtilities.CurrentDateTimePattern.UIDateTimePattern : jsDateTimeFormat;
            // Null or empty falls back to UIDateTimePattern, so with no argument TestTime's
            // srcformat, newformat and datefmt are all that one string. Passing "Y-m-d H:i" keeps
            // srcformat at the UI pattern and sets newformat and datefmt to "Y-m-d H:i".
            UIControlDO result = new UIControlDO();

            result.Title = "DataLogControlDO";
            result.gridControlDO = new GridControlDO();
            // ColumnList below keeps this order.
            result.gridControlDO.colnames = new string[]{
                "TestType",
                "TestTime",
                "PatientID",
                "OperatorName",
                "OperatorID",
                "SerialNumber",
                "DeviceModel",
                "CartridgeLot",
                "Cartridge",
                "Location"};
            //Current DateTimePattern
            GridControlDO.ColumnDO.Formatoption format = new GridControlDO.ColumnDO.Formatoption() { srcformat = DateUtilities.CurrentDateTimePattern.UIDateTimePattern, newformat = jsDateTimeFormat };
            // Every flag is false. The trailing comments name the column at each position.
            result.gridControlDO.isimagelist = new bool[]{
                false, //"TestType",
                false, //"TestTime",
                false, //"PatientID",
                false, //"Operator",
                false, //"OperatorID",
                false, //"SerialNumber",
                false, //"DeviceModel",
                false, //"CartridgeLot",
                false, //"CartridgeName",
                false, //"Location"
            };

            // TestTime is the only column with a sort type, formatter and format option, and it
            // uses "datetime" for both the sort type and the formatter. Operator and CartridgeLot
            // start hidden, and the other eight are visible. Every column is sortable and
            // resizable.
            result.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]{
              new GridControlDO.ColumnDO(){name = "TestType", index="TestType", width="90px", sortable = true, hidden = false, resizable = true},
              new GridControlDO.ColumnDO(){name = "TestTime", index="TestTime",  sorttype="datetime", formatoptions = format,  formatter="datetime",  datefmt = jsDateTimeFormat, sortable=true, width = "130px", hidden = false, resizable = true},
              new GridControlDO.ColumnDO(){name = "PatientID", index="PatientID", width="80px", sortable = true, hidden = false, resizable = true},
              new GridControlDO.ColumnDO(){name = "Operator", index="Operator", width="100px", sortable = true, hidden = true, resizable = true},
              new GridControlDO.ColumnDO(){name = "OperatorID", index="OperatorID", width="100px", sortable = true, hidden = false, resizable = true},
              new GridControlDO.ColumnDO(){name = "SerialNumber", index="SerialNumber", width="100px", sortable = true, hidden = false, resizable = true},
              new GridControlDO.ColumnDO(){name = "DeviceModel", index="DeviceModel", width="100px", sortable = true, hidden = false, resizable = true},
              new GridControlDO.ColumnDO(){name = "CartridgeLot", index="CartridgeLot", width="100px", sortable = true, hidden = true, resizable = true},
              new GridControlDO.ColumnDO(){name = "CartridgeName", index="CartridgeName", width="100px", sortable = true, hidden = false, resizable = true},
              new GridControlDO.ColumnDO(){name = "Location", index="Location", width="90px", sortable = true, hidden = false, resizable = true},
            };
            return result;
        }
    }
}
