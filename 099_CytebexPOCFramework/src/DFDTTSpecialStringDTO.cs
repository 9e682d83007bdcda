/*
 * Pairs a raw date-time string with the value it was converted to, which may be null when no
 * conversion is given; both are read-only after construction.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class DFDTTSpecialStringDTO
    {
        private string _InputDTTString;
        private DateTimeOffset? _ConvertedDTT = null;
        public DFDTTSpecialStringDTO(string inputDTTString, System.DateTimeOffset? convertedDTT)
        {
            _InputDTTString = inputDTTString;
            _ConvertedDTT = convertedDTT;
        }
        public System.DateTimeOffset? ConvertedDTT {
            get {
                return _ConvertedDTT;
            }
        }
        public string InputDTTString {
            get {
                return _InputDTTString;
            }
        }
    }
}
