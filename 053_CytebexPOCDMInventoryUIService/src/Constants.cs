/*
 * Holds fixed string values for test types, device model, control types, message and location
 * names and request keys, plus two static lookup tables that tie each control type to its analytes
 * and each analyte ID to a display label. Both tables call LabelMgr.GetRuntimeLabel with the
 * control type name, so their labels are fixed once, when the class's static fields are
 * initialized.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class Constants
    {
        public const string TestType_Control = "CONTROL";
        public const string TestType_CalVer = "CALVER_CONTROL";
        public const string DeviceModel_FSPP = "Pegasus";
        public const string ControlTypeName_Glucose = "Glucose";
        public const string ControlTypeName_Ketone = "Ketone";
        public const string MsgType_Alert = "Alert";
        public const string HTMLElement_Line = "Line";
        public const string LocationType_Facility = "Facility";
        public const string LocationName_Unassigned = "Unassigned";

        public static string request_ID = "ID";
        public static string request_UserID = "UserID";
        public static string request_LocationID = "LocationID";
        public static string request_ControlDTO = "ControlDTO";

        /// <summary>
        /// Maps a control type name to the analytes it covers, and each list holds one element: for
        /// example, "Glucose" gives ID "GLU", which is also a key in AnalyteNameLabelMapping.
        /// </summary>
        public static IDictionary<string, List<DataElement>> AnalystListPerControlType = new Dictionary<string, List<DataElement>>()
            {
                {Cytebex.POC.DM.InventoryUIService.Constants.ControlTypeName_Glucose,
                 new List<DataElement>()
                 { 
                     new DataElement() 
                     {ID = "GLU", Label=TemplateService.LabelMgr.GetRuntimeLabel(Cytebex.POC.DM.InventoryUIService.Constants.ControlTypeName_Glucose) }}},
                {Cytebex.POC.DM.InventoryUIService.Constants.ControlTypeName_Ketone,
                 new List<DataElement>()
                 { 
                     new DataElement() 
                     {ID = "Ketone", Label=Cytebex.POC.DM.TemplateService.LabelMgr.GetRuntimeLabel(Cytebex.POC.DM.InventoryUIService.Constants.ControlTypeName_Ketone)}}}
            };

        /// <summary>
        /// Looks up from analyte ID to the same runtime label its control type received, so "GLU"
        /// yields the Glucose label and "Ketone" the Ketone label.
        /// </summary>
        public static IDictionary<string, string> AnalyteNameLabelMapping = new Dictionary<string, string>()
            {
                {"GLU", Cytebex.POC.DM.TemplateService.LabelMgr.GetRuntimeLabel(Cytebex.POC.DM.InventoryUIService.Constants.ControlTypeName_Glucose)},
                {"Ketone", Cytebex.POC.DM.TemplateService.LabelMgr.GetRuntimeLabel(Cytebex.POC.DM.InventoryUIService.Constants.ControlTypeName_Ketone)},
            };
        
    }
}
