/*
 * A labelled value with a separate interface label; all three strings are set once in the
 * constructor and exposed read-only.
 */
namespace Cytebex.POC.Framework
{
    public class ExtraValueInputDTO
    {
        private string _Label;
        private string _Value;
        private string _InterfaceLabel;
        public ExtraValueInputDTO(string label, string value, string interfaceLabel)
        {
            _Label = label;
            _Value = value;
            _InterfaceLabel = interfaceLabel;
        }
        public string Label { get { return _Label; } }
        public string Value { get { return _Value; } }
        public string InterfaceLabel { get { return _InterfaceLabel; } }
    }
}
