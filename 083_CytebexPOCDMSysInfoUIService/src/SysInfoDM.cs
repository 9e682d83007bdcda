/*
 * Defines plain data carriers for the system information screens: data code rows, meter
 * communication service status, and the registration page model with its field items and country
 * and state choices. They hold no logic, and every property is an auto-property. Most values are
 * strings even where they look numeric or boolean, such as IsDefault, Order and the length limits.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SysInfoUIService
{

    /// <summary>
    /// One data code row. Every value is a string, including the default flag and the analyte ID.
    /// </summary>
    public class DataCodeDTO
    {
        public String ID
        {
            get;
            set;
        }

        public String Property
        {
            get;
            set;
        }

        public String Code
        {
            get;
            set;
        }

        public String Name
        {
            get;
            set;
        }

        public String SpecimenTypeName
        {
            get;
            set;
        }

        public String SpecimenTypeDescription
        {
            get;
            set;
        }

        public String IsDefault
        {
            get;
            set;
        }

        public String AnalyteID
        {
            get;
            set;
        }

        public String DeviceModel
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Status of one meter communication entry, with separate text fields for its communication
    /// service and its cache update service.
    /// </summary>
    public class MeterCOMSvcStatusDTO
    {
        public String MeterCOMID 
        {
            get;
            set;
        }

        public String Name
        {
            get;
            set;
        }

        public String CommSvc
        {
            get;
            set;
        }

        public String CacheUpdateSvc
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Bundles what the registration form needs: the field groups, the country and state dropdown
    /// data, the current country and state values, and a message.
    /// </summary>
    public class RegistrationPageDTO
    {
        /// <summary>
        /// a list of 3-items groups, e.g.
        /// <tr><td><item1></td><td><item2></td><td><item3></td></tr>
        /// </summary>
        public List<List<RegItemDTO>> RegGroupList
        {
            get;
            set;
        }

        /// <summary>
        /// The key CountryName is showned in HTML select, the Value is a list of StateName showned
        /// in HTML select.
        /// </summary>
        public List<CountryStateMapping> CountryStateMappingList
        {
            get;
            set;
        }


        /// <summary>
        /// The Key is CountryID, the Value is Country Name
        /// </summary>
        public List<Cytebex.POC.DM.Framework.DropdownInformationDTO> CountryList
        {
            get;
            set;
        }

        public String CountryValue
        {
            get;
            set;
        }

        public String StateValue
        {
            get;
            set;
        }

        public String Msg
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One registration field. Order, MinLength and MaxLength are strings, so callers must parse
    /// them to compare them as numbers, while GroupNo is an int.
    /// </summary>
    public class RegItemDTO
    {
        /// <summary>
        /// use for Select List
        /// </summary>
        public String ID
        {
            get;
            set;
        }

        public String Name
        {
            get;
            set;
        }

        public String Label
        {
            get;
            set;
        }

        public String Value
        {
            get;
            set;
        }

        public String Order
        {
            get;
            set;
        }

        public int GroupNo
        {
            get;
            set;
        }

        public String UIType
        {
            get;
            set;
        }

        public String MinLength
        {
            get;
            set;
        }

        public String MaxLength
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Links one country, by name, label and ID, to the dropdown entries for its states.
    /// </summary>
    public class CountryStateMapping
    {
        public String CountryName
        {
            get;
            set;
        }

        public String CountryLabel
        {
            get;
            set;
        }

        public String CountryID
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the same DropdownInformationDTO type as RegistrationPageDTO.CountryList.
        /// </summary>
        public List<Cytebex.POC.DM.Framework.DropdownInformationDTO> StateList
        {
            get;
            set;
        }
    }
}
