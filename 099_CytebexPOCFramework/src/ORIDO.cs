using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// ORI^O58^ORI_O58
    /// </summary>

    #region
    //MSH-3 Sending Application
    //MSH-4 Sending Facility
    //MSH-5 Receiving Application
    //MSH-6 Receiving Facility
    //MSH-15 Accept Acknowledgement Type
    //MSH-16 Application Acknowledgement Type
    //MSH-19 Country Code
    //MSH-11 Processing ID
    //MSH-12 Version ID
    #endregion

    public class ORIDO : BaseISMessageDO
    {
        /// <summary>
        /// Holds no state of its own. It exists as the base for the acknowledgement type and maps
        /// the MSH fields listed above.
        /// </summary>
        public ORIDO()
        {
            
        }
    }
}
