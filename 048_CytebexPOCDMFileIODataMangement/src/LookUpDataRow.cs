/*
 * Holds one parsed lookup row; an empty ParentName marks a top-level entry for
 * DMCountryStateLookupLoader.
 */
namespace Cytebex.POC.DM.FileIODataMangement
{
    using System;
    using Cytebex.POC.DM.DeviceManagement;
    using Cytebex.POC.DM.Utilities;

    internal class LookUpDataRow
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Type { get; set; }
        public string ParentName { get; set; }
    }
}
