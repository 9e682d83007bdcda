/*
 * A reference item with a numeric ID, name, display name, selected flag and an ordering value held
 * as a string.
 */
using System;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class ReferenceDataDTO
    {
        public Int64 ID { get; set; }

        public string Name { get; set; }

        public string DisplayName { get; set; }

        public Boolean Selected { get; set; }

        public string OrderString { get; set; }
    }
}
