/*
 * Writes message text to an .xml file named from the message type plus the current local year, day
 * of year, hour, minute and second; writes of the same type within one second overwrite each
 * other.
 */
using System;
using System.IO;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class MsgPrinter
    {
        public static void Print(string content, string msgType)
        { 
            string filederName = "POCT1UploadTestMsg";
            if (!File.Exists(filederName))
            {
                Directory.CreateDirectory(filederName);
            }

            DateTime curTime = DateTime.Now;
            string fileName = @"c:\temp\" + msgType + "_" + curTime.Year + curTime.DayOfYear + curTime.Hour + curTime.Minute + curTime.Second + ".xml";

            File.WriteAllText(fileName, content);
        }
    }
}
