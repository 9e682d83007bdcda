/*
 * One name and value pair, both kept as text and settable.
 */
namespace Cytebex.POC.Framework
{
    public class ExtraItemInputDTO
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
