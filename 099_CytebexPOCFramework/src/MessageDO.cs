using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework {
	/// <summary>
	/// These KnownType entries let DataContractSerializer accept these subtypes wherever MessageDO
	/// is declared.
	/// </summary>
	[KnownType( typeof( DataBroadcastMessage ) )]
	[KnownType( typeof( CommandMessageDO ) )]
	[KnownType( typeof( EventMessageDO ) )]
	[KnownType( typeof( CommandResponseMessageDO ) )]
	public class MessageDO {

		/// <summary>
		/// Gets or sets the name of the event.
		/// </summary>
		/// <value>The name of the event.</value>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		/// <value>The version.</value>
		public int Version { get; set; }

		/// <summary>
		/// Gets or sets the priority.
		/// </summary>
		/// <value>The priority.</value>
		public MessagePriority Priority { get; set; }

		/// <summary>
		/// Gets or sets the time stamp.
		/// </summary>
		/// <value>The time stamp.</value>
		public DateTime TimeStamp { get; set; }

		/// <summary>
		/// Gets or sets the unique ID.
		/// </summary>
		/// <value>The unique ID.</value>
		public Guid UniqueID { get; set; }

		/// <summary>
		/// Gets or sets the name of the originator.
		/// </summary>
		/// <value>The name of the originator.</value>
		public string OriginatorName { get; set; }

		/// <summary>
		/// Gets or sets the user data.
		/// </summary>
		/// <value>The user data.</value>
		public string UserData { get; set; }
		public List<string> UserDataList { get; set; }
		/// <summary>
		/// TimeOut defaults to zero.
		/// </summary>
		public TimeSpan TimeOut { get; set; }

		public string DestinationName { get; set; }

		public string DeviceSerialID { get; set; }
		public long DevicePKID { get; set; }
		public String Source { get; set; }

		/// <summary>
		/// Each new instance gets a fresh UniqueID and a local-time stamp, which is not UTC.
		/// OriginatorName is the sending machine's name.
		/// </summary>
		public MessageDO() {
			Version = 1;
			Priority = MessagePriority.Normal;
			// This assignment is overwritten at once by the next line.
			TimeStamp = default( DateTime );
			TimeStamp = DateTime.Now;
			UniqueID = Guid.NewGuid();
			OriginatorName = Environment.MachineName;
			DestinationName = null;
			UserDataList = new List<string>();
		}
	}
}
