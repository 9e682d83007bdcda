/*
 * One detail tab with its ID, label, sort order and default flag.
 */
namespace Cytebex.POC.DM.Framework
{
    public class InventoryDetailTabDTO
    {
        public bool IsDefault { get; set; }
        public int Order { get; set; }
        public string TabID { get; set; }
        public string Label { get; set; }
    }
}
