/*
 * Holds a device key, a type, an update time and a flag for full or incremental upload. A new
 * instance defaults to the local current time and to a full upload.
 */
namespace Cytebex.POC.Framework
{
    using System;

    public class DataDownLoadDTO
    {
        private Nullable<DateTime> _UpdateTime = DateTime.Now;
        private bool _IsFullUpload = true;
        public Nullable<Int64> DeviceKID { get; set; }
        public string Type { get; set; }
        // Microsecond data (yyyyMMddHHmmssffffff) use this variable
        public System.Nullable<System.DateTime> UpdateTime { get { return _UpdateTime; } set { _UpdateTime = value; } }
        // Full update or incremental update
        public bool IsFullUpload { get { return _IsFullUpload; } set { _IsFullUpload = value; } }        
    }
}
