/*
 * Builds a new grid configuration for device events: a UIControlDO titled "DeviceEventsControlDO"
 * with eight column captions, a list of false image flags and eight column definitions. An
 * optional date-time pattern sets how the EventTime column is formatted. When that pattern is null
 * or empty, DateUtilities' current UI date-time pattern is used instead. Every other column is a
 * plain sortable, resizable, visible entry.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TemplateService
{
    public class DeviceEventsColControlDef
    {
        /// <summary>
        /// Static factory; each call builds new objects, so a returned configuration shares nothing
        /// with earlier ones.
        /// </summary>
        public static UIControlDO CreateDefaultControlDO(string jsDateTimeFormat = null)
        {
            // Null and empty both fall back to the UI date-time pattern rather than a date-only
            // pattern, because EventTime holds a time as well as a date.
            jsDateTimeFormat = string.IsNullOrEmpty(jsDateTimeFormat) ? DateUtilities.CurrentDateTimePattern.UIDateTimePattern : jsDateTimeFormat;
            UIControlDO uiControlDO = new UIControlDO();
            uiControlDO.Title = "DeviceEventsControlDO";
            uiControlDO.gridControlDO = new GridControlDO();
            uiControlDO.gridControlDO.colnames = new string[] { "EventType", "EventName", "Severity", "EventTime", "Model", "SerialNumber", "Location", "OperatorID" };
            // The source format is always the current UI date-time pattern and the target is the
            // resolved argument, so the two are equal when no argument is given.
            GridControlDO.ColumnDO.Formatoption Formatoption = new GridControlDO.ColumnDO.Formatoption
            {
                srcformat = DateUtilities.CurrentDateTimePattern.UIDateTimePattern,
                newformat = jsDateTimeFormat
            };
            // Ten flags, each false.
            uiControlDO.gridControlDO.isimagelist = new bool[]
			{
				false,
				false,
				false,
				false,
				false,
				false,
				false,
				false,
				false,
				false
			};
            // EventTime's formatter is the literal "datetime", the same text its sorttype gets
            // from GridControlDO.ColumnType.datetime.ToString(), because an enum's ToString
            // returns the member name. Widths run from 30px for Severity to 250px for EventName.
            uiControlDO.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]
			{
				new GridControlDO.ColumnDO
				{
					name = "EventType",
					index = "EventType",
					width = 40.ToString() + "px",
					sortable = true,
					hidden = false,
					resizable = true
				},
				new GridControlDO.ColumnDO
				{
					name = "EventName",
					index = "EventName",
					width = 250.ToString() + "px",
					sortable = true,
					hidden = false,
					resizable = true
				},
				new GridControlDO.ColumnDO
				{
					name = "Severity",
					index = "Severity",
					width = 30.ToString() + "px",
					sortable = true,
					hidden = false,
					resizable = true
				},
				new GridControlDO.ColumnDO
				{
					name = "EventTime",
					index = "EventTime",
					width = 70.ToString() + "px",
					sorttype = GridControlDO.ColumnType.datetime.ToString(),
					formatoptions = Formatoption,
					formatter = "datetime",
					datefmt = jsDateTimeFormat,
					sortable = true,
					hidden = false,
					resizable = true
				},
				new GridControlDO.ColumnDO
				{
					name = "Model",
					index = "Model",
					width = 80.ToString() + "px",
					sortable = true,
					hidden = false,
					resizable = true
				},
				new GridControlDO.ColumnDO
				{
					name = "SerialNumber",
					index = "SerialNumber",
					width = 60.ToString() + "px",
					sortable = true,
					hidden = false,
					resizable = true
				},
				new GridControlDO.ColumnDO
				{
					name = "Location",
					index = "Location",
					width = 120.ToString() + "px",
					sortable = true,
					hidden = false,
					resizable = true
				},
				new GridControlDO.ColumnDO
				{
					name = "OperatorID",
					index = "OperatorID",
					width = 50.ToString() + "px",
					sortable = true,
					hidden = false,
					resizable = true
				}
			};
            return uiControlDO;
        }
    }
}
