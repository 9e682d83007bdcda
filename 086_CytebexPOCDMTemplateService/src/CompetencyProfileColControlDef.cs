/*
 * Builds the default grid definition for a competency profile list. It returns a new UIControlDO
 * with seven column names, seven image flags and seven column settings, kept in matching order.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class CompetencyProfileColControlDef
    {
        /// <summary>
        /// A null or empty jsDateFormat becomes the literal "d/m/Y" rather than a pattern read from
        /// DateUtilities.
        /// </summary>
        public static UIControlDO CreateDefaultControlDO(string jsDateFormat = null)
        {
            //Get the JSDateTimeFormat
            jsDateFormat = string.IsNullOrEmpty(jsDateFormat) ? "d/m/Y" : jsDateFormat;
            // Appends the time part to the date pattern. With the default this gives "d/m/Y h:i
            // A", and with "Y-m-d" it gives "Y-m-d h:i A".
            string jsDateTimeFormat = string.Format("{0} {1}", jsDateFormat, "h:i A");

            UIControlDO result = new UIControlDO();

            result.Title = "CompetencyProfileControlDO";
            result.gridControlDO = new GridControlDO();
            // ColumnList below uses this same order. All seven of its entries are visible,
            // sortable and resizable.
            result.gridControlDO.colnames = new string[]{
                "Name",
                "Version",
                "DeviceModel",
                "CertificationPhase",
                "CertificationInterval",
                "OrganizationDefault",
                "CertificationMethod"
            };

            // One false flag per column. The ColumnList that follows gives DeviceModel sorttype
            // "integer" and CertificationInterval sorttype "int". The rest keep the default sort
            // type.
            result.gridControlDO.isimagelist = new bool[]{
                false,
                false,
                false,
                false,
                false,
                false,
                false,
            };

            //CompetencyProfile
            result.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]{
                new GridControlDO.ColumnDO(){name = "Name", index="Name", width="100px", sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "Version", index="Version", width="60px", sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "DeviceModel", index="DeviceModel", width="60px", sorttype="integer",sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "CertificationPhase", index="CertificationPhase", width="80px",sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "CertificationInterval", index="CertificationInterval", width="120px", sortable = true, sorttype="int", hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "OrganizationDefault", index="OrganizationDefault", width="120px", sortable = true, hidden = false, resizable = true},
                new GridControlDO.ColumnDO(){name = "CertificationMethod", index="CertificationMethod", width="100px", sortable = true, hidden = false, resizable = true}
            };

            return result;
        }
    }
}
