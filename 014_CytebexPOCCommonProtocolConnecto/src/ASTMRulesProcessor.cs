using System;
using System.Collections.Generic;

namespace Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector
{
    /// <summary>
    /// Decides which records before a failed record can be dropped from a resend while keeping the
    /// header, patient, order and result nesting intact.
    /// </summary>
    internal class ASTMRulesProcessor : IASTMRulesProcessor
    {
        private const int _MESSAGE_INDEX_FIRST_RECORD = 1;
        private const int _MESSAGE_INDEX_HEADER = 0;
        private const int _RECORD_INDEX_RECORD_TYPE = 0;
        private const char _RECORD_TYPE_COMMENT = 'C';
        private const char _RECORD_TYPE_HEADER = 'H';
        private const char _RECORD_TYPE_MANUFACTURER = 'M';
        private const char _RECORD_TYPE_ORDER = 'O';
        private const char _RECORD_TYPE_PATIENT = 'P';
        private const char _RECORD_TYPE_REQUEST = 'Q';
        private const char _RECORD_TYPE_RESULT = 'R';
        private const char _RECORD_TYPE_SCIENTIFIC = 'S';
        private const char _RECORD_TYPE_TERMINATOR = 'L';

        /// <summary>
        /// Check records and if innital transmit state is indicated - i.e., transmit everything, don't
        /// go though ASTM rules checks to set transmit flag. Also allows blindly transmitting messages
        /// that may break the standard without ASTM processing...
        /// </summary>
        /// <param name="protocolRecords"></param>
        /// <param name="initialTransmitState"></param>
        /// <returns></returns>
        public List<RecordTracker> InitializeRecords(List<string> protocolRecords, bool initialTransmitState)
        {
            // An empty list is allowed and yields an empty tracker list.
            if (protocolRecords == null)
            {
                throw new ArgumentNullException("protocolRecords");
            }

            List<RecordTracker> resultRecords = new List<RecordTracker>();

            foreach (string protocolRecord in protocolRecords)
            {
                // Each record gets its own tracker so the rebuild can clear flags by position
                // without touching the original list.
                RecordTracker rt = new RecordTracker(protocolRecord, initialTransmitState);
                resultRecords.Add(rt);
            }

            return resultRecords;
        }

        /// <summary>
        /// ASTM_PROTOCOL_FRAME_REBUILD_RULES
        /// </summary>
        /// <param name="protocolRecords"></param>
        /// <param name="failedRecordIndex">Must be one-based index.</param>
        /// <returns></returns>
        public List<string> RebuildMessage(List<string> protocolRecords, int failedRecordIndex)
        {
            /* 
             * ASTM_PROTOCOL_OVERVIEW, SEC_5.3 -- PROTOCOL FRAME COMPOSITION:
             * 
             * Each record consists of a sequence of fields, each of which is followed by the field delimiter.
             * A record is composed of fields together with three delimiters, each of one byte in length, that are appended in the following order:
             *     <field><field delimiter><field>...<field delimiter><record terminator>
             *     
             * Each frame consists of a sequence of text records together with additional information. 
             * The text records in any specific frame shall be of the same type (e.g., all patient information or all test orders). 
            **/

            try
            {
                List<RecordTracker> recordTrackerCollection = InitializeRecords(protocolRecords, true);

                // Index 0 or 1 means nothing after the header was accepted, so every record is
                // kept. Negative values also fall to default, but the loop then runs zero times
                // and everything is kept.
                switch (failedRecordIndex)
                {
                    case _MESSAGE_INDEX_HEADER:
                    case _MESSAGE_INDEX_FIRST_RECORD:
                        // message is not rebuilt, will need to resend full message;
                        break;
                    default:
                        // Only records before the failed one are examined. The failed record and
                        // everything after it always keep their flag.
                        for (int iIndx = _MESSAGE_INDEX_FIRST_RECORD; iIndx < failedRecordIndex; iIndx++)
                        {
                            int lastRecordIndex = iIndx - 1;

                            // Throws if failedRecordIndex is past the end of the list. The catch
                            // below rethrows that as ApplicationException.
                            RecordTracker currRecord = recordTrackerCollection[iIndx];
                            RecordTracker lastRecord = recordTrackerCollection[lastRecordIndex];

                            RecordLevel currRecordLevel = _GetRecordLevel(currRecord);
                            RecordLevel lastRecordLevel = _GetRecordLevel(lastRecord);

                            // Only a step back up the hierarchy matters, such as a result followed
                            // by a patient. A comment before the current record never triggers a
                            // drop because its level is 9.
                            if ((lastRecordLevel > currRecordLevel) && (lastRecordLevel != RecordLevel.LevelDontCare))
                            {
                                /*
                                 * RULE #3: -- Preferrably no sequence of records where a lower level (number) is followed by a higher (greater) level (number).
                                 */

                                switch (currRecordLevel)
                                {
                                    case RecordLevel.LevelOne:
                                        // A new patient starts a fresh branch, so every earlier
                                        // record except the header is dropped. For example,
                                        // H,P,O,R,P with failure at 5 keeps only H, the second P
                                        // and anything after.
                                        for (int i = lastRecordIndex; i > _MESSAGE_INDEX_HEADER; i--)
                                        {
                                            recordTrackerCollection[i].Retransmit = false;
                                        }
                                        break;

                                    case RecordLevel.LevelTwo:
                                        // A new order drops everything back to its patient, so the
                                        // patient stays in the resend as the new order's parent.
                                        for (int i = lastRecordIndex; i > _MESSAGE_INDEX_HEADER; i--)
                                        {
                                            RecordLevel level = _GetRecordLevel(recordTrackerCollection[i]);
                                            if (level == RecordLevel.LevelOne)
                                            {
                                                break;
                                            }
                                            recordTrackerCollection[i].Retransmit = false;
                                        }
                                        break;

                                    case RecordLevel.LevelThree:
                                    default:
                                        //RULE #2: -- Preferrable no sequence of data result records not preceded by Test Origination Record & Patient Identifier Record
                                        for (int i = lastRecordIndex; i > _MESSAGE_INDEX_HEADER; i--)
                                        {
                                            RecordLevel level = _GetRecordLevel(recordTrackerCollection[i]);

                                            if (level != RecordLevel.LevelTwo)
                                            {
                                                recordTrackerCollection[i].Retransmit = false;
                                            }
                                            else
                                            {
                                                // The order itself is kept. Stepping past it makes
                                                // the next loop start above it, so the order is not
                                                // cleared.
                                                lastRecordIndex--;
                                                break;
                                            }
                                        }

                                        //RULE #1: -- Preferrably no sequence of test order records not preceded by a patient record or by any message header record
                                        for (int i = lastRecordIndex; i > _MESSAGE_INDEX_HEADER; i--)
                                        {
                                            RecordLevel level = _GetRecordLevel(recordTrackerCollection[i]);

                                            if (level == RecordLevel.LevelOne)
                                            {
                                                break;
                                            }
                                            recordTrackerCollection[i].Retransmit = false;
                                        }

                                        break;
                                }
                            }
                        }
                        break;
                }

                List<string> trimmedMessage = new List<string>();
                // Rebuilding from the trackers keeps the original record order. Only the drop
                // flags change.
                foreach (RecordTracker item in recordTrackerCollection)
                {
                    if (item.Retransmit)
                    {
                        trimmedMessage.Add(item.Record);
                    }
                }

                return trimmedMessage;
            }
            catch (Exception ex)
            {
                // Any failure, including an out-of-range index or an empty record string, is
                // reported with the record count. A null list reports 0.
                throw new ApplicationException("Malformed message -- " + ((protocolRecords != null) ? protocolRecords.Count : 0) + " records included! ", ex);
            }
        }

        /// <summary>
        /// Determine the list level of a single record.
        /// ASTM_PROTOCOL_OVERVIEW, SEC_5.3.
        /// </summary>
        /// <param name="recordTrackerItem"></param>
        /// <returns></returns>
        private static RecordLevel _GetRecordLevel(RecordTracker recordTrackerItem)
        {
            // Null trackers and unknown type letters count as LevelDontCare, so they never trigger
            // a drop.
            RecordLevel recordType = RecordLevel.LevelDontCare;

            if (recordTrackerItem != null)
            {
                // The first character is the record type. An empty record string throws here.
                char indentLevel = recordTrackerItem.Record[_RECORD_INDEX_RECORD_TYPE];

                switch (indentLevel)
                {
                    case _RECORD_TYPE_COMMENT:
                        // A comment can follow any record, so it is given no place in the
                        // hierarchy.
                        recordType = RecordLevel.LevelDontCare;
                        break;

                    case _RECORD_TYPE_HEADER:
                    case _RECORD_TYPE_TERMINATOR:
                        recordType = RecordLevel.LevelZero;
                        break;

                    case _RECORD_TYPE_MANUFACTURER:
                    case _RECORD_TYPE_PATIENT:
                    case _RECORD_TYPE_REQUEST:
                    case _RECORD_TYPE_SCIENTIFIC:
                        recordType = RecordLevel.LevelOne;
                        break;

                    case _RECORD_TYPE_ORDER:
                        recordType = RecordLevel.LevelTwo;
                        break;

                    case _RECORD_TYPE_RESULT:
                        recordType = RecordLevel.LevelThree;
                        break;

                    default:
                        break;
                }
            }

            return recordType;
        }

        private enum RecordLevel
        {
            LevelZero = 0,
            LevelOne = 1,
            LevelTwo = 2,
            LevelThree = 3,
            /// <summary>
            /// Set to 9 so it compares above every real level. Callers must check for it explicitly
            /// instead of relying on ordering.
            /// </summary>
            LevelDontCare = 9
        }
    }

    /// <summary>
    /// Pairs a record with whether it is included when the message is rebuilt.
    /// </summary>
    public class RecordTracker
    {
        public RecordTracker(string recordData , bool retransmit)
        {
            Record = recordData;
            Retransmit = retransmit;
        }

        public string Record
        {
            get;
            set;
        }

        public bool Retransmit
        {
            get;
            set;
        }

    }
}
