/*
 * Builds the grid layout for the RCM schedule table: a UIControlDO with a fixed title whose
 * GridControlDO has six column names, six image flags and six column definitions. Unlike the other
 * column definitions, this is an instance method with no date format parameter, and it defines no
 * date-time column. QCInterval is the only column marked editable. InitialQCLiquids and
 * PeriodicQCLiquids are built hidden.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>The RCM schedule column definition</summary>
    public class RCMScheduleColumnDef
    {
        /// <summary>Create the default control do</summary>
        /// <returns>The control do</returns>
        public UIControlDO CreateDefaultControlDO()
        {
            // No format resolution is needed because none of these columns uses a date formatter.
            UIControlDO UIControl = new UIControlDO();
            UIControl.Title = "RCMScheduleColumnDef";
            UIControl.gridControlDO = new GridControlDO();
            // Six names in display order; isimagelist and ColumnList below are both sized to six
            // entries.
            UIControl.gridControlDO.colnames = new string[] {
                "Cartridge",
                "QCInterval",
                "Notification",
                "InitialQCLiquids",
                "PeriodicQCLiquids",
                "Manufacturer"

            };
            // A new bool array holds six false values, so no column is flagged; keep its length
            // equal to the column count.
            UIControl.gridControlDO.isimagelist = new bool[6];
            // Every column here is sortable and resizable; widths are strings with a px unit.
            UIControl.gridControlDO.ColumnList =
                        new GridControlDO.ColumnDO[]{
                        new GridControlDO.ColumnDO(){
                            // The first column sets name and index to the same value, as every
                            // other column in this list does.
                            name ="CartridgeType",
                            index="CartridgeType",
                            width="120px",
                            sortable=true,
                            hidden=false,
                            resizable=true
                        },
                        new GridControlDO.ColumnDO(){
                            name ="QCInterval",
                            index="QCInterval",
                            width="80px",
                            sortable=true,
                            hidden=false,
                            resizable=true,
                            editable=true
                        },
                        new GridControlDO.ColumnDO(){
                            name ="Notification",
                            index="Notification",
                            width="90px",
                            sortable=true,
                            hidden=false,
                            resizable=true
                        },
                        new GridControlDO.ColumnDO(){
                            name ="InitialQCLiquids",
                            index="InitialQCLiquids",
                            width="90px",
                            sortable=true,
                            hidden=true,
                            resizable=true
                        },
                        new GridControlDO.ColumnDO(){
                            name ="PeriodicQCLiquids",
                            index="PeriodicQCLiquids",
                            width="130px",
                            sortable=true,
                            hidden=true,
                            resizable=true
                        },
                        new GridControlDO.ColumnDO(){
                            name ="Manufacturer",
                            index="Manufacturer",
                            width="100px",
                            sortable=true,
                            hidden=false,
                            resizable=true
                        }
                        };
            // Returns the assembled control; each call produces a separate instance.
            return UIControl;
        }
    }
}
