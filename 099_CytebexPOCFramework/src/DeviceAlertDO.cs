/*
 * Links a DeviceDO to a DMAlertDO as one alert occurrence with start date, detail, action,
 * creation time and an acknowledged flag. Each link is held both as a protected key field and as
 * an object reference. Changing a key clears the matching reference when its ID differs, while
 * assigning a reference never changes the key.
 */
using System;

namespace Cytebex.POC.Framework
{
	public class DeviceAlertDO : BaseDO
	{
		#region Field Members
		private Int64 _devicePKID;
		private Int64 _alertPKID;
		private DeviceDO _device;
		private DMAlertDO _dMAlert;
		#endregion

		#region Constructors

		#endregion

		#region Public Properties

		/// <summary>
		/// Example: with Device.ID 10, setting 12 clears Device and stores 12; with Device null,
		/// only the key changes.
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
		/// <summary>
		/// Same rule as DevicePKID, applied to DMAlert.
		/// </summary>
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

				/// <summary>
				/// A plain DateTime, so an unset value is DateTime.MinValue rather than null,
				/// unlike the nullable times in other records.
				/// </summary>
				public virtual System.DateTime StartDate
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
				/// <summary>
				/// Defaults to false; there is no separate record of who acknowledged the alert or
				/// when.
				/// </summary>
				public virtual bool Acked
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
