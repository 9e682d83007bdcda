/*
 * Builds the grid layout for the profile management table as a UIControlDO with a fixed title and
 * a GridControlDO. The GridControlDO holds seven column names, seven image flags and seven column
 * definitions, all in one order. The date format argument falls back to the current UI date-time
 * pattern and is used only by the LastUpdateTime column, which sorts and renders as a date-time.
 * Each call constructs new objects, so a caller can change its result without affecting what other
 * callers receive.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using System;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>The profile management column control definition</summary>
    public class ProfileMgmtColControlDef
    {
        /// <summary>Create the default control do</summary>
        /// <param name="jsDateTimeFormat">The date time format</param>
        /// <returns>The control do</returns>
        public static UIControlDO CreateDefaultControlDO(string jsDateTimeFormat = null)
        {
            // A null or empty argument is replaced with
            // DateUtilities.CurrentDateTimePattern.UIDateTimePattern, so the format set on
            // LastUpdateTime always has a value from one of these two sources.
            jsDateTimeFormat = string.IsNullOrEmpty(jsDateTimeFormat) ? DateUtilities.CurrentDateTimePattern.UIDateTimePattern : jsDateTimeFormat;
            UIControlDO UIControl = new UIControlDO();
            UIControl.Title = "ProfileMgmtControlConfig";
            UIControl.gridControlDO = new GridControlDO();
            // These seven names line up by position with the seven ColumnDO entries below and with
            // the seven flags in isimagelist, so adding, removing or reordering a column means
            // changing all three together.
            UIControl.gridControlDO.colnames = new string[] {"Name", "LastUpdatedBy", "LastUpdateTime", "Version", "Assigned", "IsFactoryDefault", "IsOrganizationDefault"};
            // A freshly allocated bool array holds only false values, so no column is flagged
            // here; its length, 7, has to keep matching the column count.
            UIControl.gridControlDO.isimagelist = new bool[7];
            // srcformat is always the UI pattern, while newformat is the resolved argument. With
            // no argument both hold the same pattern. With a caller format F, srcformat keeps the
            // UI pattern while newformat and datefmt become F.
            var formatoption=new GridControlDO.ColumnDO.Formatoption() { srcformat = DateUtilities.CurrentDateTimePattern.UIDateTimePattern, newformat = jsDateTimeFormat };
            // Every column here is visible, sortable and resizable; widths are strings that carry
            // their own px unit, and name and index are set to the same value.
            UIControl.gridControlDO.ColumnList =
                        new GridControlDO.ColumnDO[]{
                                new GridControlDO.ColumnDO(){
                                name ="Name",
                                index="Name",
                                width="150px",
                                sortable=true,
                                hidden=false,
                                resizable=true
                            },
                                new GridControlDO.ColumnDO(){
                                name ="LastUpdatedBy",
                                index="LastUpdatedBy",
                                width="80px",
                                sortable=true,
                                hidden=false,
                                resizable=true
                            },
                                new GridControlDO.ColumnDO(){
                                name ="LastUpdateTime",
                                index="LastUpdateTime",                                
                                sorttype = "datetime",
                                formatoptions = formatoption,
                                formatter = "datetime",
                                sortable=true,
                                width="100px",
                                hidden=false,
                                resizable=true,
                                datefmt = jsDateTimeFormat
                            },
                                new GridControlDO.ColumnDO(){
                                name ="Version",
                                index="Version",
                                width="40px",
                                sortable=true,
                                hidden=false,
                                resizable=true
                            },new GridControlDO.ColumnDO(){
                                name ="Assigned",
                                index="Assigned",
                                width="40px",
                                sortable=true,
                                hidden=false,
                                resizable=true
                            },
                                new GridControlDO.ColumnDO(){
                                name ="IsFactoryDefault",
                                index="IsFactoryDefault",
                                width="80px",
                                sortable=true,
                                hidden=false,
                                resizable=true
                            },new GridControlDO.ColumnDO(){
                                name ="IsOrganizationDefault",
                                index="IsOrganizationDefault",
                                width="100px",
                                sortable=true,
                                hidden=false,
                                resizable=true
                            }
                        };
            // The object is returned fully populated; this method keeps no reference to it.
            return UIControl;

        }
    }
}
