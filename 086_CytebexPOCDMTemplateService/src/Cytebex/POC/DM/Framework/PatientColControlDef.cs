/*
 * Builds a fresh grid configuration for a patient list: a UIControlDO titled "PatientControlDO"
 * that holds a GridControlDO with column captions, per-column image flags and nine column
 * definitions. The only input is an optional date pattern. When that pattern is null or empty, the
 * current UI date pattern from DateUtilities is used instead. The resolved pattern sets the
 * BirthDate column's datefmt and the target side of its format options, while the source side
 * always stays the current UI pattern. Nothing is cached or kept in static state, so every call
 * returns objects the caller can change freely.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.Framework
{
    public class PatientColControlDef
    {
        /// <summary>
        /// Static, so it is called on the class itself; apart from the optional pattern, its result
        /// comes only from literals and DateUtilities.
        /// </summary>
        public static UIControlDO CreateDefaultControlDO(string jsDateFormat = null)
        {
            // string.IsNullOrEmpty treats null and "" alike, so both fall back to
            // DateUtilities.CurrentDateTimePattern.UIDatePattern; any other string, even one made
            // of spaces, is kept exactly as passed.
            jsDateFormat = string.IsNullOrEmpty(jsDateFormat) ? DateUtilities.CurrentDateTimePattern.UIDatePattern : jsDateFormat;
            UIControlDO uiControlDO = new UIControlDO();
            uiControlDO.Title = "PatientControlDO";

            uiControlDO.gridControlDO = new GridControlDO();

            // These captions are a separate array from the name and index values set in
            // ColumnList; nothing here ties the two together, so a change to a column has to be
            // repeated by hand in both places.
            uiControlDO.gridControlDO.colnames = new string[] { 
                "FirstName", "MiddleName", "LastName", "MedicalRecordNo",
                "Gender", "BirthDate", "HomePhone", 
                "CellPhone", "WorkPhone"
            };
            // srcformat is fixed to the current UI date pattern, and newformat follows the
            // resolved argument. With no argument both hold the same pattern. If "dd/MM/yyyy" is
            // passed, srcformat stays the UI pattern while newformat and the BirthDate datefmt
            // become "dd/MM/yyyy".
            GridControlDO.ColumnDO.Formatoption Formatoption = new GridControlDO.ColumnDO.Formatoption
            {
                srcformat = DateUtilities.CurrentDateTimePattern.UIDatePattern,
                newformat = jsDateFormat
            };
            // Nine flags, all false.
            uiControlDO.gridControlDO.isimagelist = new bool[] { false, false, false, false, false, false, false, false,false };
            
            // Each width is an int turned into a string with "px" appended, so 100 becomes "100px"
            // and 50 becomes "50px". All nine columns are sortable, resizable and visible, and
            // BirthDate alone gets a sorttype, formatter, format options and datefmt, each taken
            // from the enum member name "date" or from the resolved pattern.
            uiControlDO.gridControlDO.ColumnList = new GridControlDO.ColumnDO[]{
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
                     name="MRN",
                     index="MRN",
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
                    name="BirthDate",
                    index="BirthDate",
                    width=120.ToString()+"px",
                    sortable=true,
                    sorttype=GridControlDO.ColumnType.date.ToString(),
                    formatoptions=Formatoption,
                    formatter=GridControlDO.ColumnType.date.ToString(),
                    datefmt=jsDateFormat,
                    hidden=false,
                    resizable=true
                },
                  new GridControlDO.ColumnDO()
                {
                    name="HomePhone",
                    index="HomePhone",
                    width=100.ToString()+"px",
                    sortable=true,
                    hidden=false,
                    resizable=true
                },
                  new GridControlDO.ColumnDO()
                {
                    name="CellPhone",
                    index="CellPhone",
                    width=100.ToString()+"px",
                    sortable=true,
                    hidden=false,
                    resizable=true
                },
                new GridControlDO.ColumnDO()
                {
                    name="WorkPhone",
                    index="WorkPhone",
                    width=100.ToString()+"px",
                    sortable=true,
                    hidden=false,
                    resizable=true
                }  
            };
            // The caller receives the only reference to this newly built object.
            return uiControlDO;
        }
    }
}
