/*
 * Keeps process-wide cached lists of roles, department locations, operators, device models and
 * certifications, plus the "Unassigned" location and the "USER" role, all loaded through a
 * DataAccessor. Every field is static and shared through the single Instance, and each property
 * returns null until a Refresh call fills it. The full Refresh loads everything. The typed Refresh
 * reloads one list and leaves the derived UnassignedLocation and UserRole unchanged.
 */
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class DataCache
    {
        public enum DataType
        {
            Roles,
            Locations,
            Operators,
            DeviceModels,
            Certifications
        }

        /// <summary>
        /// Built once when the class is first used; the private constructor stops any other
        /// instance from being made.
        /// </summary>
        private static readonly DataCache _instance = new DataCache();
        private static List<RoleDO> _roles;
        private static List<LocationDO> _locations;
        private static List<OperatorDO> _operators;
        private static LocationDO _unassignedLocation;
        private static List<DeviceModelDO> _deviceModels;
        private static RoleDO _usrRole;
        private static List<CertificationDO> _certifications;

        public static DataCache Instance
        {
            get { return _instance; }
        }

        public List<RoleDO> Roles
        {
            get { return _roles; }
        }

        public RoleDO UserRole
        {
            get { return _usrRole; }
        }

        public List<LocationDO> Locations
        {
            get { return _locations; }
        }

        public List<DeviceModelDO> DeviceModels
        {
            get { return _deviceModels; }
        }

        public List<OperatorDO> Operators
        {
            get { return _operators; }
        }

        /// <summary>
        /// Builds a new list of ID strings on each call, so changing it does not affect the cache;
        /// Refresh must have loaded operators first, or Select gets null and throws.
        /// </summary>
        public List<string> OperatorIds
        {
            get { return _operators.Select(o => o.ID.ToString()).ToList<string>(); }
        }

        public LocationDO UnassignedLocation
        {
            get { return _unassignedLocation; }
        }

        public List<CertificationDO> Certifications
        {
            get { return _certifications; }
        }

        private DataCache() { }

        /// <summary>
        /// A null accessor is replaced with a new DataAccessor. Refreshing Roles does not reset
        /// UserRole, and refreshing Locations does not reset UnassignedLocation, so those keep the
        /// objects from the last full Refresh.
        /// </summary>
        public void Refresh(DataAccessor da, DataType type)
        {
            if (da == null) { da = new DataAccessor(); }
            switch (type)
            {
                case DataType.DeviceModels:
                    // OverwriteChanges makes the query take store values over any edits to the
                    // same entities already in the context.
                    _deviceModels = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).ToList<DeviceModelDO>();
                    break;
                case DataType.Operators:
                    _operators = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).ToList<OperatorDO>();
                    break;
                // Like the full Refresh, this keeps only locations whose type is "Dept".
                case DataType.Locations:
                    _locations = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(l => l.LocationType.Name == "Dept").ToList<LocationDO>();
                    break;
                case DataType.Roles:
                    _roles = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).ToList<RoleDO>();
                    break;
                case DataType.Certifications:
                    _certifications = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).ToList<CertificationDO>();
                    break;
            }
        }

        /// <summary>
        /// Roles must load before UserRole is set, because UserRole is picked from the cached role
        /// list rather than from a separate query.
        /// </summary>
        public void Refresh(DataAccessor da)
        {
            if (da == null) { da = new DataAccessor(); }
            _roles = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).ToList<RoleDO>();
            _locations = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(l => l.LocationType.Name == "Dept").ToList<LocationDO>();
            _operators = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).ToList<OperatorDO>();
            // This queries all locations, not only "Dept" ones. First throws if no location is
            // named "Unassigned", which stops the refresh and leaves the later lists unloaded.
            _unassignedLocation = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "Unassigned").First();
            _deviceModels = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).ToList<DeviceModelDO>();
            // The name match ignores case, so "User" or "user" also qualifies; if no role matches,
            // UserRole is null.
            _usrRole = _roles.Where(r => string.Compare(r.Name, "USER", true) == 0).FirstOrDefault<RoleDO>();
            _certifications = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).ToList<CertificationDO>();
        }
    }
}
