/*
 * Defines the connectivity flags that NotificationService builds at start-up. It keeps each class
 * implementing ISConnectivityStatusIndicator whose upper-cased name contains
 * CONNECTIVITYSTATUSINDICATOR, keys it by the text before that suffix, and seeds IsConnected.
 * MeterCommStatusIndicator's name lacks that suffix, so it is not registered there; it carries
 * per-meter data and an ordering by ID instead.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Configuration;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.NotificationMgr
{
    /// <summary>
    /// Interface to represent any connectivity status indicator
    /// </summary>
    public interface ISConnectivityStatusIndicator
    {
        bool IsConnected { get; set; }
    }

    public class MeterCommStatusIndicator : ISConnectivityStatusIndicator, IComparable<MeterCommStatusIndicator>
    {
        private Dictionary<string, string> _ApplicationStatuses;
        public bool IsConnected { get; set; }
        public string IPAddress { get; set; }
        public long? ID { get; set; }
        public DateTime LastUpdateTime { get; set; }
        /// <summary>
        /// Until a dictionary is assigned, the getter returns a new empty one on every read and
        /// keeps no reference to it. Only a dictionary passed to the setter persists between reads.
        /// </summary>
        public Dictionary<string, string> ApplicationStatuses
        {
            get 
            {
                if (_ApplicationStatuses == null)
                {
                    return new Dictionary<string, string>();
                }
                return _ApplicationStatuses;
            }

            set
            {
                _ApplicationStatuses = value;
            }
        }

        /// <summary>
        /// Compares each status with "Running", ignoring case. With no entries, including when none
        /// was assigned, the loop never runs and the result is true. A null status value throws at
        /// ToString.
        /// </summary>
        public bool HasAllApplicationRunning()
        {
            foreach (KeyValuePair<string, string> kvp in ApplicationStatuses)
            {
                if (string.Compare(kvp.Value.ToString(), "Running", true) != 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Orders by ID, and returns 0 whenever either ID is null. For example, IDs 3 and 7 give
        /// -1, 7 and 3 give 1, and 5 against null gives 0.
        /// </summary>
        public int CompareTo(MeterCommStatusIndicator obj)
        {
            if (ID < obj.ID && ID.HasValue && obj.ID.HasValue)
                return -1;
            else if (ID > obj.ID && ID.HasValue && obj.ID.HasValue)
                return 1;
            else
                return 0;
        }
    }

    /// <summary>
    /// Registered under the key "LIS", the upper-cased type name minus the suffix. UpdateIndicator
    /// finds it by upper-casing the event's SystemType.
    /// </summary>
    public class LISConnectivityStatusIndicator : ISConnectivityStatusIndicator
    {
        private bool _isConnected;
        public bool IsConnected
        {
            get { return _isConnected; }
            set { _isConnected = value; }
        }
    }

    public class HISConnectivityStatusIndicator : ISConnectivityStatusIndicator
    {
        private bool _isConnected;
        public bool IsConnected
        {
            get { return _isConnected; }
            set { _isConnected = value; }
        }
    }

    /// <summary>
    /// Upper-casing the name gives the dictionary key "ISTATDE".
    /// </summary>
    public class iSTATDEConnectivityStatusIndicator : ISConnectivityStatusIndicator
    {
        private bool _isConnected;
        public bool IsConnected
        {
            get { return _isConnected; }
            set { _isConnected = value; }
        }
    }

    public class DragonflyConnectivityStatusIndicator : ISConnectivityStatusIndicator
    {
        private bool _isConnected;
        public bool IsConnected
        {
            get { return _isConnected; }
            set { _isConnected = value; }
        }
    }

    class ApplicationStatusIndicator
    {
        public string Name { get; set; }
        public string Status { get; set; }
    }
}
