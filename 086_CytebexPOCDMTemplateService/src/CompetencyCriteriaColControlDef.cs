/*
 * Builds the default grid definition for a competency criteria list. It returns a new UIControlDO
 * whose GridControlDO holds seven column names, seven image flags and seven column settings in the
 * same order.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System;

namespace Cytebex.POC.DM.TemplateService
{
    public class CompetencyCriteriaColControlDef
    {
        /// <summary>
        /// A null or empty jsDateFormat becomes "d/m/Y", so a caller can omit the argument.
        /// </summary>
        public static UIControlDO CreateDefaultControlDO(string jsDateFormat = null)
        {
            //Get the JSDateTimeFormat
            jsDateFormat = string.IsNullOrEmpty(jsDateFormat) ? "d/m/Y" : jsDateFormat;
            // Appends " h:i A" to the date pattern. The default gives "d/m/Y h:i A", and "m-d-Y"
            // gives "m-d-Y h:i A".
            string jsDateTimeFormat = string.Format("{0} {1}", jsDateFormat, "h:i A");

            UIControlDO result = new UIControlDO();

            // The title is the literal "CompetencyCriteriaControlDO", a name string rather than
            // display text.
            result.Title = "CompetencyCriteriaControlDO";
            result.gridControlDO = new GridControlDO();
            result.gridControlDO.colnames = new string[]{
                "Name",
                "Version",
                "ID",
                "DeviceModel",
                "Category",
                "SubCategory",
                "Updater"
            };

            // One false flag per name above, in the same order.
            result.gridControlDO.isimagelist = new bool[]{
                false,
                false,
                false,
                false,
                false,
                false,
                false,
            };

            // ID is hidden and sets no sortable value, so it keeps whatever ColumnDO gives by
            // default. DeviceModel sorts with sorttype "integer". The other columns leave sorttype
            // unset and are sortable.
            result.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]{
                new GridControlDO.ColumnDO(){name = "Name", index="Name", width="80px", sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "Version", index="Version", width="60px", sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "ID", index="ID", width="60px", hidden = true, resizable = true},
                new GridControlDO.ColumnDO(){name = "DeviceModel", index="DeviceModel", width="60px", sorttype="integer",sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "Category", index="Category", width="100px", sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "SubCategory", index="SubCategory", width="120px", sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "Updater", index="Updater", width="100px", sortable = true, hidden = false, resizable = true}
            };

            return result;
        }
    }
}
