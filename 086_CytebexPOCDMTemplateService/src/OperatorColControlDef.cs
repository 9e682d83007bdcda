/*
 * Builds a new grid configuration for operators, taking no parameters: a UIControlDO holding eight
 * column captions, ten false image flags and eight column definitions. There is no date handling,
 * so the only import needed is the Framework namespace. Most columns set sorttype to "text",
 * either through GridControlDO.ColumnType.text.ToString() or through the literal "text"; both
 * yield the same string, since an enum's ToString returns the member name. Alert and Label leave
 * sorttype unset.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Holds only a static factory and keeps no state between calls.
    /// </summary>
    public class OperatorColControlDef
    {
         /// <summary>
        /// Default Configuration 
        /// </summary>
        public static UIControlDO CreateDefaultControlDO()
        {
            // Every call makes new objects, so callers may edit the returned configuration without
            // affecting later calls.
            UIControlDO uiControlDO = new UIControlDO();
            uiControlDO.Title = "Test2";

            uiControlDO.gridControlDO = new GridControlDO();

            // Captions are kept apart from the name and index values in ColumnList and nothing
            // links them, so renaming or reordering a column has to be done in both places by
            // hand.
            uiControlDO.gridControlDO.colnames = new string[] { "CertificateAlert", "FirstName", "LastName", "OperatorID", "HomeLocation", "Email", "OperatorStatus", "Label" };
            // Ten flags, each false.
            uiControlDO.gridControlDO.isimagelist = new bool[] { false, false, false, false, false, false, false, false, false, false };

            // OperatorID and Status are 80px wide, Label is 120px and the rest are 100px; each
            // width is an int with "px" appended. All eight columns are sortable, resizable and
            // visible.
            uiControlDO.gridControlDO.ColumnList = new GridControlDO.ColumnDO[] {
                 new GridControlDO.ColumnDO()
                               {
                                   // No sorttype is set here, so this column keeps whatever
                                   // default ColumnDO gives that field.
                                   name="Alert",
                                   index="Alert",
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
                                   sorttype=GridControlDO.ColumnType.text.ToString(),
                                   hidden=false,
                                   resizable=true
                               },
                               new GridControlDO.ColumnDO()
                               {
                                   name="LastName",
                                   index="LastName",
                                   width=100.ToString()+"px",
                                   sortable=true,
                                   sorttype = GridControlDO.ColumnType.text.ToString(),
                                   hidden=false,
                                   resizable=true
                               },
                           new GridControlDO.ColumnDO()
                               {
                                   name="OperatorID",
                                   index="OperatorID",
                                   width=80.ToString()+"px",
                                   sortable=true,
                                   sorttype = GridControlDO.ColumnType.text.ToString(),
                                   hidden=false,
                                   resizable=true
                               },
                           new GridControlDO.ColumnDO()
                               {
                                   name="Location",
                                   index="Location",
                                   width=100.ToString()+"px",
                                   sortable=true,
                                   sorttype=GridControlDO.ColumnType.text.ToString(),
                                   hidden=false,
                                   resizable=true
                               },
                           new GridControlDO.ColumnDO()
                               {
                                   name="Email",
                                   index="Email",
                                   width=100.ToString()+"px",
                                   sortable=true,
                                   sorttype=GridControlDO.ColumnType.text.ToString(),
                                   hidden=false,
                                   resizable=true
                               },
                               new GridControlDO.ColumnDO()
                               {
                                   name="Status",
                                   index="Status",
                                   width=80.ToString()+"px",
                                   sortable=true,
                                   sorttype="text",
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
            // The caller receives the only reference to the new object.
            return uiControlDO;
        }
    }
}
