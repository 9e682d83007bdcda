/*
 * Carries one operator's editable details, role, locations, device models and certificates. There
 * is no constructor, so every list starts null.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class OperatorInformationDTO
    {

        /// <summary>
        /// The lowercase id is a separate value from OperatorID and InterfaceID.
        /// </summary>
        public string id { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string HomePhone { get; set; }

        public string WorkPhone { get; set; }

        public string CellPhone { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// Role, home location and manager keys are long, while work location and device model keys
        /// are lists of strings.
        /// </summary>
        public long RoleID { get; set; }

        public List<string> WorkLocationIDs { get; set; }

        public long HomeLocationID { get; set; }

        public bool IsManager { get; set; }

        public long OperatorManagerID { get; set; }

        public string OperatorID { get; set; }

        public string InterfaceID { get; set; }

        public string Password { get; set; }

        public string Lockout { get; set; }

        public string Active { get; set; }

        public string ExpirationDate { get; set; }

        public List<string> DeviceModelIDs { get; set; }

        public string Comment { get; set; }

        public List<operatorCertDTO> CertificateInfo { get; set; }

    }
}
