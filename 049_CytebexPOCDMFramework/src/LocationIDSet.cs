namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	///  Holds the facility, department and area location ids.
	/// </summary>
	public class LocationIDSet
	{
		/// <summary>
		/// The three location ids are fixed at construction. Their setters are private and no other
		/// code in this class changes them.
		/// </summary>
		private long _FacPKID;
		private long _DeptPKID;
		private long _AreaPKID;
		public LocationIDSet(long facilityPKID, long deptPKID, long areaLocPKID)
		{
			this._FacPKID = facilityPKID;
			this._DeptPKID = deptPKID;
			this._AreaPKID = areaLocPKID;
		}
		/// <summary>
		/// The property name is used as it stands, and it is part of the public surface.
		/// </summary>
		public long FacilityuPKID
		{
			get { return _FacPKID; }
			private set { _FacPKID = value; }
		}
		public long DeptPKID
		{
			get { return _DeptPKID; }
			private set { _DeptPKID = value; }
		}
		/// <summary>
		///	Area location id.
		/// </summary>
		public long AreaLocPKID
		{
			get { return _AreaPKID; }
			private set { _AreaPKID = value; }
		}
	}
}
