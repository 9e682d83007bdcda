using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// enterprise device discovery message
    /// </summary>
    public class EDDMessageDO
    {

        /// <summary>
        /// Name of the message.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The datetime that the message object was created
        /// </summary>
        public DateTime CreationTime { get; set; }


        /// <summary>
        /// Parses a security message {header/data} and returns the header and the data for the message
        /// </summary>
        /// <param name="message">the header message</param>
        /// <returns>the message header and message data as strings</returns>
        public static List<string> ParseCommand(string message)
        {
            // The expected format is "<headerLength>|<header><data>"; for example "3|abcXYZ" gives
            // the header "abc" and the data "XYZ".
            List<string> retVals = new List<string>();

            int barIdx = message.IndexOf('|');

            // With no bar the message has no length prefix and cannot be split, so it is rejected.
            if (barIdx == -1)
            {
                throw new Exception("Invalid Agent Message");
            }

            string sizeString =  message.Substring(0, barIdx);
            // A prefix that is not a number makes Int32.Parse throw a FormatException.
            int val = Int32.Parse(sizeString);

            // If the length runs past the end of the message, Substring throws an
            // ArgumentOutOfRangeException.
            string msgHeader = message.Substring(barIdx + 1, val);
            retVals.Add(msgHeader);
                             
            // Everything after the header is the data, and it is empty when the header reaches the
            // end of the message.
            string msgData =  message.Substring(barIdx + 1 + val);
            retVals.Add(msgData);
        
            return retVals;
        }
    }

    /// <summary>
    /// exception for enterprise device discovery message
    /// </summary>
    [Serializable]
    public class EDDMessageException : Exception
    {
        /// <summary>
        /// initializes the message
        /// </summary>
        /// <param name="message">the message</param>
        public EDDMessageException(string message)
            : base(message)
        {        
        }
    }
}
