/*
 * Defines address, contact and command-parameter holders, an abstract message base, and message
 * types derived from it for commands, responses, settings, locks, software packages and
 * registration. The base constructor gives each message a fresh GUID string, the local creation
 * time, the source "Undefined" and an empty ISNames list. The derived parameterless constructors
 * have empty bodies and implicitly call the base constructor, so these defaults apply to every
 * message. DfeISMessageDO and DataFormBlock also create their lists up front, so blocks and
 * entries can be added right after construction.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class SpAddressISMessageDO
    {
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string State_InNativeLanguage { get; set; }
        public string Country_InNativeLanguage { get; set; }
        public string ZipCode { get; set; }
        public SpAddressISMessageDO()
        {

        }
    }

    public class SpContactISMessageDO
    {
        public string Title { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public SpContactISMessageDO()
        {

        }
    }

    public class SpBkEndCommandParameterISMessageDO
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
        public SpBkEndCommandParameterISMessageDO()
        {

        }
    }

    /// <summary>
    /// Every derived message runs this constructor before its own, so none of them needs to set the
    /// identity fields itself.
    /// </summary>
    public abstract class BaseISMessageDO
    {
        public BaseISMessageDO()
        {
            // Creates a new GUID on each construction, so two messages never share an ID by
            // default. It is stored in the default hyphenated 36-character string form.
            UniqueID = Guid.NewGuid().ToString();
            // DateTime.Now is local time, with Kind set to Local, not UTC.
            CreationTime = DateTime.Now;
            Source = "Undefined";
            // Starts as an empty list, not null, so Add works at once; the public setter can still
            // replace it with null.
            ISNames = new List<string>();
        }
   
        public string UniqueID { get; set; }
        public string Source { get; set; }
        public DateTime CreationTime { get; set; }
        public List<string> ISNames { get; set; }
    }

    public class SpBkEndCommandReponseIsMessageDO : BaseISMessageDO
    {
        /// <summary>
        /// Typed as object, so a reader must cast it to the concrete response type.
        /// </summary>
        public object AnalyzerCommandResponseObject { get; set; }

        public SpBkEndCommandReponseIsMessageDO()
        {

        }
    }

    public class SpBkEndCommandISMessageDO : BaseISMessageDO
    {
        /// <summary>
        /// Typed as object, so a reader must cast it to the concrete command type.
        /// </summary>
        public object AnalyzerCommandObject { get; set; }

        public SpBkEndCommandISMessageDO()
        {

        }
    }

    public class iStatDEPatientSettingsISMessageDO : BaseISMessageDO
    {
        /// <summary>
        /// These are public fields, not properties. Unset, the ints are 0 and the strings are null.
        /// </summary>
        public int MaxPatientListSize;
        public int PatientListInterval;
        public string PatientIdentifier;
        public string LTrimPatientIdentifier;
        public string RTrimPatientIdentifier;
        public iStatDEPatientSettingsISMessageDO()
        {

        }
    }

    public class iStatDEVersionISMessageDO : BaseISMessageDO
    {
        public string DEVersion;
        public iStatDEVersionISMessageDO()
        {

        }
    }

    public class DfeISMessageDO : BaseISMessageDO
    {
        public DfeISMessageDO()
        {
            // Starts empty so blocks can be added without a null check.
            DataFormBlockList = new List<DataFormBlock>();
        }

        public List<DataFormBlock> DataFormBlockList { get; set; }       
    }

    public class DataFormBlock
    {
        public DataFormBlock()
        {
            // Both lists start empty, so a block can take entries and content at once.
            DataFormEntryDataList = new List<DataFormEntryDataDO>();
            DataFormContentDataList = new List<DataFormContentDataDO>();
        }

        public string SequenceNumber { get; set; }
        public string Note { get; set; }
        public List<DataFormEntryDataDO> DataFormEntryDataList { get; set; }
        public List<DataFormContentDataDO> DataFormContentDataList { get; set; }
    }

    public class DMLockEventISMessageDO : BaseISMessageDO
    {
        public string ProfileType { get; set; }
        public string CurrentLockoutResult { get; set; }

        public DMLockEventISMessageDO()
        {
        }
    }

    public class SpSWDownloadedISMessageDO : BaseISMessageDO
    {
        /// <summary>
        /// Non-nullable Guid and DateTime values fall back to Guid.Empty and DateTime.MinValue when
        /// unset.
        /// </summary>
        public Guid DistributionID { get; set; }
        public string PackagePath { get; set; }
        public string PackageName { get; set; }
        public string PackageType { get; set; }
        public string Description { get; set; }
        public DateTime InstallationDueDate { get; set; }
        public string PackageVersion { get; set; }
        public string PackageEntryPoint { get; set; }

        public SpSWDownloadedISMessageDO()
        {
        }
    }


    public class SpRegistrationRequestISMessageDO : BaseISMessageDO
    {
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        public string CustomerName { get; set; }
        public string CustomerID { get; set; }
        public string LocationType { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// Address and ContactList are not created, so both stay null until assigned.
        /// </summary>
        public SpAddressISMessageDO Address { get; set; }
        public List<SpContactISMessageDO> ContactList { get; set; }
        public bool IsUpdate { get; set; }
        /// <summary>
        /// Defaults to Guid.Empty and IsUpdate defaults to false unless a caller sets them.
        /// </summary>
        public Guid ExistingRegistrationID { get; set; }
        public SpRegistrationRequestISMessageDO()
        {
        }
    }

    public class SpRegistrationResponseISMessageDO : BaseISMessageDO
    {
        public bool IsSuccessful { get; set; }
        public Guid RegistrationID { get; set; }
        public string FailedReason { get; set; }

        public SpRegistrationResponseISMessageDO()
        {
        }
    }

    public class SWUpdateProcessedISMessageDO : BaseISMessageDO
    {
        public Guid PackageID { get; set; }
        public DateTime UpdateDate { get; set; }
        public bool IsUpdateSucessfull { get; set; }
        public string NewSoftwareVersion { get; set; }

        public SWUpdateProcessedISMessageDO()
        {
        }
    }

}
