/*
 * Carries one critical result callback note as strings, with the read-back confirmation as a
 * nullable flag.
 */
namespace Cytebex.POC.DM.Framework
{
    public class CriticalCallbackNote
    {
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        public string CaregiverID { get; set; }
        public bool? ReadBackConfirm { get; set; }
        public string ConfirmDateTime { get; set; }
        public string Comment { get; set; }
        public string DeltaTime { get; set; }

    }

}
