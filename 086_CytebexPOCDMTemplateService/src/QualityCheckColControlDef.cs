/*
 * Builds the grid layout for the quality check table: a UIControlDO with a fixed title and a
 * GridControlDO holding twelve column names, twelve image flags and twelve column definitions. The
 * optional date format defaults to the current UI date-time pattern and is applied only to
 * TestTime. Two columns, Operator and CartridgeLot, are created hidden; the rest are visible. Each
 * call creates a new object graph.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>The quality check column control definition</summary>
    public class QualityCheckColControlDef
    {
        /// <summary>Create the default control do</summary>
        /// <param name="jsDateTimeFormat">The date time format</param>
        /// <returns>The control do</returns>
        public static UIControlDO CreateDefaultControlDO(string jsDateTimeFormat = null)
        {
            // When the argument is null or empty, the current UI date-time pattern is used, so
            // TestTime always receives a format from one of these two sources.
            jsDateTimeFormat = string.IsNullOrEmpty(jsDateTimeFormat) ? DateUtilities.CurrentDateTimePattern.UIDateTimePattern : jsDateTimeFormat;
            UIControlDO UIControl = new UIControlDO();
            UIControl.Title = "QualityCheckControlDO";
            UIControl.gridControlDO = new GridControlDO();
            // Twelve names, matched by position to the twelve ColumnDO entries below and to the
            // twelve-element isimagelist.
            UIControl.gridControlDO.colnames = new string[] {
                 "QualityCode",
                 "TestTime",
                 "SerialNo",
                 "DeviceModel",
                 "OperatorName",
                 "OperatorID",
                 "TestType",
                 "PatientID",
                 "Location",
                 "CartridgeLot",
                 "Cartridge",
                 "Label"
            };
            // Every flag is false in a new bool array; the length 12 must track the column count.
            UIControl.gridControlDO.isimagelist = new bool[12];

            // srcformat is fixed to the UI pattern and newformat takes the resolved argument, so
            // passing a format F leaves srcformat unchanged and sets newformat and datefmt to F.
            var formatoption = new GridControlDO.ColumnDO.Formatoption() { srcformat = DateUtilities.CurrentDateTimePattern.UIDateTimePattern, newformat = jsDateTimeFormat };
            UIControl.gridControlDO.ColumnList =
                        new GridControlDO.ColumnDO[]{
                        new GridControlDO.ColumnDO(){
							// QualityCode is the narrowest column at 60px; every column in this
							// list sets sortable and resizable to true.
							name ="QualityCode",
							index="QualityCode",
							width="60px",
							sortable=true,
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
							name ="SerialNo",
							index="SerialNo",
							width="100px",
							sortable=true,
							hidden=false,
							resizable=true
						},
						new GridControlDO.ColumnDO(){
							name ="DeviceModel",
							index="DeviceModel",
							width="100px",
							sortable=true,
							hidden=false,
							resizable=true
						},
						new GridControlDO.ColumnDO(){
							name ="Operator",
							index="Operator",
							width="80px",
							sortable=true,
							hidden=true,
							resizable=true
						},
						new GridControlDO.ColumnDO(){
							name ="OperatorID",
							index="OperatorID",
							width="80px",
							sortable=true,
							hidden=false,
							resizable=true
						},
						new GridControlDO.ColumnDO(){
							name ="TestType",
							index="TestType",
							width="90px",
							sortable=true,
							hidden=false,
							resizable=true
						},
						new GridControlDO.ColumnDO(){
							name ="PatientID",
							index="PatientID",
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
							name ="CartridgeLot",
							index="CartridgeLot",
							width="100px",
							sortable=true,
							hidden=true,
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
							name ="Label",
							index="Label",
							width="120px",
							sortable=true,
							hidden=false,
							resizable=true
						}
                        };
            // Returns the populated control to the caller.
            return UIControl;
        }
    }
}
