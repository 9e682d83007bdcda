/*
 * Tree-grid row for a location, adding its name, sequence and ADT location name.
 */
namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class ADTLocationDTO : Cytebex.POC.DM.Framework.TreeGridBaseDTO
    {
        public string LocationName { get; set; }
        public string LocationSequence { get; set; }
        public string ADTLocationName { get; set; }
    }
}
