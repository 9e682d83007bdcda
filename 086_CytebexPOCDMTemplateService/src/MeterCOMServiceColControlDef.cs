/*
 * Builds a new two-column grid configuration titled "MeterCOMServiceControlConfig". MeterCOMID is
 * 20px wide and Name is 50px wide, and both are sortable, resizable and visible.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TemplateService
{
    public class MeterCOMServiceColControlDef
    {
        public static UIControlDO CreateDefaultControlDO(string jsDateTimeFormat = null)
        {
            // Null or empty input falls back to DateUtilities' current UI date-time pattern; any
            // other string is kept as passed.
            jsDateTimeFormat = string.IsNullOrEmpty(jsDateTimeFormat) ? DateUtilities.CurrentDateTimePattern.UIDateTimePattern : jsDateTimeFormat;
            UIControlDO uiControlDO = new UIControlDO();
            uiControlDO.Title = "MeterCOMServiceControlConfig";

            uiControlDO.gridControlDO = new GridControlDO();

            uiControlDO.gridControlDO.colnames = new string[] { "MeterCOMID", "Name" };
            GridControlDO.ColumnDO.Formatoption Formatoption = new GridControlDO.ColumnDO.Formatoption
            {
                srcformat = DateUtilities.CurrentDateTimePattern.UIDateTimePattern,
                newformat = jsDateTimeFormat
            };
            // Five flags, each false.
            uiControlDO.gridControlDO.isimagelist = new bool[] { false, false, false, false, false };

            uiControlDO.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]
			{
				new GridControlDO.ColumnDO
				{
					// Widths are ints with "px" appended, so 20 becomes "20px".
					name = "MeterCOMID",
					index = "MeterCOMID",
					width = 20.ToString() + "px",
					sortable = true,
					hidden = false,
					resizable = true
				},
				new GridControlDO.ColumnDO
				{
					name = "Name",
					index = "Name",
					width = 50.ToString() + "px",
					sortable = true,
					hidden = false,
					resizable = true
				}
			};
            // Each call returns a freshly built object.
            return uiControlDO;
        }
    }
}
