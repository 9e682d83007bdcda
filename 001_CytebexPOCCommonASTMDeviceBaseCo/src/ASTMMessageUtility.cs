/*
 * Renders transfer text for logs. Its UTF-8 bytes are walked one at a time: each ASTM control byte
 * is written as its name in angle brackets, and every other byte becomes the char with that code.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class ASTMMessageUtility
    {
        private static readonly Dictionary<byte, string> _controlCharDictionary = new Dictionary<byte, string>()
        {
            {ControlCharacters._ENQ, "ENQ"},
            {ControlCharacters._ACK, "ACK"},
            {ControlCharacters._NAK, "NAK"},
            {ControlCharacters._EOT, "EOT"},
            {ControlCharacters._ETB, "ETB"},
            {ControlCharacters._STX, "STX"},
            {ControlCharacters._ETX, "ETX"},
            {ControlCharacters._CR, "CR"},
            {ControlCharacters._LF, "LF"}
        };

        /// <summary>
        /// For example, bytes 0x02, '1', 'H', 0x0D give "&lt;STX&gt;1H&lt;CR&gt;". Bytes that are
        /// not in the table pass through unchanged.
        /// </summary>
        public static string ConvertTransferDataToASCIIString(string message)
        {
            var result = string.Empty;
            var bytes = System.Text.Encoding.UTF8.GetBytes(message);

            foreach (var charByte in bytes)
            {
                if (_controlCharDictionary.ContainsKey(charByte))
                { 
                    result += string.Format("<{0}>", _controlCharDictionary[charByte]);
                } 
                else
                {
                    result += System.Convert.ToChar(charByte);
                }
            }
            return result;
        }
    }
}
