/*
 * Carries one operator's details between the data source and the client. GetOperatorDetailData
 * fills the settable properties. The computed cell, HomeLocationLabel, RoleName and ManagerName
 * properties derive display strings from those properties on every read, and they use an empty
 * string when a reference is missing. Serialized names come from the DataMember attributes, so
 * StartDate travels as "ActiveDate".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;


namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorDetailDTO 
    {
        [DataMember(IsRequired = true, Name = "id")]
        public string id { get; set; }

        [DataMember(IsRequired = true, Name = "cell")]

        public string[] cell
        {
            // Builds a new 20-entry array on every read, in a fixed order that starts with the
            // first name and ends with the raw operator code. Anything that reads cell by index
            // depends on this order, so inserting a field shifts every later position.
            get
            {
                return new string[] 
                {
	               FirstName,
                   MiddleName,
                   LastName,     
                   WorkPhone,
                   HomePhone,
                   CellPhone,
                   Email,
                   HomeLocationLabel,
                   RoleName,
                   ManagerName,

                   OperatorID,
                   InterfaceID,
                   Password,
                   CartridgeType,
                   StartDate,
                   ExpirationDate,
                   Certified,
                   Lockout,
                   Active,
                   OperatorIDWithNoSpecialHtmlTagEncoding
                   
                };
            }
        }

        [DataMember(IsRequired = true, Name = "assignedLocations")]
        public OperationLocationDTO[] assignedLocations { get; set; }

        [DataMember(IsRequired = true, Name = "unassignedLocations")]
        public OperationLocationDTO[] unassignedLocations { get; set; }


        public string HomeLocationLabel
        {
            get
            {
                // A missing home location gives an empty string here instead of null.
                return (HomeLocation != null)?HomeLocation.Label:string.Empty;
            }
        }

        /// <summary>
        /// This property has no DataMember attribute. GetOperatorDetailData sets it to true only
        /// when the stored flag has a value and that value is true.
        /// </summary>
        public bool IsManager 
        {
            get;
            set;
        }

        public string ManagerName
        {
            get
            {
                // The manager label is the manager's first and last name joined by one space, as
                // built in GetOperatorDetailData.
                return (Manager != null) ? Manager.Label : string.Empty;
            }
        }

        public string RoleName
        {
            get
            {
                // The role label is the runtime label of the operator's first role link, as
                // GetOperatorDetailData sets it.
                return (Role != null) ? Role.Label : string.Empty;
            }
        }

        public BaseDTO Role { get; set; }




        public OperatorManagerDetailDTO Manager { get; set; }

        [DataMember(IsRequired = true, Name="firstName")]
        public string FirstName { get; set; }

        [DataMember(IsRequired = true, Name = "lastName")]
        public string LastName { get; set; }

        [DataMember(IsRequired = true, Name = "middleName")]
        public string MiddleName { get; set; }


         [DataMember(IsRequired = true, Name = "InterfaceID")]
        public string InterfaceID { get; set; }

        [DataMember(IsRequired = true, Name="OperatorID")]
        public string OperatorID { get; set; }

        /// <summary>
        /// Holds the operator code as stored, while OperatorID holds the same code after
        /// HTMLTagEncoder.Encode. This raw copy has no DataMember attribute of its own and goes out
        /// only as the last entry of cell.
        /// </summary>
        public string OperatorIDWithNoSpecialHtmlTagEncoding { get; set; }

        [DataMember(IsRequired = true, Name = "workLocation")]
        public List<LocationNodeDTO> WorkLocation { get; set; }

        [DataMember(IsRequired = true, Name = "certifications")]
        public CertificateDTO[] Certifications { get; set; }

        [DataMember(IsRequired = true, Name = "homeLocation")]
        public BaseDTO HomeLocation { get; set; }

       
        [DataMember(IsRequired = true, Name = "email")]
        public string Email { get; set; }

        [DataMember(IsRequired = true, Name = "WorkPhone")]
        public string WorkPhone { get; set; }
        [DataMember(IsRequired = true, Name = "HomePhone")]
        public string HomePhone { get; set; }
        [DataMember(IsRequired = true, Name = "CellPhone")]
        public string CellPhone { get; set; }

        [DataMember(IsRequired = true, Name = "password")]
        public string Password { get; set; }

        [DataMember(IsRequired = true, Name = "active")]
        public string Active { get; set; }

        [DataMember(IsRequired = true, Name = "lockout")]
        public string Lockout { get; set; } 

        [DataMember(IsRequired = true, Name="cartridgeType")]
        public string CartridgeType { get; set; } 

        [DataMember(IsRequired = true, Name = "certified")]
        public string Certified { get; set; } 

        [DataMember(IsRequired = true, Name = "expirationDate")]
        public string ExpirationDate { get; set; }

        /// <summary>
        /// Holds the first certification's start date as text. It is "-" when that date is missing
        /// and an empty string when the operator has no certification.
        /// </summary>
        [DataMember(IsRequired = true, Name = "ActiveDate")]
        public string StartDate { get; set; }

        /// <summary>
        /// Holds the ID of the nearest Facility-type ancestor of the home location as text. It is
        /// "-1" when no such ancestor is found and null when there is no home location.
        /// </summary>
        public string HomefacilityLocID { get; set; }

        public override string  ToString()
        {
            // The format string has only the placeholders {0} to {11}, so the output line shows
            // FirstName through CartridgeType, separated by commas and ending in a newline.
            return
                string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}, {11}\n",
                     FirstName,
                   MiddleName,
                   LastName,     
                   WorkPhone,
                   HomePhone,
                   CellPhone,
                   Email,
                   HomeLocation,
                   OperatorID,
                   InterfaceID,
                   Password,
                   CartridgeType,
                   StartDate,
                   ExpirationDate,
                   Certified,
                   Lockout,
                   Active
                );
        }

    }
}
