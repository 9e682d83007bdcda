/*
 * Caches a label's SVG tag string under a numeric id, which is stored as text, so 7 becomes "7".
 */
namespace Cytebex.POC.DM.Framework
{
    public class CachedLabelDTO : CachedItemDTO
    {
        public CachedLabelDTO(long id, string svgTag)
        {
            ID = id + "";

            SvgTag = svgTag;
        }

        public string SvgTag
        {
            get; set;
        }
    }
}
