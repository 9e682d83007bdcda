/*
 * Domain object for one connectivity entry: interface, protocol, coding, link and message types as
 * text, activity and timing fields, and the collection of settings that belong to it. The settings
 * getter returns the stored collection itself. The setter replaces it only when a different
 * instance is given.
 */
namespace Cytebex.POC.Framework
{
    using System;
    using System.Collections.Generic;

    public class ConnectivityDO : BaseDO
    {
        #region Domain Properties

        /// <summary>
        /// Protected, so the location key is reachable only from this class and its subclasses,
        /// under the name as written.
        /// </summary>
        protected virtual Nullable<long> LocationPKIDPKID { get; set; }

        public virtual string ISType { get; set; }

        public virtual string Protocol { get; set; }

        public virtual string CodingType { get; set; }

        public virtual string LinkType { get; set; }

        public virtual string MessageType { get; set; }

        public virtual Nullable<bool> isDefaultLocation { get; set; }

        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }

        public virtual bool Active { get; set; }

        public virtual Nullable<System.DateTime> LostConnectionTime { get; set; }

        public virtual Nullable<System.DateTime> LastDownloadTime { get; set; }

        public virtual ICollection<ConnectivitySettingDO> ConnectivitySettings
        {
            get
            {
                return _connectivitySettings;
            }
            set
            {
                if (!object.ReferenceEquals(_connectivitySettings, value))
                {
                    _connectivitySettings = value;
                }
            }
        }
        private ICollection<ConnectivitySettingDO> _connectivitySettings;
        #endregion
    }
}
