/*
 * Builds the default grid definition titled "ProfileCategoryControlConfig", with seven columns
 * from DeviceModel to InServiceDate. Both date columns take DateUtilities' current UI date pattern
 * as source format, target format and datefmt, so their dates are read and shown in one pattern.
 * The names, flags and column settings each hold seven entries in the same order.
 */
using System;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;



namespace Cytebex.POC.DM.TemplateService {
    public class ControlColControlDef {
        /// <summary>
        /// The pattern is read once from DateUtilities.CurrentDateTimePattern.UIDatePattern at call
        /// time. It is reused in every date setting of the result, so a later change to that
        /// pattern affects only later calls.
        /// </summary>
        public static UIControlDO CreateDefaultControlDO(String jsDateTimeFormat = null) {
            //Get the JSDateTimeFormat
            String SourceFormat = DateUtilities.CurrentDateTimePattern.UIDatePattern;
            UIControlDO result = new UIControlDO();
            result.Title = "ProfileCategoryControlConfig";
            result.gridControlDO = new GridControlDO();
            result.gridControlDO.colnames = new String[] { "DeviceModel", "LotType", "ReagentType", "LotNumber", "Manufacturer", "ExpirationDate", "InServiceDate" };
            // Source and target are the same string. If UIDatePattern were "d/m/Y", both would be
            // "d/m/Y".
            GridControlDO.ColumnDO.Formatoption format = new GridControlDO.ColumnDO.Formatoption() { srcformat = SourceFormat, newformat = SourceFormat };
            // Every flag is false. The trailing comments name each column by position.
            result.gridControlDO.isimagelist = new Boolean[] {
                false,//"DeviceModel",
                false,//"LotType",
                false,//"ReagentType",
                false,//"LotNumber",
                false,//"Manufacturer",
                false,//"ExpirationDate",
                false,//"In_ServiceDate"
            };
            
            // All seven columns are visible, sortable and resizable. The two date columns are
            // 100px wide with sorttype and formatter "date". The five text columns are 80px.
            result.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]{
                 new GridControlDO.ColumnDO(){name = "DeviceModel", index="DeviceModel", width="80px", sortable = true, hidden = false, resizable = true},
                 new GridControlDO.ColumnDO(){name = "LotType", index="LotType", width="80px", sortable = true, hidden = false, resizable = true},
                 new GridControlDO.ColumnDO(){name = "ReagentType", index="ReagentType", width="80px", sortable = true, hidden = false, resizable = true},
                 new GridControlDO.ColumnDO(){name = "LotNumber", index="LotNumber", width="80px", sortable = true, hidden = false, resizable = true},
                 new GridControlDO.ColumnDO(){name = "Manufacturer", index="Manufacturer", width="80px", sortable = true, hidden = false, resizable = true},

                new GridControlDO.ColumnDO(){name = "ExpirationDate", index="ExpirationDate", width="100px",  sorttype="date", formatoptions = format,  formatter="date",  datefmt = SourceFormat, sortable=true, hidden = false, resizable = true},
                 new GridControlDO.ColumnDO(){name = "InServiceDate", index="InServiceDate", width="100px",  sorttype="date", formatoptions = format,  formatter="date",  datefmt = SourceFormat, sortable=true, hidden = false, resizable = true},
                 
            };

            return result;
        }
    }
}
