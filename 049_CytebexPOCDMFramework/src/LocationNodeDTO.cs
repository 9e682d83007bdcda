/*
 * A node in a location tree used for location list queries. It links to its parent and its
 * children, so the tree can be walked in either direction.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Used for query National Location List
    /// </summary>
    public class LocationNodeDTO
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public System.Guid SequenceNum { get; set; }
        public string LocationTypeName { get; set; }
        public bool IsBase { get; set; }
        public bool AllowDelete { get; set; }
        /// <summary>
        /// When both directions are set, parent and child links form cycles, which matters to any
        /// serializer that walks the whole object graph.
        /// </summary>
        public LocationNodeDTO LocationParent { get; set; }
        public List<LocationNodeDTO> LocationChildren { get; set; }
        public string selectable { get; set; }
    }
}
