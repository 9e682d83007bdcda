/*
 * Holds one dropdown entry: name, label and an optional control range flag.
 */
namespace Cytebex.POC.DM.Framework
{
    public class DropdownInformationDTO
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool? SupportControlRange { get; set; }

    }
}
