/*
 * Builds a new grid configuration titled "ProfileAssignmentControlConfig" with four columns:
 * DeviceName, SerialNumber, Location and AssignedProfile. Each column is sortable, resizable and
 * visible. DeviceName and SerialNumber are 60px wide and the other two are 100px. No column here
 * carries a date format.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TemplateService
{
    public class ProfileAssignmentColControlDef
    {
        /// <summary>
        /// Static factory; each call builds new objects that share nothing with earlier results.
        /// </summary>
        public static UIControlDO CreateDefaultControlDO(string jsDateTimeFormat = null)
        {
            // Null or empty input becomes DateUtilities' current UI date-time pattern; any other
            // string is kept unchanged.
            jsDateTimeFormat = string.IsNullOrEmpty(jsDateTimeFormat) ? DateUtilities.CurrentDateTimePattern.UIDateTimePattern : jsDateTimeFormat;
            UIControlDO uiControlDO = new UIControlDO();
            uiControlDO.Title = "ProfileAssignmentControlConfig";

            uiControlDO.gridControlDO = new GridControlDO();

            uiControlDO.gridControlDO.colnames = new string[] { "DeviceName", "SerialNumber", "Location", "AssignedProfile" };
            GridControlDO.ColumnDO.Formatoption Formatoption = new GridControlDO.ColumnDO.Formatoption
            {
                srcformat = DateUtilities.CurrentDateTimePattern.UIDateTimePattern,
                newformat = jsDateTimeFormat
            };
            // Five flags, each false.
            uiControlDO.gridControlDO.isimagelist = new bool[] { false, false, false, false, false };  

            // Each width is an int with "px" appended, so 60 becomes "60px" and 100 becomes
            // "100px".
            uiControlDO.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]{
                 new GridControlDO.ColumnDO()
                {
                     name="DeviceName",
                     index="DeviceName",
                     width=60.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="SerialNumber",
                     index="SerialNumber",
                     width=60.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="Location",
                     index="Location",
                     width=100.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="AssignedProfile",
                     index="AssignedProfile",
                     width=100.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                }  
            };
            // The caller receives the only reference to this object.
            return uiControlDO;
        }
    }
}
