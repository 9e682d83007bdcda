using System;
using System.ServiceModel;
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    // these are constants used internally within the TemplateService at both backend and frontend code
    public class GlobalSvrLabelConstants
    {


        // these two labels display in the VariableTags Hivelist Winform only, not for the UI
        public static readonly string Invaliddataforalertcount = GlobalMgr.Localize("Invaliddataforalertcount");// "Invalid data for alert count";  

        /// <summary>
        /// Localized text used to separate columns in the UI; changing the resource changes how any
        /// parsed joined text is split.
        /// </summary>
        public static string UIColumnSeparator = GlobalMgr.Localize("UIColumnSeparator");

        /*  
         these are consitent labels used in the About Screen
         */
        public static string About_CopyRight = GlobalMgr.Localize("About_CopyRight");
        public static string About_license_Term = GlobalMgr.Localize("About_license_Term");
        /// <summary>
        /// Link text comes from resources, so the target differs per language entry.
        /// </summary>
        public static string About_license_Term_link = GlobalMgr.Localize("About_license_Term_link");
        public static string About_Version = GlobalMgr.Localize("About_Version"); //"Version";

        //=======================================================
        // ERROR Data format
        //=======================================================
        public static string Error_Unhandled = GlobalMgr.Localize("Error_Unhandled"); //Unhandled Error occured in Application 

    }
}
