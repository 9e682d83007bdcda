/*
 * Domain object for one connection setting of a connectivity entry: channel, login, host, port,
 * serial line fields, timeouts and retries, activity tracking and its setting contents. The
 * nullable key ConnectivityPKID is kept in step with the Connectivity reference. Changing the key
 * drops a loaded reference whose ID no longer matches. Reference and collection setters replace
 * the stored value only when a different instance is given.
 */
namespace Cytebex.POC.Framework
{
    using System;
    using System.Collections.Generic;

    public class ConnectivitySettingDO : BaseDO
    {
        #region Domain Attributes

        private Nullable<long> _connectivityPKID;
        #endregion

        #region Domain Properties
        protected virtual Nullable<long> ConnectivityPKID
        {
            get { return _connectivityPKID; }
            set
            {
                // This is a lifted comparison on nullable values: null against null counts as
                // equal, so clearing a key that is already null does nothing.
                if (_connectivityPKID != value)
                {
                    // Example: key 4 with a Connectivity whose ID is 4; setting 9 clears
                    // Connectivity and stores 9.
                    if (Connectivity != null && Connectivity.ID != value)
                    {
                        Connectivity = null;
                    }
                    _connectivityPKID = value;
                }
            }
        }

        public virtual string Channel { get; set; }

        public virtual string Login { get; set; }

        public virtual int Port { get; set; }

        public virtual string HostAddress { get; set; }

        public virtual string Password { get; set; }

        public virtual string BaudRate { get; set; }

        public virtual string Parity { get; set; }

        public virtual bool Connected { get; set; }

        /// <summary>
        /// The timeout and retry counts are nullable, so null means no value was given; no unit or
        /// range is checked here.
        /// </summary>
        public virtual Nullable<int> ConnectTimeout { get; set; }

        public virtual Nullable<int> ConnectRetry { get; set; }

        public virtual Nullable<int> SendResponseTimeout { get; set; }

        public virtual Nullable<int> SendTimeout { get; set; }

        public virtual Nullable<int> SendRetry { get; set; }

        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }

        public virtual Nullable<System.DateTime> ServerChannelLastActivityDTTM { get; set; }

        public virtual Nullable<int> ServerChannelActivityGracePeriod { get; set; }

        public virtual bool Active { get; set; }

        public virtual ConnectivityDO Connectivity
        {
            get
            {
                return _connectivity;
            }
            set
            {
                if (!object.ReferenceEquals(_connectivity, value))
                {
                    _connectivity = value;
                }
            }
        }

        public virtual ICollection<ConnSettingContentDO> ConnSettingContents
        {
            get
            {
                return _connSettingContents;
            }
            set
            {
                if (!object.ReferenceEquals(_connSettingContents, value))
                {
                    _connSettingContents = value;
                }
            }
        }
        private ConnectivityDO _connectivity;
        private ICollection<ConnSettingContentDO> _connSettingContents;
        #endregion
    }
}
