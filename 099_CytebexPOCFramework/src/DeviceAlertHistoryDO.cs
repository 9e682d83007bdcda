/*
 * Holds a finished or past alert occurrence for a device: start and end dates, detail, action,
 * creation time and an acknowledged flag, linked to a DeviceDO and a DMAlertDO. Links follow the
 * same key-plus-reference pattern as DeviceAlertDO, where a key change clears a mismatched
 * reference. The acknowledged flag is exposed as nullable but stored as a plain bool.
 */
using System;

namespace Cytebex.POC.Framework
{
	public class DeviceAlertHistoryDO : BaseDO
	{
		#region Field Members
		private Int64 _devicePKID;
		private Int64 _alertPKID;
		/// <summary>
		/// Backing store for Acknowledged; starts false.
		/// </summary>
		private bool _acked;
		private DeviceDO _device;
		private DMAlertDO _dMAlert;
		#endregion

		#region Constructors

		#endregion

		#region Public Properties

		/// <summary>
		/// Example: with Device.ID 8, setting 9 clears Device and stores 9; setting 8 again leaves
		/// everything unchanged.
		/// </summary>
		protected virtual Int64 DevicePKID
        {
            get { return _devicePKID;  }
            set
            {
                if (_devicePKID != value)
                {
                    if(Device != null && Device.ID !=value )
                    {
                        Device = null;
                    }
                    
                    _devicePKID = value;
                }
            }
        }
		protected virtual Int64 AlertPKID
        {
            get { return _alertPKID;  }
            set
            {
                if (_alertPKID != value)
                {
                    if(DMAlert != null && DMAlert.ID !=value )
                    {
                        DMAlert = null;
                    }
                    
                    _alertPKID = value;
                }
            }
        }

		public virtual System.DateTime StartDate
		{
		  get;
		  set;
		} 
		/// <summary>
		/// The getter never returns null because it reads a bool. The setter ignores null, so
		/// assigning null keeps the previous value: after true then null, the property still reads
		/// true.
		/// </summary>
		public virtual Nullable<bool> Acknowledged
        {
            get { return _acked;  }
            set
            {
                if (value != null)
                    _acked = (bool)value;
            }
        }  
		/// <summary>
		/// Non-nullable like StartDate, so an alert without an end reads as DateTime.MinValue.
		/// </summary>
		public virtual System.DateTime EndDate
		{
		  get;
		  set;
		} 
		public virtual string Detail
		{
		  get;
		  set;
		} 
		public virtual string Action
		{
		  get;
		  set;
		} 
		public virtual System.DateTimeOffset CreateTime
		{
		  get;
		  set;
		} 
		public virtual DeviceDO Device
		{
		  get
		  {
				return _device;
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_device, value)) _device = value; 
		  }
		}
		public virtual DMAlertDO DMAlert
		{
		  get
		  {
				return _dMAlert;
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_dMAlert, value)) _dMAlert = value; 
		  }
		}

		#endregion


		#region Business Logic
		#endregion		
	}
}
