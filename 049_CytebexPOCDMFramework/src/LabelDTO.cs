/*
 * A label's text, color and SVG tag, keyed by an integer ID.
 */
namespace Cytebex.POC.DM.Framework
{
    public class LabelDTO
    {
        public int ID { get; set; }
        public string Text { get; set; }
        public string Color { get; set; }
        public string SvgTag { get; set; }
    }
}
