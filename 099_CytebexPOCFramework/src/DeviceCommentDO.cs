/*
 * Holds one comment on a device (its text, time, author and type) and links it to its DeviceDO
 * through both an ID and an object reference.
 */
namespace Cytebex.POC.Framework
{ 
	using System;

	public class DeviceCommentDO : BaseDO
	{
		private Nullable<long> _devicePKID;
		protected virtual Nullable<long> DevicePKID
		{
			get { return _devicePKID; }
			// Changing the ID drops a loaded Device whose ID differs, but setting Device never
			// updates this ID.
			set { if (_devicePKID != value) {if (Device != null) {if (Device.ID != value) {Device = null;}}_devicePKID = value;}}
		}
		public virtual string UserComment
		{
			get;
			set;
		}
		public virtual Nullable<DateTimeOffset> CreateTime
		{
			get;
			set;
		}
		public virtual string LoginName
		{
			get;
			set;
		}
		public virtual string Type
		{
			get;
			set;
		}
		private DeviceDO _device;
		public virtual DeviceDO Device
		{
			get { return _device; }
			set { if (!object.ReferenceEquals(_device, value)) {_device = value; }}
		}

	}
}
