/*
 * Builds the default grid definition for a competency tracker list of operators and their
 * certification dates. The method resolves a date pattern and builds one date format option from
 * it. That option's source is the current UI date pattern and its target is the resolved pattern.
 * Each date column gets this option, formatter "date" and the resolved pattern as datefmt, so all
 * five date columns are handled alike. A new UIControlDO is built on every call.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class CompetencyTrackerColControlDef
    {
        /// <summary>
        /// A null or empty jsDateFormat falls back to
        /// DateUtilities.CurrentDateTimePattern.UIDatePattern. The cartridge lot, data log and
        /// device grids use UIDateTimePattern instead.
        /// </summary>
        public static UIControlDO CreateDefaultControlDO(string jsDateFormat = null)
        {
            //Get the JSDateTimeFormat
            jsDateFormat = string.IsNullOrEmpty(jsDateFormat) ? DateUtilities.CurrentDateTimePattern.UIDatePattern : jsDateFormat;

            // The worked case is a call with "Y-m-d". It yields a dateFormatoption with srcformat
            // set to the UI date pattern and newformat "Y-m-d", and every date column's datefmt is
            // "Y-m-d".
            UIControlDO result = new UIControlDO();

            result.Title = "CompetencyTrackerControlDO";
            result.gridControlDO = new GridControlDO();
            // Fourteen names in the order ColumnList below also follows.
            result.gridControlDO.colnames = new string[]{
                "OperatorID",
                "OperatorName",
                "HomeDepartment",
                "CompetencyProfile",
                "CompetencyComplete",
                "WindowStartDate",
                "WindowEndDate",
                "CertificationExpirationDate",
                "DeviceModel",
                "CertificationPhase" ,
                "OriginalCertifiedDate",
                "LastCertifiedDate",
                "LastCertifiedBy",
                "ProfileSource"};

            //Current DateTimePattern
            GridControlDO.ColumnDO.Formatoption dateFormatoption = new GridControlDO.ColumnDO.Formatoption() { srcformat = DateUtilities.CurrentDateTimePattern.UIDatePattern, newformat = jsDateFormat };
            // Every flag is false. The trailing comments name the column each position belongs to.
            result.gridControlDO.isimagelist = new bool[]{
                false, //"OperatorID",
                false, //"OperatorName",
                false, //"HomeDepartment",
                false, //"CompetencyProfile",
                false, //"CompetencyComplete",
                false, //"WindowStartDate",
                false, //"WindowEndDate",
                false, //"CertificationExpirationDate",
                false, //"DeviceModel",
                false, //"CertificationPhase"
                false, //"OriginalCertifiedDate",
                false, //"LastCertifiedDate",
                false  //"LastCertifiedBy",
            };

            // The names of the date columns end in "Str", for example WindowStartDateStr. The last
            // entry has name "OCM_ProfileSource" but index "ProfileSource", so name and index are
            // separate strings. The first eight columns are visible and the last six start hidden.
            // HomeDepartment sets no sortable value and keeps the ColumnDO default.
            // CompetencyProfile sorts with sorttype "integer".
            result.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]{
                new GridControlDO.ColumnDO(){name = "OperatorID", index="OperatorID", width="60px", sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "OperatorName", index="OperatorName", width="80px", sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "HomeDepartment", index="HomeDepartment", width="100px", hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "CompetencyProfile", index="CompetencyProfile", width="120px", sorttype="integer",sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "CompetencyComplete", index="CompetencyComplete", width="60px", sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "WindowStartDateStr", index="WindowStartDateStr", sorttype="date", formatoptions = dateFormatoption, formatter="date", datefmt = jsDateFormat, width="80px", sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "WindowEndDateStr", index="WindowEndDateStr",  sorttype="date", formatoptions = dateFormatoption, formatter="date", datefmt = jsDateFormat, width="80px", sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "ExpirationDateStr", index="ExpirationDateStr", sorttype="date", formatoptions = dateFormatoption, formatter="date", datefmt = jsDateFormat, width="80px", sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "DeviceModel", index="DeviceModel", width="60px", sortable = true, hidden = true, resizable = true},
                new GridControlDO.ColumnDO(){name = "CertificationPhase", index="CertificationPhase", width="60px", sortable = true, hidden = true, resizable = true},
                new GridControlDO.ColumnDO(){name = "OriginalCertifiedDateStr", index="OriginalCertifiedDateStr", sorttype="date", formatoptions = dateFormatoption, formatter="date", datefmt = jsDateFormat, sortable=true, width = "120px", hidden = true, resizable = true},
                new GridControlDO.ColumnDO(){name = "LastCertifiedDateStr", index="LastCertifiedDateStr", sorttype="date", formatoptions = dateFormatoption, formatter="date", datefmt = jsDateFormat, sortable=true, width = "120px", hidden = true, resizable = true},
                new GridControlDO.ColumnDO(){name = "LastCertifiedBy", index="LastCertifiedBy", width="60px", sortable = true, hidden = true, resizable = true},
                new GridControlDO.ColumnDO(){name = "OCM_ProfileSource", index="ProfileSource", width="100px", sortable = true, hidden = true, resizable = true}
            };
            return result;
        }
    }
}
