/*
 * Lower-case row fields for a tree grid: id, level, parent, isLeaf and expanded.
 */
namespace Cytebex.POC.DM.Framework
{
    public class TreeGridBaseDTO
    {
        public string id { get; set; }
        public int level { get; set; }
        public string parent { get; set; }
        public bool isLeaf { get; set; }
        public bool expanded { get; set; }
    }
}
