/*
 * Row model for alert lists: a Key and a Value plus presentation hints. A new instance starts with
 * ControlType set to ControlType_str's current value and with empty image and CSS strings, while
 * Key and Value start null.
 */
using System;
using System.Web;

namespace Cytebex.POC.DM.UserControlService
{
    public class KeyValueInfoDTO
    {
        /// <summary>
        /// These are mutable statics; reassigning ControlType_str changes the default for instances
        /// created afterwards.
        /// </summary>
        public static String ControlType_str = "STR";
        public static String ControlType_textInput = "TEXTINPUT";
        public static String ControlType_boldStr = "BoldStr";
        public static String ControlType_redStr = "red";

        private String _ControlType = ControlType_str;

        private string _AlertImage = "";
        private string _AlertCss = "";
        public string Key { get; set; }
        public string Value { get; set; }

        public String ControlType
        {
            get { return _ControlType; }
            set { _ControlType = value; }
        }
        public string AlertImage
        {
            get { return _AlertImage; }
            set { _AlertImage = value; }
        }
        public string AlertCss
        {
            get { return _AlertCss; }
            set { _AlertCss = value; }
        }
    }
}
