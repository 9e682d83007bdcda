namespace Cytebex.POC.DM.PatientManagement
{
    ///<Summary>
    ///ADT HL7 message type
    ///</Summary>   
    public enum ADTType
    {
        /// <summary>
        /// Admission notification
        /// </summary>
        A01,
        /// <summary>
        /// Transfer from one location and unit to another
        /// </summary>
        A02,
        /// <summary>
        /// Discharge notification
        /// </summary>
        A03,
        /// <summary>
        /// Update for demog. data
        /// </summary>
        A08,
        /// <summary>
        /// merge 
        /// </summary>
        A40,
        /// <summary>
        /// Update Person Information
        /// </summary>
        A31 


    }
}
