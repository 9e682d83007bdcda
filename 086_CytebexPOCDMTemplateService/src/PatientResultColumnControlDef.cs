/*
 * Builds a new grid configuration for patient test results, titled "PatientTestResultControlDO",
 * with thirteen captions, thirteen false image flags and thirteen column definitions. An optional
 * date-time pattern, defaulted from DateUtilities when null or empty, sets the TestTime column's
 * datefmt and the target side of its format options. The source side of those options is always
 * the current UI date-time pattern. OrderNumber, Operator and CartridgeName are defined but
 * hidden, and PatientID and OrderNumber are marked editable.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TemplateService
{
    public class PatientResultColumnControlDef
    {
        /// <summary>
        /// This is an instance method rather than a static one, so callers need an object, e.g. new
        /// PatientResultColumnControlDef().CreateDefaultControlDO(). The class has no fields, so
        /// every instance gives the same result for the same argument.
        /// </summary>
        public UIControlDO CreateDefaultControlDO(string jsDateTimeFormat = null)
        {
            // string.IsNullOrEmpty treats null and "" alike, so either one becomes the current UI
            // date-time pattern; any other value, even whitespace, passes through unchanged.
            jsDateTimeFormat = string.IsNullOrEmpty(jsDateTimeFormat) ? DateUtilities.CurrentDateTimePattern.UIDateTimePattern : jsDateTimeFormat;
            UIControlDO uiControlDO = new UIControlDO();
            uiControlDO.Title = "PatientTestResultControlDO";

            uiControlDO.gridControlDO = new GridControlDO();

            // Captions are a separate array from the name and index values below and are not
            // derived from them, so a column change has to be made in both places.
            uiControlDO.gridControlDO.colnames = new string[] { 
                "Alert", "TestTime", "Patient", "PatientID", "OrderNumber", "Panel", "Location",
                "OperatorName", "OperatorID","Cartridge","DeviceModel","LISStatus","Label"
            };

            // If "yyyy-MM-dd HH:mm" is passed, srcformat stays the UI date-time pattern, while
            // newformat and TestTime's datefmt both become "yyyy-MM-dd HH:mm". With no argument,
            // all three hold the UI pattern.
            GridControlDO.ColumnDO.Formatoption Formatoption = new GridControlDO.ColumnDO.Formatoption
            {
                srcformat = DateUtilities.CurrentDateTimePattern.UIDateTimePattern,
                newformat = jsDateTimeFormat
            };

            // Thirteen flags, each false.
            uiControlDO.gridControlDO.isimagelist = new bool[] { false, false, false, false, false, false,false,false,false,false,false,false,false };

            // Alert and DeviceModel leave sortable unset and so keep ColumnDO's default for it,
            // while every other column sets it to true. OrderNumber is both hidden and editable.
            // TestTime is the only column with a sorttype, formatter and format options, and the
            // sorttype and formatter are both "datetime", taken from the enum member name.
            uiControlDO.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]{
                new GridControlDO.ColumnDO()
                {
                    // At 60px, Alert is the narrowest column; widths are ints with "px" appended.
                    name="Alert",
                    index="Alert",
                    width=60.ToString()+"px",
                    hidden=false,
                    resizable=true
                },new GridControlDO.ColumnDO()
                {
                    name="TestTime",
                    index="TestTime",
                    sorttype=GridControlDO.ColumnType.datetime.ToString(),
                    formatoptions=Formatoption,
                    width=150.ToString()+"px",
                    sortable=true,
                    hidden=false,
                    resizable=true,
                    formatter=GridControlDO.ColumnType.datetime.ToString(),
                    datefmt=jsDateTimeFormat
                },
                new GridControlDO.ColumnDO()
                {
                     name="Patient",
                     index="Patient",
                     width= 120.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                    name="PatientID",
                    index="PatientID",
                    width=80.ToString()+"px",
                    sortable=true,
                    hidden = false,
                    resizable = true,
                    editable = true
                },
                new GridControlDO.ColumnDO()
                {
                    name="OrderNumber",
                    index="OrderNumber",
                    width=80.ToString()+"px",
                    sortable=true,
                    hidden = true,
                    resizable = true,
                    editable=true
                },
                new GridControlDO.ColumnDO()
                {
                    name="Panel",
                    index="Panel",
                    width=80.ToString()+"px",
                    sortable=true,
                    hidden=false,
                    resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                    name="Location",
                    index="Location",
                    width=90.ToString()+"px",
                    sortable=true,
                    hidden=false,
                    resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                    name="Operator",
                    index="Operator",
                    width=120.ToString()+"px",
                    sortable=true,
                    hidden = true,
                    resizable = true
                },
                new GridControlDO.ColumnDO()
                {
                    name="OperatorID",
                    index="OperatorID",
                    width=120.ToString()+"px",
                    sortable=true,
                    hidden = false,
                    resizable = true
                },
                new GridControlDO.ColumnDO()
                {
                    name="CartridgeName",
                    index="CartridgeName",
                    width=100.ToString()+"px",
                    sortable=true,
                    hidden=true,
                    resizable=true
                },new GridControlDO.ColumnDO()
                {
                    name="DeviceModel",
                    index="DeviceModel",
                    width=100.ToString()+"px",
                    hidden=false,
                    resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                    name="LISStatus",
                    index="LISStatus",
                    width=80.ToString()+"px",
                    sortable=true,
                    hidden=false,
                    resizable=true
                },
                 new GridControlDO.ColumnDO()
                {
                    name="Label",
                    index="Label",
                    width=120.ToString()+"px",
                    sortable=true,
                    hidden=false,
                    resizable=true
                }  
            };
            // The caller receives the only reference to the new configuration.
            return uiControlDO;
        }
    }
}
