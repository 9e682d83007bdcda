/*
 * Holds one device event: type, severity, event time and acknowledgement details, linked to a
 * DeviceDO and optionally an OperatorDO. Unlike most records here, both key fields are public, so
 * callers can rebind the event by key; a key change clears a loaded reference whose ID disagrees,
 * and assigning a reference leaves the key untouched.
 */
using System;

namespace Cytebex.POC.Framework
{
	public class DeviceEventDO : BaseDO
	{
		#region Field Members
		/// <summary>
		/// Nullable because an event need not have an operator.
		/// </summary>
		private Nullable<Int64> _operatorPKID;
		private Int64 _devicePKID;
		private DeviceDO _device;
		private OperatorDO _operator;
		#endregion

		#region Constructors

		#endregion

		#region Public Properties

		public virtual string EventType 
        {
            get;
            set;
        }
		
		public virtual string Severity 
        {
            get;
            set;
        }
		/// <summary>
		/// Setting null while a loaded Operator has a non-null ID clears Operator, since the lifted
		/// comparison with null counts as unequal. Example: key 4 with Operator.ID 4, then setting
		/// null stores null and clears Operator.
		/// </summary>
		public virtual Nullable<Int64> OperatorPKID
        {
            get { return _operatorPKID;  }
            set
            {
                if (_operatorPKID != value)
                {
                    if(Operator != null && Operator.ID !=value )
                    {
                        Operator = null;
                    }
                    
                    _operatorPKID = value;
                }
            }
        }
		/// <summary>
		/// Example: with Device.ID 2, setting 6 clears Device; setting 2 keeps it.
		/// </summary>
		public virtual Int64 DevicePKID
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

		public virtual Nullable<System.DateTimeOffset> EventDateTime 
        {
            get;
            set;
        }
		/// <summary>
		/// Nullable and independent of AcknowledgedBy and AcknowledgedDateTime; nothing here sets
		/// them together.
		/// </summary>
		public virtual Nullable<bool> Acknowledged 
        {
            get;
            set;
        }
		
		public virtual string AcknowledgedBy 
        {
            get;
            set;
        }
		public virtual Nullable<System.DateTimeOffset> AcknowledgedDateTime 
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
		public virtual OperatorDO Operator
		{
		  get
		  {
				return _operator;
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_operator, value)) _operator = value; 
		  }
		}

		#endregion


		#region Business Logic
		#endregion		
	}
}
