using System;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Delimiters used to split lines; the defaults are replaced by the characters read from each
    /// header record.
    /// </summary>
    public class ASTMMessageDelimiter
    {
        // ASTM Field Delimiter |
        public Char FieldDelimiter { get; set; }
        // ASTM Repeat Delimiter \
        public Char RepeatDeliminiter { get; set; }
        // ASTM Component Delimiter ^
        public Char ComponentDeliminitor { get; set; }
        // ASTM Escape Delimiter &
        public Char EscapeDelimiter { get; set; }

        public ASTMMessageDelimiter()
        {
            // ASTM Field Delimiter |
            FieldDelimiter = '|';
            // ASTM Repeat Delimiter \
            RepeatDeliminiter = '\\';
            // ASTM Component Delimiter ^
            ComponentDeliminitor ='^';
            // ASTM Escape Delimiter &
            EscapeDelimiter = '&';
        }
        
    }
}
