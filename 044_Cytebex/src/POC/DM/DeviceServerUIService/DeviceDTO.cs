/*
 * Carries one device row for the device tab grid. Every member is an auto-property with no logic,
 * so whoever fills an instance sets each value, and nothing here checks or links them. Collection
 * members stay null until assigned. Many times and flags are held as preformatted strings rather
 * than typed values, so readers should treat them as display text, not as values to parse or
 * compare.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    /// <summary>
    /// DeviceDTO defines a element to contain device information for displaying on the device tab grid 
    /// </summary>
    public class DeviceDTO
    {
        #region Properties

        /// <summary>
        /// Device name
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Device ID
        /// </summary>
        public int DeviceID
        {
            get;
            set;
        }

        /// <summary>
        /// Typed connection state, while WorkStatus and OperationStatus below are free text that
        /// this class never checks against it.
        /// </summary>
        public ConnectionStatus ConnectionStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Plain text with no fixed set of values enforced here.
        /// </summary>
        public string WorkStatus
        {
            get;
            set;
        }

        #region Status property as per Status Specification document
        /// <summary>
        /// Status property which contains the device state.
        /// </summary>
        public string OperationStatus
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Model name of this device, matches in Device.Model column 
        /// </summary>
        public string Model
        {
            get;
            set;
        }

        public string SerialNumber
        {
            get;
            set;
        }

        public string HostName
        {
            get;
            set;
        }

        /// <summary>
        /// Held as a signed 16-bit value, so it spans -32768 to 32767.
        /// </summary>
        public short Port
        {
            get;
            set;
        }

        public string Location
        {
            get;
            set;
        }

        /// <summary>
        /// Display location joined with building and organization
        /// </summary>
        /// <returns></returns>
        public string LastDownloadLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Numeric key of the location, set independently of the Location and LastDownloadLocation
        /// display strings.
        /// </summary>
        public long LocationID
        {
            get;
            set;
        }
        

        /// <summary>
        /// Typed timestamp, while FormattedOperatingSinceDateTime holds a separate display string.
        /// Setting one does not update the other.
        /// </summary>
        public DateTime OperatingSince
        {
            get;
            set;
        }

        public Boolean IsLocked
        {
            get;
            set;
        }

        /// <summary>
        /// Whether the device is managend by administrator manually
        /// </summary>
        public bool Managed
        {
            get;
            set;
        }

        /// <summary>
        /// Whether the device has alert
        /// </summary>
        public string IsAlert
        {
            // Despite the name it is a string, not a bool, so callers compare text rather than
            // test a flag.
            get;
            set;
        }

        /// <summary>
        ///  List of alerts from Device Event history
        /// </summary>
        public List<DeviceAlertDTO> AlertList
        {
            // Starts null, as does AlertHistoryList below. Both hold the same element type, and
            // nothing here keeps them distinct or in sync.
            get;
            set;
        }

        /// <summary>
        ///  List of alerts from Device Event history
        /// </summary>
        public List<DeviceAlertDTO> AlertHistoryList
        {
            get;
            set;
        }

        /// <summary>
        /// Last result time of the device
        /// </summary>
        public string LastResultTime
        {
            // Kept as display text, like OperatorUpdateTime, PatientUpdateTime and
            // ProfileUpdateTime below, so no date arithmetic or sorting by time is possible
            // without parsing.
            get;
            set;
        }

        /// <summary>
        /// Alert Type of the device
        /// </summary>
        public string ReportingType
        {
            get;
            set;
        }
        /// <summary>
        /// Whether the Alert has been Confirmed
        /// </summary>
        public bool Confirmed
        {
            get;
            set;
        }
        #endregion

        public string SWVersion
        {
            get;
            set;
        }

        public string HWVersion
        {
            get;
            set;
        }

        /// <summary>
        /// 64-bit count, so large totals fit without overflow.
        /// </summary>
        public long TestCount
        {
            get;
            set;
        }

        public string ConnectivityType
        {
            get;
            set;
        }

        /// <summary>
        /// Text rather than bool, so its values are whatever the filling code writes.
        /// </summary>
        public string InProduction
        {
            get;
            set;
        }

        public string FormattedOperatingSinceDateTime
        {
            get;
            set;
        }

        public string OperatorUpdateTime
        {
            get;
            set;
        }

        public string PatientUpdateTime
        {
            get;
            set;
        }

        public string ProfileName
        {
            get;
            set;
        }

        public string ProfileAssigner
        {
            get;
            set;
        }

        public string ProfileUpdateTime
        {
            get;
            set;
        }

        /// <summary>
        /// A text flag, like InProduction, not a bool.
        /// </summary>
        public string ProfileChangeEmailedToNurseMgr
        {
            get;
            set;
        }

        /// <summary>
        /// DeviceEvents List for the selected device type
        /// </summary>
        public List<DeviceEventsDTO> DeviceEvents
        {
            // Null until assigned. The device events loader produces lists of the same
            // DeviceEventsDTO type.
            get;
            set;
        }
    }
}
