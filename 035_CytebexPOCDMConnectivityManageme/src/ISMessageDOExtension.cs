/*
 * Maps each message type to the IS names that can carry it. C# picks among these extension
 * overloads by the argument's compile-time type, so a message held in a variable typed
 * BaseISMessageDO always binds to the first overload and gets null, whatever its runtime type.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using DMLMessage = Cytebex.POC.Framework.DMLMessage;
using System.Collections.Generic;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    public static class ISMessageDOExtension
    {
        /// <summary>
        /// Return the list of IS that compatible with message
        /// </summary> 
        public static List<string> CompatibleInterfaces(this BaseISMessageDO isMsg)
        {
            return null;
        }
        /// <summary>
        /// Each overload builds a new list on every call, so a caller may add to or remove from the
        /// result without affecting later calls.
        /// </summary>
        public static List<string> CompatibleInterfaces(this TestRecordISMessageDO isMsg)
        {
            return new List<string>() { "LIS", "DM" };
        }
        public static List<string> CompatibleInterfaces(this TestRecordsISMessageDO isMsg)
        {
            return new List<string>() { "LIS", "DM" };
        }
        public static List<string> CompatibleInterfaces(this DMLMessage.OperatorUpdateDMLDO isMsg)
        {
            return new List<string>() { "DM" };
        }
        public static List<string> CompatibleInterfaces(this QueryISMessageDO isMsg)
        {
            return new List<string>() { "LIS", "i-STAT/DE" };
        }
        public static List<string> CompatibleInterfaces(this QueryResponseISMessageDO isMsg)
        {
            return new List<string>() { "LIS" };
        }
        public static List<string> CompatibleInterfaces(this DiagnosticISMessageDO isMsg)
        {
            return new List<string>() { "i-STAT/DE" };
        }
        public static List<string> CompatibleInterfaces(this OperationISMessage isMsg)
        {
            return new List<string>() { "i-STAT/DE" };
        }
    }
}
