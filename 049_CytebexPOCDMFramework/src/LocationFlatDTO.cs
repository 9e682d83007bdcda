/*
 * Flattens a location together with its facility, department and area into one row. Equality and
 * hashing use only LocationPKID, so hashed collections treat rows with the same location ID as
 * duplicates.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// flat composed location dto
    /// </summary>
    public class LocationFlatDTO : BaseDO
    {
        public long LocationPKID { get; set; }
        public long FacilityPKID { get; set; }
        /// <summary>
        /// Starts at -1, while AreaPKID starts at 0. An unset department can therefore be told
        /// apart from ID 0, but an unset area cannot.
        /// </summary>
        private long _DeptPKID = -1;
        public long DeptPKID { get { return _DeptPKID; } set { _DeptPKID = value; } }
        private long _AreaPKID;
        public long AreaPKID { get { return _AreaPKID; } set { _AreaPKID = value; } }
        public string FacilityName { get; set; }
        public bool Active { get; set; }
        public string DeptName { get; set; }
        public string AreaName { get; set; }
        private bool _HasChild;
        public bool HasChild { get { return _HasChild; } set { _HasChild = value; } }
        private string _TypeName;
        public string TypeName { get { return _TypeName; } set { _TypeName = value; } }

        public override bool Equals(object obj)
        {
            // Null or any other type gives false. Two rows with the same LocationPKID are equal
            // even if their names or flags differ.
            LocationFlatDTO dto = obj as LocationFlatDTO;
            return dto != null && this.LocationPKID == dto.LocationPKID;
        }

        public override string ToString()
        {
            // Joins all ten fields with slashes. For example, IDs 5, 1, -1 and 0, facility "Main",
            // no department, area or type name, active and no children gives
            // "5/1/-1/0/Main///True/False/". A name that contains "/" makes the result ambiguous
            // to split.
            return string.Format("{0}/{1}/{2}/{3}/{4}/{5}/{6}/{7}/{8}/{9}", this.LocationPKID, this.FacilityPKID, this.DeptPKID, this.AreaPKID, this.FacilityName,
                this.DeptName, this.AreaName, this.Active, this.HasChild, this.TypeName);
        }

        public override int GetHashCode()
        {
            // The hash code comes from LocationPKID, so instances that
            // compare equal have the same hash code.
            return this.LocationPKID.GetHashCode();
        }

    }
}
