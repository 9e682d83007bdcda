/*
 * Holds the relative paths of alert and toolbar icons and a helper that wraps a path in an HTML
 * img tag. All paths are public static fields that any code may reassign. Most are built once at
 * type initialization by putting alertImgPath in front.
 */
using System;

namespace Cytebex.POC.DM.UserControlService
{
    public sealed class SharedImages
    {
        public static String GetImageSrc(String imagePathName)
        {
            // Inserts the path as given between the quotes; GetImageSrc(certDue) yields <img
            // src="images/dmicons/certexp-alerts.png">.
            return "<img src=\"" + imagePathName + "\">";
        }
        /// <summary>
        /// Static initializers run in textual order, so this must stay above the fields that use
        /// it. If it were moved below, they would see null and start with "/alertImages" or
        /// "/dmicons".
        /// </summary>
        private static string alertImgPath = "images";
        public static string normalRange = alertImgPath + "/alertImages/green.gif";
        public static string normalRange1 = alertImgPath + "/alertImages/green1.png";
        public static string normalRange2 = alertImgPath + "/alertImages/green2.png";
        public static string normalRange3 = alertImgPath + "/alertImages/green3.png";
        public static string normalRange4 = alertImgPath + "/alertImages/green4.png";
        public static string normalRange5 = alertImgPath + "/alertImages/green5.png";
        public static string outOfRange =alertImgPath + "/alertImages/red.png";
        
        public static string editPencil = alertImgPath + "/dmicons/edit-pencil.png";
        public static string pidAlert = alertImgPath + "/dmicons/ipid18.png";
        public static string rpAlert = alertImgPath + "/dmicons/rt18.png";
        public static string ofrAlert = alertImgPath + "/dmicons/outofrange18.png";
        public static string opidAlert = alertImgPath + "/dmicons/invalidopid18.png";
        public static string emailImage = alertImgPath + "/dmicons/email.png";
        public static string certExpire = alertImgPath + "/dmicons/operator-cert-expired.png";
        public static string certDue = alertImgPath + "/dmicons/certexp-alerts.png";
        public static string repeatTest = alertImgPath + "/dmicons/repeat-test.png";
        public static string invalidPatient = alertImgPath + "/dmicons/invalid-patientid.png";
        public static string failedQC = alertImgPath + "/dmicons/falied-qc.png";
        public static string OFRImage = alertImgPath + "/dmicons/outofrange.png";
        /// <summary>
        /// Not prefixed with alertImgPath, so its value is "/dmicons/patient18.png".
        /// </summary>
        public static string paitentLabelImage = "/dmicons/patient18.png";
        public static string listViewImage =alertImgPath + "/dmicons/listview.png";
        public static string searchImage =alertImgPath + "/dmicons/search.png";
		public static string userdefinedImage = alertImgPath + "/dmicons/userdefined-alerts.png";

		 
    }
}
