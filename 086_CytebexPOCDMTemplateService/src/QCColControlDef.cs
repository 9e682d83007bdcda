/*
 * Builds the grid layout for the QC test result table: a UIControlDO with a fixed title whose
 * GridControlDO carries thirteen column names, thirteen image flags and thirteen column
 * definitions. The optional date format falls back to the current UI date-time pattern and drives
 * only the TestTime column, which is the one date-time column. The Operator column is built
 * hidden, while OperatorID stays visible. ResultStatus and ControlLevel do not set sortable and
 * keep whatever value ColumnDO starts with. Every call returns newly built objects.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>The QC column control definition</summary>
    public class QCColControlDef
    {
        /// <summary>Create the default control do</summary>
        /// <param name="jsDateTimeFormat">The date time format</param>
        /// <returns>The control do</returns>
        public static UIControlDO CreateDefaultControlDO(string jsDateTimeFormat = null)
        {
            // Null and empty input are treated the same, so callers can pass either one to get the
            // current UI date-time pattern.
            jsDateTimeFormat = string.IsNullOrEmpty(jsDateTimeFormat) ? DateUtilities.CurrentDateTimePattern.UIDateTimePattern : jsDateTimeFormat;
            UIControlDO UIControl = new UIControlDO();
            // The title is a fixed string, so every table built by this method carries the same
            // title.
            UIControl.Title = "QCTestResultControlDO";
            UIControl.gridControlDO = new GridControlDO();
            // Thirteen names in display order; the ColumnList below also has thirteen entries, and
            // isimagelist is sized to that count.
            UIControl.gridControlDO.colnames = new string[] {
                 "ResultStatus" ,
                 "TestTime" ,
                 "DeviceModel" ,
                 "SerialNo" ,
                 "Location" ,
                 "OperatorName" ,
                 "OperatorID" ,
                 "ControlType" ,
                 "ControlLevel" ,
                 "Cartridge" ,
                 "LISStatus",
                 "Excluded" ,

                 "Label"       
            };
            // All thirteen flags start false because a new bool array is zero-filled; resize this
            // array whenever a column is added or removed, or it falls out of step with colnames.
            UIControl.gridControlDO.isimagelist = new bool[13];
            // One format object is shared by the TestTime column only: srcformat is the UI pattern
            // and newformat is the resolved format. For example, with no argument both are the
            // same UI pattern, so the stored and shown formats agree.
            var formatoption = new GridControlDO.ColumnDO.Formatoption() { srcformat = DateUtilities.CurrentDateTimePattern.UIDateTimePattern, newformat = jsDateTimeFormat };
            // Column order matches colnames: status, time, device, location and operator details,
            // control details, cartridge, LIS status, exclusion and label.
            UIControl.gridControlDO.ColumnList =
                        new GridControlDO.ColumnDO[]{
                                new GridControlDO.ColumnDO(){
                                    // Unlike most columns in this list, ResultStatus sets no
                                    // sortable value, so its sort behaviour comes from the
                                    // ColumnDO default; ControlLevel is built the same way.
                                    name ="ResultStatus",
                                    index="ResultStatus",
                                    width="100px",                                    
                                    hidden=false,
                                    resizable=true
                                },
                                new GridControlDO.ColumnDO(){
                                    name ="TestTime",
                                    index="TestTime",
                                    sorttype = "datetime",
                                    formatoptions = formatoption,
                                    formatter = "datetime",
                                    sortable=true,
                                    width="130px",
                                    hidden=false,
                                    resizable=true,
                                    datefmt = jsDateTimeFormat
                                },
                                new GridControlDO.ColumnDO(){
                                    name ="DeviceModel",
                                    index="DeviceModel",
                                    width="150px",
                                    sortable=true,
                                    hidden=false,
                                    resizable=true
                                },
                                new GridControlDO.ColumnDO(){
                                    name ="SerialNo",
                                    index="SerialNo",
                                    width="90px",
                                    sortable=true,
                                    hidden=false,
                                    resizable=true
                                },
                                new GridControlDO.ColumnDO(){
                                    name ="Location",
                                    index="Location",
                                    width="90px",
                                    sortable=true,
                                    hidden=false,
                                    resizable=true
                                },
                                new GridControlDO.ColumnDO(){
                                    name ="Operator",
                                    index="Operator",
                                    width="100px",
                                    sortable=true,
                                    hidden=true,
                                    resizable=true
                                },
                                new GridControlDO.ColumnDO(){
                                    name ="OperatorID",
                                    index="OperatorID",
                                    width="100px",
                                    sortable=true,
                                    hidden=false,
                                    resizable=true
                                },
                                new GridControlDO.ColumnDO(){
                                    name ="ControlType",
                                    index="ControlType",
                                    width="90px",
                                    sortable=true,
                                    hidden=false,
                                    resizable=true
                                },
                                new GridControlDO.ColumnDO(){
                                    name ="ControlLevel",
                                    index="ControlLevel",
                                    width="110px",                                    
                                    hidden=false,
                                    resizable=true
                                },                                
                                
                                new GridControlDO.ColumnDO(){
                                    name ="Cartridge",
                                    index="Cartridge",
                                    width="100px",
                                    sortable=true,
                                    hidden=false,
                                    resizable=true
                                },
                                new GridControlDO.ColumnDO(){
                                    name ="LISStatus",
                                    index="LISStatus",
                                    width="80px",
                                    sortable=true,
                                    hidden=false,
                                    resizable=true
                                },
                                new GridControlDO.ColumnDO(){
                                    name ="Excluded",
                                    index="Excluded",
                                    width="60px",
                                    sortable=true,
                                    hidden=false,
                                    resizable=true
                                },
                                new GridControlDO.ColumnDO(){
                                    name ="Label",
                                    index="Label",
                                    width="120px",
                                    sortable=true,
                                    hidden=false,
                                    resizable=true
                                }
                        };
            // Returns the assembled control; the array and column objects are not shared with any
            // other call.
            return UIControl;

        }
    }
}
