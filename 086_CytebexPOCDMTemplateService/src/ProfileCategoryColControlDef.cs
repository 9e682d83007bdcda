/*
 * Builds a new grid configuration for profile categories, titled "ProfileCategoryControlConfig",
 * with seven captions, seven false image flags and seven column definitions. An optional date-time
 * pattern, defaulted from DateUtilities when null or empty, shapes only the LastUpdateTime column.
 * That column is the only one with a sorttype, formatter, format options and datefmt. The
 * remaining columns are plain sortable, resizable, visible entries.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TemplateService
{
    public class ProfileCategoryColControlDef
    {
        /// <summary>
        /// Static factory; every call builds the whole structure anew.
        /// </summary>
        public static UIControlDO CreateDefaultControlDO(string jsDateTimeFormat = null)
        {
            // string.IsNullOrEmpty treats null and "" alike, so both fall back to the current UI
            // date-time pattern.
            jsDateTimeFormat = string.IsNullOrEmpty(jsDateTimeFormat) ? DateUtilities.CurrentDateTimePattern.UIDateTimePattern : jsDateTimeFormat;
            UIControlDO uiControlDO = new UIControlDO();
            uiControlDO.Title = "ProfileCategoryControlConfig";

            uiControlDO.gridControlDO = new GridControlDO();

            // These captions are not derived from the column names below, so renaming a column
            // means editing both arrays.
            uiControlDO.gridControlDO.colnames = new string[] { 
                "CategoryName", "CategoryType", 
                "LastUpdatedBy", "LastUpdateTime",
                "Assigned", "Version", "IsFactoryDefault"
            };
            // srcformat is always the current UI date-time pattern and newformat is the resolved
            // argument; they match whenever no argument is given.
            GridControlDO.ColumnDO.Formatoption Formatoption = new GridControlDO.ColumnDO.Formatoption
            {
                srcformat = DateUtilities.CurrentDateTimePattern.UIDateTimePattern,
                newformat = jsDateTimeFormat
            };
            // Seven flags, each false.
            uiControlDO.gridControlDO.isimagelist = new bool[] { false, false, false, false, false, false,false };

            // Widths: CategoryName 150px, CategoryType and LastUpdateTime 100px, LastUpdatedBy and
            // IsFactoryDefault 80px, and Assigned and Version 40px. LastUpdateTime's sorttype and
            // formatter are both "datetime", taken from the enum member name.
            uiControlDO.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]{
                 new GridControlDO.ColumnDO()
                {
                     name="CategoryName",
                     index="CategoryName",
                     width=150.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="CategoryType",
                     index="CategoryType",
                     width=100.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="LastUpdatedBy",
                     index="LastUpdatedBy",
                     width=80.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="LastUpdateTime",
                     index="LastUpdateTime",
                     sorttype=GridControlDO.ColumnType.datetime.ToString(),
                     formatoptions=Formatoption,
                     formatter=GridControlDO.ColumnType.datetime.ToString(),
                     sortable=true,
                     width=100.ToString()+"px",
                     hidden=false,
                     resizable=true,
                     datefmt=jsDateTimeFormat
                },
                new GridControlDO.ColumnDO()
                {
                     name="Assigned",
                     index="Assigned",
                     width=40.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="Version",
                     index="Version",
                     width=40.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                }, new GridControlDO.ColumnDO()
                {
                     name="IsFactoryDefault",
                     index="IsFactoryDefault",
                     width=80.ToString()+"px",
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
