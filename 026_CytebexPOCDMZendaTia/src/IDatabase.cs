using MeterCOM_Common = Cytebex.POC.DM.MeterCOM.Common;


namespace Cytebex.POC.DM.ZendaTia
{
    /// <summary>
    /// Interface for Database implementation
    /// </summary>
    public interface IDatabase
    {

        /// <summary>
        /// Returns the patient list in the MeterCOM shared DTO form.
        /// </summary>
        MeterCOM_Common.PatientWSDTO GetPatientList();

    }

}
