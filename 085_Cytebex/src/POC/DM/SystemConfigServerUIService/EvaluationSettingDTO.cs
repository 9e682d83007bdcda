using System;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    /// <summary>
    /// Evaluation Setting Data transfer object used by the client side web control.
    /// </summary>
    public class EvaluationSettingDTO : TreeGridBaseDTO
    {
        /// <summary>
        /// Device Model column parameter.
        /// </summary>
        public string DeviceModel { get; set; }
        /// <summary>
        /// Cartridge Type column parameter.
        /// </summary>
        public string CartridgeType { get; set; }
        /// <summary>
        /// Repeat Hold Time column parameter.
        /// </summary>
        public string RepeatHoldTime { get; set; }
        /// <summary>
        /// Action column parameter.
        /// </summary>
        public string Action { get; set; }
        /// <summary>
        /// Name of objectt column parameter. Returns the name of the property we will 
        /// be using to identify the level this node is in.
        /// </summary>
        public string ObjectName { get; set; }
        /// <summary>
        /// Column name
        /// </summary>
        public string ColName { get; set; }
        /// <summary>
        /// Row ID (unique increment value used by the grid, used to sort the view correctly).
        /// </summary>
        public string RowID { get; set; }

        /// <summary>
        /// Gets the min value (2)
        /// </summary>
        public int MinValue { get { return _RepeatMinValue; } set { _RepeatMinValue = value; } }

        /// <summary>
        /// Gets the max value (600)
        /// </summary>
        public int MaxValue { get { return _RepeatMaxValue; } set { _RepeatMaxValue = value; } }
        /// <summary>
        /// Both bounds are only defaults: the public setters let a caller replace them per
        /// instance, so a DTO may carry limits other than 2 and 600.
        /// </summary>
        private int _RepeatMinValue = 2;
        private int _RepeatMaxValue = 600;
    }
}
