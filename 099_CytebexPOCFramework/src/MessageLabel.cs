/*
 * Exposes two fixed label strings, Heartbeat and Application, through static getters that return
 * the same literal on every read.
 */
using System; 
using System.Xml.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Comment for MessageLabel.
    /// </summary>
    public class MessageLabel {

        public static String Heartbeat { get { return "Heartbeat"; } }        

        public static String Application { get { return "Application"; } }
    }
}
