/*
 * Holds one logged device communication message: serial number, event number, session ID, protocol
 * type, device model, message type, status, detail and creation time. All properties are
 * independent and stored exactly as set.
 */
using System;

namespace Cytebex.POC.Framework
{
	public class DeviceCommLoggerDO : BaseDO
	{
		#region Field Members
		#endregion

		#region Constructors

		#endregion

		#region Public Properties

		public virtual string SerialNum 
        {
            get;
            set;
        }
		
		/// <summary>
		/// A nullable short, so values must fit from -32768 to 32767.
		/// </summary>
		public virtual Nullable<short> EventNum 
        {
            get;
            set;
        }
		
		public virtual string SessionID 
        {
            get;
            set;
        }
		
		public virtual string ProtocolType 
        {
            get;
            set;
        }
		
		public virtual string DeviceModel 
        {
            get;
            set;
        }
		
		public virtual string MsgType 
        {
            get;
            set;
        }
		
		public virtual string MsgStatus 
        {
            get;
            set;
        }
		
		public virtual string MsgDetail 
        {
            get;
            set;
        }
		public virtual Nullable<System.DateTimeOffset> CreateTime 
        {
            get;
            set;
        }

		#endregion


		#region Business Logic
		#endregion		
	}
}
