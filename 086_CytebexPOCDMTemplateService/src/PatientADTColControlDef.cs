/*
 * Builds a new grid configuration for patient admissions, titled "PatientControlDO", with ten
 * captions, nine false image flags and ten column definitions. Both patterns come from
 * DateUtilities' current UI settings: BirthDate uses the date pattern, while AdmissionDate and
 * UpdateTime use the date-time pattern. Each Formatoption built here holds the same pattern on its
 * source and target sides. The two date-time columns share a single Formatoption instance. All
 * other columns are plain sortable, resizable, visible entries.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TemplateService
{
    public class PatientADTColControlDef
    {
        /// <summary>
        /// Each call builds every object anew, including both Formatoption instances, so changes to
        /// one returned configuration never reach another.
        /// </summary>
        public static UIControlDO CreateDefaultControlDO(string jsDTTFmt = null)
        {
            // The date-only pattern sets BirthDate's format options and its datefmt.
            var jsDatePattern = DateUtilities.CurrentDateTimePattern.UIDatePattern;
            // The date-time pattern sets the format options and datefmt of both AdmissionDate and
            // UpdateTime.
            var jsDateTimeFromat = DateUtilities.CurrentDateTimePattern.UIDateTimePattern;
            UIControlDO uiControlDO = new UIControlDO();
            uiControlDO.Title = "PatientControlDO";

            uiControlDO.gridControlDO = new GridControlDO();

            uiControlDO.gridControlDO.colnames = new string[] { 
                "PatientID", "FirstName", "MiddleName", "LastName", 
                "Gender", "AdmissionTime", "BirthDate",
                "FacilityLocationName", "Department", "UpdateTime"
            };
            // Nine flags, each false.
            uiControlDO.gridControlDO.isimagelist = new bool[] { false, false, false, false, false, false, false, false,false };
            // srcformat and newformat are the same value; if the UI date pattern were
            // "MM/dd/yyyy", both would read "MM/dd/yyyy".
            var birthDayFormatOptions = new GridControlDO.ColumnDO.Formatoption {srcformat = jsDatePattern, newformat = jsDatePattern};
            // This one object is assigned to both AdmissionDate and UpdateTime, so setting a
            // property on it through either column changes it for the other. Give each column its
            // own instance if their formats must differ.
            var dataTimeformatOptions = new GridControlDO.ColumnDO.Formatoption { srcformat = jsDateTimeFromat, newformat = jsDateTimeFromat };
            // Gender is 50px wide, AdmissionDate and BirthDate are 120px, and the rest are 100px.
            // Each date column gets sorttype and formatter from the same enum member name, "date"
            // or "datetime", so the two strings always match.
            uiControlDO.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]{
                 new GridControlDO.ColumnDO()
                {
                     name="PatientID",
                     index="PatientID",
                     width=100.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="FirstName",
                     index="FirstName",
                     width=100.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="MiddleName",
                     index="MiddleName",
                     width=100.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="LastName",
                     index="LastName",
                     width=100.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="Gender",
                     index="Gender",
                     width=50.ToString()+"px",
                     sortable=true,
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="AdmissionDate",
                     index="AdmissionDate",
                     sorttype=GridControlDO.ColumnType.datetime.ToString(),
                     formatoptions = dataTimeformatOptions,
                     formatter = GridControlDO.ColumnType.datetime.ToString(),
                     datefmt = jsDateTimeFromat,
                     sortable=true,
                     width=120.ToString()+"px",
                     hidden=false,
                     resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                    name="BirthDate",
                    index="BirthDate",
                    width=120.ToString()+"px",
                     sorttype=GridControlDO.ColumnType.date.ToString(),
                    formatoptions = birthDayFormatOptions,
                    formatter = GridControlDO.ColumnType.date.ToString(),
                    datefmt = jsDatePattern,
                    sortable=true,
                    hidden=false,
                    resizable=true
                },
                  new GridControlDO.ColumnDO()
                {
                    name="FacilityLocationName",
                    index="FacilityLocationName",
                    width=100.ToString()+"px",
                    sortable=true,
                    hidden=false,
                    resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                    name="Department",
                    index="Department",
                    width=100.ToString()+"px",
                    sortable=true,
                    hidden=false,
                    resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                     name="UpdateTime",
                     index="UpdateTime",
                     width=100.ToString()+"px",
                     sortable=true,
                     sorttype=GridControlDO.ColumnType.datetime.ToString(),
                     datefmt = jsDateTimeFromat,
                     formatoptions = dataTimeformatOptions,
                     formatter = GridControlDO.ColumnType.datetime.ToString(),
                     hidden=false,
                     resizable=true
                }
            };
            // The caller receives the only reference to this new object.
            return uiControlDO;
        }
    }
}
