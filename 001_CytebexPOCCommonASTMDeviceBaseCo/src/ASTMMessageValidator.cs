using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Structural checks on the raw record lines before any mapping is done.
    /// </summary>
    public class ASTMMessageValidator
    {
        private readonly XElement _root;
        private readonly ASTMMapper _mapper;

        public ASTMMessageValidator(ASTMMapper mapper, XElement root)
        {
            this._root = root;
            this._mapper = mapper;
        }

        /// <summary>
        /// To check if the H and L both present in the ASTM collection
        /// </summary>
        /// <param name="records"></param>
        /// <returns></returns>
        /// 
        public bool ValidateCompleteMsg(IList<string> records)
        {
            int totalRecordCount = records.Count;
            // An empty list is incomplete; an empty first or last line would throw when indexed.
            if (totalRecordCount <= 0 || records[0].Length == 0 || records[totalRecordCount-1].Length == 0)
            {
                //Invalid message.
                return false;
            }

            var firstRecordType = records[0][0];
            var lastRecordType = records[totalRecordCount-1][0];
            if ( (firstRecordType.ToString() != ASTMRecordType.HeaderRecordID) ||
                 (lastRecordType.ToString() != ASTMRecordType.TerminationRecordID))
            {
                //Invalid message.
                return false;
            }
            
            return true;
        }

        public bool HeaderHasDelimitors(string headerRecord)
        {
            // Five characters are needed: the record type followed by the field, repeat, component
            // and escape delimiters.
            if (headerRecord.Length < 5)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Convert date to string data
        /// </summary>
        /// <param name="obj">Datetime of date</param>
        /// <returns>The dates to string</returns>
        public static string ConvertDateToString(object obj)
        {
            // Only DateTime and DateTimeOffset values are formatted; any other object, including
            // null, gives an empty string.
            DateTime? dt = obj as DateTime?;
            if (dt.HasValue)
            {
                return dt.Value.ToString("yyyyMMddHHmmss");
            }

            DateTimeOffset? dto = obj as DateTimeOffset?;
            if (dto.HasValue)
            {
                // The offset is appended, for example +01:00, after the fourteen-digit timestamp.
                return dto.Value.ToString("yyyyMMddHHmmsszzz");
            }

            return string.Empty;
        }

        /// <summary>
        /// Log the information
        /// </summary>
        /// <param name="message">contents to be written</param>
        private void _LogInfo(string message)
        {
            TraceLog.LogInfo(ObjectName.HL7_TRACE, message);
        }
    }
}
