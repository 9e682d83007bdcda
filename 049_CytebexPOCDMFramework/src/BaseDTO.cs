/*
 * A minimal shape of an integer ID with a name and a label.
 */
namespace Cytebex.POC.DM.Framework
{
    public class BaseDTO
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
    }
}
