/*
 * Plain holder for one option: an identifier, a display label and a value.
 */
namespace Cytebex.POC.DM.Framework
{
    public class CachedItemOption
    {
        public string ID { get; set; }
        public string Label { get; set; }

        public string Value { get; set; }
    }
}
